// Stand-in for the J# runtime (vjslib): java.lang.StringBuffer.
namespace java.lang
{
	public sealed class StringBuffer
	{
		private readonly global::System.Text.StringBuilder sb;

		public StringBuffer() { sb = new global::System.Text.StringBuilder(); }
		public StringBuffer(string s) { sb = new global::System.Text.StringBuilder(s); }

		public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
		/// <summary>
		/// A boxed double or float prints in .NET's form here, so 1.0 gives "1", unlike Java's
		/// "1.0".
		/// </summary>
		public StringBuffer append(object o) { sb.Append(o == null ? "null" : (o is bool ? Boolean.toString((bool)o) : o.ToString())); return this; }
		public StringBuffer append(char c) { sb.Append(c); return this; }
		public StringBuffer append(char[] c, int offset, int len) { sb.Append(c, offset, len); return this; }
		public StringBuffer append(int i) { sb.Append(i); return this; }
		public StringBuffer append(bool b) { sb.Append(Boolean.toString(b)); return this; }
		public int length() { return sb.Length; }
		public override string ToString() { return sb.ToString(); }
	}
}
