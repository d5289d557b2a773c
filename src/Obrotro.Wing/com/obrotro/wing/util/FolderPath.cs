using System.Collections.Generic;

namespace com.obrotro.wing.util
{
	/// <summary>
	/// A folder of published resources: names separated by backslashes from the root "\", as in
	/// "\Office\Reports". Forward slashes, doubled and trailing separators are taken as the
	/// plain form.
	/// </summary>
	public class FolderPath
	{
		private const string ROOT = "\\";

		private string[] names;

		/// <param name="path">the path; null or "" is the root</param>
		public FolderPath(string path)
		{
			List<string> parts = new List<string>();
			if (path != null)
			{
				foreach (string part in path.Split('\\', '/'))
				{
					if (part.Length > 0)
					{
						parts.Add(part);
					}
				}
			}
			names = parts.ToArray();
		}

		private FolderPath(string[] names)
		{
			this.names = names;
		}

		/// <summary>
		/// The plain form of path.
		/// </summary>
		public static string normalize(string path)
		{
			return new FolderPath(path).ToString();
		}

		/// <summary>
		/// The folder's own name; "" for the root.
		/// </summary>
		public virtual string getName()
		{
			return names.Length == 0 ? "" : names[names.Length - 1];
		}

		/// <summary>
		/// The folder holding this one; null for the root.
		/// </summary>
		public virtual FolderPath getParent()
		{
			if (names.Length == 0)
			{
				return null;
			}
			string[] parent = new string[names.Length - 1];
			System.Array.Copy(names, parent, parent.Length);
			return new FolderPath(parent);
		}

		/// <summary>
		/// The path of the folder holding this one; null for the root.
		/// </summary>
		public virtual string getParentPath()
		{
			FolderPath parent = getParent();
			return parent == null ? null : parent.ToString();
		}

		public override string ToString()
		{
			return ROOT + string.Join(ROOT, names);
		}
	}
}
