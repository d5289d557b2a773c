/*
 * Anything with a display name and a display path.
 */
namespace com.obrotro.wing.webpn
{
	public interface Displayable
	{
		string getDisplayPath();

		string getDisplayName();
	}
}
