using com.obrotro.wing.core;
using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	public class FolderInfoImpl : ResourceInfoImpl, FolderInfo
	{
		public FolderInfoImpl(Resource resource) : base(resource)
		{
		}

		/// <summary>
		/// Whether a desktop is published in the folder or below it.
		/// </summary>
		public virtual bool getFolderHasDesktop()
		{
			return resource.getBooleanAttribute("Obrotro.MPS.FolderHasDesktop", false);
		}
	}
}
