/*
 * Checks utility classes one at a time: how TokenizedPath normalises paths and finds ancestry, how
 * VersionNumber compares by component, how the UTF-8 writer and reader handle the byte-order mark,
 * and how UserDomainPasswordCredentials goes through Java serialisation and destroy. Each test
 * builds its own values and shares no state with the others.
 */
using com.obrotro.authentication.tokens;
using com.obrotro.wi.util;
using com.obrotro.wi.util.path;
using Xunit;

namespace Common.Tests
{
    public class UtilTests
    {
        [Fact]
        public void PathAncestryFollowsTheTokens()
        {
            // Empty tokens and leading or trailing separators are dropped, so "/Sites//Default/"
            // prints as "Sites/Default".
            TokenizedPath site = new TokenizedPath("/Sites//Default/", '/');
            Assert.Equal("Sites/Default", site.ToString());
            // The test expects ancestry to match despite the different case ("sites/default"
            // against "Sites/Default"). The separating path keeps the descendant's own tokens,
            // "Obrotro/App".
            PathAncestry a = new TokenizedPath("sites/default/Obrotro/App", '/').getAncestry(site);
            Assert.True(a.isDescendant());
            Assert.Equal("Obrotro/App", a.getSeparatingPath().ToString());
            Assert.True(site.getAncestry(new TokenizedPath("Sites/Default/x", '/')).isAncestor());
            // Paths that are neither ancestor nor descendant give null rather than an ancestry
            // object.
            Assert.Null(site.getAncestry(new TokenizedPath("Other/Default", '/')));
            // With true as the third argument the tokens are validated, and the token " b" with
            // its leading space must be refused.
            Assert.Throws<InvalidPathException>(() => new TokenizedPath("a/ b", '/', true));
        }

        [Fact]
        public void VersionNumbersCompareByComponent()
        {
            // Missing trailing components count as zero, so 1.2 equals 1.2.0.
            Assert.Equal(0, new VersionNumber("1.2").compareTo(new VersionNumber("1.2.0")));
            // Components compare as numbers: 10 > 9 makes 5.10 the greater, although a text
            // comparison would put it first.
            Assert.True(new VersionNumber("5.10").compareTo(new VersionNumber("5.9.9")) > 0);
            // The second argument keeps only that many components: 4.6.1 cut to 2 gives 4.6.
            Assert.Equal("4.6", new VersionNumber("4.6.1", 2).ToString());
            Assert.Throws<java.lang.NumberFormatException>(() => new VersionNumber("5.x"));
            Assert.Equal(com.obrotro.wi.Version.VERSION, com.obrotro.wi.Version.getVersionNumber().ToString());
            // The product's version must be newer than the AMC version number.
            Assert.True(com.obrotro.wi.Version.getVersionNumber().compareTo(com.obrotro.wi.Version.getAMCVersionNumber()) > 0);
        }

        [Fact]
        public void Utf8TextIsReadWithOrWithoutItsMark()
        {
            java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
            java.io.OutputStreamWriter w = StreamRWFactory.getOutputStreamWriter(bytes, UTF8Constants.UTF8);
            w.write("Grüße");
            w.close();
            sbyte[] written = bytes.toByteArray();
            // Writing with UTF8 puts the three BOM bytes first. The written array is compared with
            // UTF8Constants.UTF8BOM.
            Assert.Equal(UTF8Constants.UTF8BOM, new[] { written[0], written[1], written[2] });
            Assert.Equal("Grüße", ReadLine(written));
            // U+00EF has the same value as the BOM's first byte. Text starting with it and written
            // without a mark must be read back whole, not taken as a mark. The cast through
            // System.Array reinterprets the byte[] as sbyte[], which the CLR allows.
            Assert.Equal("\u00efx", ReadLine((sbyte[])(System.Array)System.Text.Encoding.UTF8.GetBytes("\u00efx")));
        }

        private static string ReadLine(sbyte[] bytes)
        {
            return new java.io.BufferedReader(StreamRWFactory.getInputStreamReader(new java.io.ByteArrayInputStream(bytes), UTF8Constants.UTF8)).readLine();
        }

        [Fact]
        public void PasswordTokenKeepsItsPasswordThroughSerialisation()
        {
            UserDomainPasswordCredentials token = new UserDomainPasswordCredentials("alice", "CORP", "s3cret");
            java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
            java.io.ObjectOutputStream o = new java.io.ObjectOutputStream(bytes);
            o.writeObject(token);
            o.close();
            // The serialised bytes must not hold the password as plain UTF-8 text, yet the round
            // trip below still gives it back.
            Assert.DoesNotContain("s3cret", System.Text.Encoding.UTF8.GetString((byte[])(System.Array)bytes.toByteArray()));
            java.io.ObjectInputStream i = new java.io.ObjectInputStream(new java.io.ByteArrayInputStream(bytes.toByteArray()));
            UserDomainPasswordCredentials read = (UserDomainPasswordCredentials)i.readObject();
            Assert.Equal("s3cret", read.getPassword());
            Assert.Equal("CORP", read.getDomain());
            // destroy is called on the original only after the copy has been checked; afterwards
            // getPassword must throw IllegalStateException.
            token.destroy();
            Assert.Throws<java.lang.IllegalStateException>(() => token.getPassword());
        }
    }
}
