/*
 * Splits a folder's children into sub-folders and other resources, and sorts each group by display
 * name. It keeps these groups with the folder's own info and a search status. The constructor does
 * all the work once, by checking its arguments, grouping by runtime type, sorting and copying into
 * typed arrays. The getters then hand back those fields.
 */
namespace com.obrotro.wing.webpnimpl
{
	using com.obrotro.wing.webpn;
	using com.ms.vjsharp.cor;
	using java.lang;
	using System;
    using System.Collections;
    using System.Collections.Generic;

	[JavaInterfaces("1;com/obrotro/wing/webpn/FolderContentInfo;"), JavaFlags(0x30)]
	public sealed class FolderContentInfoImpl : FolderContentInfo
	{
        [JavaFlags(0x4018), JavaOuterClass(typeof(FolderContentInfoImpl))]
		private class DisplayableNameComparer : IComparer
		{
			public virtual int Compare(object o1, object o2)
			{
				ResourceInfo info2 = (ResourceInfo)o2;
				return string.CompareOrdinal(((ResourceInfo)o1).getDisplayName(), info2.getDisplayName());
			}
		}

		/// <summary>
		/// Created once in the static constructor and shared by every instance, since the comparer
		/// holds no state.
		/// </summary>
		private static IComparer displayableCptr;
		private SearchStatus status;
		private FolderInfo self;
		private ResourceInfo[] leafResources;
		private FolderInfo[] subFolders;

		static FolderContentInfoImpl()
		{
			displayableCptr = new DisplayableNameComparer();
		}

		public FolderContentInfoImpl(FolderInfo self, ResourceInfo[] children, SearchStatus status)
		{
			if (self == null)
			{
				throw new IllegalArgumentException("FolderContentInfo must be given info about 'self'");
			}
			if (status == null)
			{
				throw new IllegalArgumentException("search status must be non-null");
			}
			this.self = self;
			this.status = status;
            // A null child array gives empty arrays, so the getters and getNumChildren never see
            // null.
            if (children == null)
			{
                this.leafResources = new ResourceInfo[0];
                this.subFolders = new FolderInfo[0];
			}
			else
			{
                ArrayList list = new ArrayList();
                ArrayList list2 = new ArrayList();
				for (int i = 0; i < children.Length; i++)
				{
					// Anything that is a FolderInfo goes to the sub-folder list, and everything
					// else becomes a leaf.
					if (this.isFolder(children[i]))
					{
						((IList) list2).Add(children[i]);
					}
					else
					{
						((IList) list).Add(children[i]);
					}
				}
                list2.Sort(displayableCptr);
                list.Sort(displayableCptr);
				// Copying into a FolderInfo array succeeds because this list holds only FolderInfo
				// instances.
				this.subFolders = new FolderInfo[list2.Count];
				((ArrayList) list2).CopyTo ((Array) this.subFolders);
                this.leafResources = new ResourceInfo[list.Count];
				((ArrayList) list).CopyTo ((Array) this.leafResources);
			}
		}

		public SearchStatus getStatus()
		{
			return this.status;
		}

		/// <summary>
		/// Returns the stored array itself, so any change a caller makes to it shows in this
		/// object.
		/// </summary>
		public ResourceInfo[] getLeafResources()
		{
			return this.leafResources;
		}

		public FolderInfo[] getSubFolders()
		{
			return this.subFolders;
		}

		public int getNumChildren()
		{
			return (this.leafResources.Length + this.subFolders.Length);
		}

		public FolderInfo getSelf()
		{
			return this.self;
		}

		private bool isFolder(ResourceInfo resource)
		{
			return (resource is FolderInfo);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
		public object MemberwiseClone()
		{
            com.ms.vjsharp.lang.ObjectImpl.clone((object) this);
            return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString((object) this);
		}
	}
}
