/*
 * Creates a new ASPNetASClient for each requested URL, which its constructor validates.
 */
namespace com.obrotro.wi.authservice.aspnetproxy {
	public class ASPNetASClientFactory: ASClientFactory {
		public ASPNetASClientFactory() {}

		public ASClient getASClient(string url) {
			return new ASPNetASClient(url);
		}
	}
}
