// Stand-in for the J# runtime (vjslib): java.net.URL, parsed with System.Uri.
namespace java.net
{
	public sealed class URL
	{
		private static readonly string[] KnownProtocols = { "http", "https", "ftp", "file", "jar", "mailto" };

		private readonly global::System.Uri uri;

		/// <summary>Throws MalformedURLException when the text has no protocol, an unknown one, or cannot be parsed.</summary>
		public URL(string spec)
		{
			if (spec == null)
				throw new MalformedURLException("null");
			int colon = spec.IndexOf(':');
			if (colon <= 0)
				throw new MalformedURLException("no protocol: " + spec);
			string protocol = spec.Substring(0, colon).ToLowerInvariant();
			if (global::System.Array.IndexOf(KnownProtocols, protocol) < 0)
				throw new MalformedURLException("unknown protocol: " + protocol);
			if (!global::System.Uri.TryCreate(spec, global::System.UriKind.Absolute, out uri))
				throw new MalformedURLException(spec);
		}

		public override string ToString() { return uri.OriginalString; }
	}
}
