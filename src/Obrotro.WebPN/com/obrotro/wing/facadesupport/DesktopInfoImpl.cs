/*
 * Adds whether the desktop can be powered off to an application's info, reading it from the
 * resource and returning false when the attribute is absent.
 */
using com.obrotro.wing.core;
using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	public class DesktopInfoImpl : ApplicationInfoImpl, DesktopInfo
	{
		public DesktopInfoImpl(Resource resource) : base(resource)
		{
		}

		public virtual bool canPowerOff()
		{
			return resource.getBooleanAttribute("Obrotro.MPS.DesktopCanPowerOff", false);
		}
	}
}
