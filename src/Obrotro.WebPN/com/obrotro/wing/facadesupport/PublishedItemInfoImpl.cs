/*
 * Reads the settings shared by published applications, desktops and documents from the resource's
 * attributes. Boolean flags default to false when the attribute is missing, and string attributes
 * come back as they are stored.
 */
using com.obrotro.wing.core;
using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// An application, desktop or document a farm publishes.
	/// </summary>
	public class PublishedItemInfoImpl : ResourceInfoImpl, PublishedItemInfo
	{
		public PublishedItemInfoImpl(Resource resource) : base(resource)
		{
		}

		public virtual bool getShowOnDesktop()
		{
			return resource.getBooleanAttribute("Obrotro.MPS.ShowOnDesktop", false);
		}

		public virtual bool getShowOnStartMenu()
		{
			return resource.getBooleanAttribute("Obrotro.MPS.StartMenu.Show", false);
		}

		public virtual string getStartMenuRoot()
		{
			return resource.getAttributeString("Obrotro.MPS.StartMenu.Root");
		}

		public virtual string getStartMenuPath()
		{
			return resource.getAttributeString("Obrotro.MPS.StartMenu.Path");
		}

		public virtual bool getRemoteAccessEnabled()
		{
			return resource.getBooleanAttribute("Obrotro.MPS.RemoteAccessEnabled", false);
		}

		/// <summary>
		/// The farm's sequence number of the item; 0 when it has none.
		/// </summary>
		public virtual int getSequenceNumber()
		{
			// This is a direct cast, so a value stored as another type throws InvalidCastException
			// instead of being converted.
			java.lang.Integer number = (java.lang.Integer) resource.getAttribute("Obrotro.MPS.SequenceNumber");
			return number == null ? 0 : number.intValue();
		}

		public virtual string getServerType()
		{
			return resource.getAttributeString("Obrotro.MPS.ServerType");
		}
	}
}
