/*
 * Error code kind whose SiteLibException constructor takes exactly two string parameters.
 */
namespace com.obrotro.wi.install
{
	public sealed class SiteLibErrorCode2 : SiteLibErrorCode
	{
		public SiteLibErrorCode2(int errorNum, string errorString) : base(errorNum, errorString)
		{
		}
	}
}
