using com.obrotro.wing.core;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// What the pages see of a resource the engine found: its attributes, read as the
	/// ResourceInfo getters name them. Subclasses add the getters of each kind of resource.
	/// </summary>
	public class ResourceInfoImpl : ResourceInfo
	{
		protected Resource resource;

		public ResourceInfoImpl(Resource resource)
		{
			if (resource == null)
			{
				throw new java.lang.IllegalArgumentException("resource must be non-null");
			}
			this.resource = resource;
		}

		public virtual string getId()
		{
			return resource.getAttributeString("Obrotro.Id");
		}

		/// <summary>
		/// The folder holding the resource, ending in a separator ("\", "\Office\"), so the
		/// resource's own name can be appended to it; null for the root folder.
		/// </summary>
		public virtual string getDisplayPath()
		{
			string path = resource.getAttributeString("Obrotro.DisplayPath");
			return path == null || path.EndsWith("\\") ? path : path + "\\";
		}

		public virtual string getDisplayName()
		{
			return resource.getAttributeString("Obrotro.DisplayName");
		}

		public virtual string getDescription()
		{
			return resource.getAttributeString("Obrotro.Description");
		}

		public virtual Icon getIcon()
		{
			return (Icon) resource.getAttribute("Obrotro.DisplayIcon");
		}

		public virtual Icon[] getMultiImageIcon()
		{
			object[] values = resource.getAttributeValues("Obrotro.MultiImageIcon");
			return values == null ? new Icon[0] : System.Array.ConvertAll(values, v => (Icon) v);
		}

		public virtual IconType[] getMultiImageIconInfo()
		{
			object[] values = resource.getAttributeValues("Obrotro.MultiImageIconInfo");
			return values == null ? new IconType[0] : System.Array.ConvertAll(values, v => (IconType) v);
		}

		/// <summary>
		/// The first of the available methods, or null when there is none.
		/// </summary>
		public virtual AccessMethod getDefaultAccessMethod()
		{
			AccessMethod[] methods = getAvailableAccessMethods();
			return methods.Length == 0 ? null : methods[0];
		}

		/// <summary>
		/// DISPLAY when a client type the resource runs with runs it on a server, STREAM when one
		/// streams it, in the order of its client types; LOCATION for a document's address.
		/// </summary>
		public virtual AccessMethod[] getAvailableAccessMethods()
		{
			java.util.ArrayList methods = new java.util.ArrayList();
			object[] clients = resource.getAttributeValues("Obrotro.MPS.AccessClient");
			for (int i = 0; clients != null && i < clients.Length; i++)
			{
				AccessMethod method = ((ClientType) clients[i]).getAppAccessMethod() == AppAccessMethod.STREAMING ? AccessMethod.STREAM : AccessMethod.DISPLAY;
				if (!methods.contains(method))
				{
					methods.add(method);
				}
			}
			if (resource.getAttribute("Obrotro.AccessURL") != null)
			{
				methods.add(AccessMethod.LOCATION);
			}
			return (AccessMethod[]) methods.toArray(new AccessMethod[methods.size()]);
		}

		public virtual bool isAccessMethodAvailable(AccessMethod method)
		{
			return System.Array.IndexOf(getAvailableAccessMethods(), method) >= 0;
		}

		public virtual bool isEnabled()
		{
			return resource.getBooleanAttribute("Obrotro.Enabled", true);
		}

		public virtual string getAttribute(string name)
		{
			return resource.getAttributeString(name);
		}

		public virtual string[] getAttributeValues(string name)
		{
			return resource.getAttributeStringValues(name);
		}

		public virtual string getNameOfSource()
		{
			return resource.getAttributeString("Obrotro.NameOfSource");
		}
	}
}
