/*
 * A described test on a resource within a given user context, returning a bool.
 */
namespace com.obrotro.wing.webpn
{
	public interface Filter
	{
		string getDescription();

		bool doFilter(ResourceInfo r, UserContext context);
	}
}
