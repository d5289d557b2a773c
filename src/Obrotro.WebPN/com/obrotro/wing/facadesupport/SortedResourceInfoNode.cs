/*
 * Builds a folder tree keyed by display-path segments, then flattens it depth first: each node
 * gives its own resources, sorted in place by ResourceInfoDisplayComparator, then each sub-folder
 * in collated name order. Add all infos before calling getAllResourcesAsArray.
 */
using com.obrotro.wing.webpn;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// A folder of resource infos, placed by their display paths ("\Office\Editors\"): its own
	/// resources in display order (folders, desktops, applications, documents, each by name),
	/// then its sub-folders by name.
	/// </summary>
	public class SortedResourceInfoNode
	{
		private java.util.List resources = new java.util.ArrayList();
		private java.util.Map children = new java.util.HashMap();

		public virtual void addResourceInfo(ResourceInfo info)
		{
			SortedResourceInfoNode node = this;
			string path = info.getDisplayPath();
			// "\Office\Editors\" yields Office, Editors, since the empty entries around separators
			// are dropped; a null path or "\" yields none, so the info stays in this node.
			string[] folders = path == null ? new string[0] : path.Split(new char[] { '\\' }, System.StringSplitOptions.RemoveEmptyEntries);
			foreach (string folder in folders)
			{
				SortedResourceInfoNode child = (SortedResourceInfoNode) node.children.get(folder);
				if (child == null)
				{
					child = new SortedResourceInfoNode();
					node.children.put(folder, child);
				}
				node = child;
			}
			node.resources.add(info);
		}

		public virtual ResourceInfo[] getAllResourcesAsArray()
		{
			java.util.List all = new java.util.ArrayList();
			addAllTo(all);
			return (ResourceInfo[]) all.toArray(new ResourceInfo[all.size()]);
		}

		private void addAllTo(java.util.List all)
		{
			java.util.Collections.sort(resources, new ResourceInfoDisplayComparator());
			all.addAll(resources);
			java.util.List names = new java.util.ArrayList(children.keySet());
			// The collator of the default locale orders sub-folder names.
			java.util.Collections.sort(names, java.text.Collator.getInstance());
			java.util.Iterator it = names.iterator();
			while (it.hasNext())
			{
				((SortedResourceInfoNode) children.get(it.next())).addAllTo(all);
			}
		}
	}
}
