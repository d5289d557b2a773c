using com.obrotro.wing.core;
using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	public class DocumentInfoImpl : PublishedItemInfoImpl, DocumentInfo
	{
		public DocumentInfoImpl(Resource resource) : base(resource)
		{
		}

		public virtual string getDocumentURL()
		{
			return resource.getAttributeString("Obrotro.AccessURL");
		}

		public virtual string getInternalDocName()
		{
			return resource.getAttributeString("Obrotro.IdAtSource");
		}

		/// <summary>
		/// The document as the application that opens it (the file-type association made it one
		/// too, with the player's launch); null when no published application plays it.
		/// </summary>
		public virtual ApplicationInfo getLaunchingAppInfo()
		{
			string[] types = resource.getAttributeStringValues("Obrotro.ResourceType");
			return types != null && System.Array.IndexOf(types, "Obrotro.MPS.Application") >= 0 ? new ApplicationInfoImpl(resource) : null;
		}
	}
}
