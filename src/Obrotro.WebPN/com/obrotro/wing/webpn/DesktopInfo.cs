/*
 * An application that is a desktop, and reports whether it can be powered off.
 */
namespace com.obrotro.wing.webpn
{
	public interface DesktopInfo : ApplicationInfo
	{
		bool canPowerOff();
	}
}
