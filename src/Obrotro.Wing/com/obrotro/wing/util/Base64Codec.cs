namespace com.obrotro.wing.util
{
	/// <summary>
	/// Base 64 (RFC 4648, with padding).
	/// </summary>
	public sealed class Base64Codec
	{
		private Base64Codec()
		{
		}

		public static string encode(sbyte[] bytes)
		{
			return new string(ObrotroCodec.base64Encode(bytes));
		}

		/// <exception cref="java.lang.IllegalArgumentException">if the text is not base 64</exception>
		public static sbyte[] decode(string text)
		{
			return ObrotroCodec.base64Decode(text.ToCharArray());
		}
	}
}
