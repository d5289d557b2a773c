/*
 * Error code kind raised with no parameters, through its own SiteLibException constructor.
 */
namespace com.obrotro.wi.install
{
	public sealed class SiteLibErrorCodeS : SiteLibErrorCode
	{
		public SiteLibErrorCodeS(int errorNum, string errorString) : base(errorNum, errorString)
		{
		}
	}
}
