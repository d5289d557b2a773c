/*
 * Orders resources for display, first by kind: folders, then desktops, applications, documents and
 * anything else. Within a kind, DisplayableComparator orders by display name. A pair that is not
 * both ResourceInfo skips the kind step and goes straight to the name comparison.
 */
using com.ms.vjsharp.util;
using java.text;
using java.lang;

namespace com.obrotro.wing.webpn
{
	public class ResourceInfoDisplayComparator : java.util.Comparator
	{
		private const int FOLDER_ORDER = 1;
		private const int DESKTOP_ORDER = 2;
		private const int APP_ORDER = 3;
		private const int DOC_ORDER = 4;
		private const int OTHER_ORDER = 2147483647;
		private DisplayableComparator displayableComparator;
		
		public virtual int compare(object lhs, object rhs)
		{
			int comp = 0;
			if (lhs is ResourceInfo && rhs is ResourceInfo)
			{
				comp = this.compareResourceType(lhs, rhs);
			}
			if (comp == 0)
			{
				comp = this.displayableComparator.compare(lhs, rhs);
			}
			return comp;
		}
		
		private int compareResourceType(object lhs, object rhs)
		{
			// Ranks run from 1 to int.MaxValue, so the difference cannot overflow; a folder
			// against an application gives 1 - 3 = -2, so the folder comes first.
			return this.toSortOrder(lhs) - this.toSortOrder(rhs);
		}
		
		private int toSortOrder(object resource)
		{
			// DesktopInfo extends ApplicationInfo, so it must be tested first, or desktops would
			// rank as applications.
			if (resource is DesktopInfo)
			{
				return 2;
			}
			else if (resource is ApplicationInfo)
			{
				return 3;
			}
			else if (resource is DocumentInfo)
			{
				return 4;
			}
			else if (resource is FolderInfo)
			{
				return 1;
			}
			else
			{
				return OTHER_ORDER;
			}
		}
		
		public  ResourceInfoDisplayComparator()
		{
			this.displayableComparator = new DisplayableComparator();
		}
		
		new public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
