/*
 * A one-parameter warning that Warner accepts wherever a Warning1 is expected.
 */
namespace com.obrotro.wi.install.warn
{
	public class Warning1Ssl : Warning1
	{
		private string message;

		public Warning1Ssl(string warningString) : base(warningString)
		{
		}

		public Warning1Ssl(object warningId, string warningString) : base(warningId, warningString)
		{
		}
	}
}
