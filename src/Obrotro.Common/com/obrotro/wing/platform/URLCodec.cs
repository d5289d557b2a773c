/*
 * Percent-encodes and decodes URL text as UTF-8 through HttpUtility.
 */
using System;
using System.Text;

namespace com.obrotro.wing.platform
{
	public sealed class URLCodec
	{
		private URLCodec()
		{
		}
		
		public static String encodeURL(String url)
		{
            String encodedUrl = System.Web.HttpUtility.UrlEncode(url, System.Text.UTF8Encoding.UTF8);
            // UrlEncode writes spaces as '+', so rewriting '+' turns "a b" into "a%20b"; any
            // apostrophe left in the output becomes %27.
            encodedUrl = encodedUrl.Replace("'", "%27");
            encodedUrl = encodedUrl.Replace("+", "%20");
            return encodedUrl;
		}
		
		public static String decodeURL(String url)
		{
            String decodedUrl = System.Web.HttpUtility.UrlDecode(url, System.Text.UTF8Encoding.UTF8);
            return decodedUrl;

		}
	}
}
