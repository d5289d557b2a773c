/*
 * Error code kind whose SiteLibException constructor takes exactly three string parameters.
 */
namespace com.obrotro.wi.install
{
	public sealed class SiteLibErrorCode3 : SiteLibErrorCode
	{
		public SiteLibErrorCode3(int errorNum, string errorString) : base(errorNum, errorString)
		{
		}
	}
}
