namespace com.obrotro.wing.types
{
	/// <summary>
	/// A kind of document a published application opens: its file extensions and MIME types,
	/// and whether the farm makes the application the default player for it.
	/// </summary>
	public class FileType
	{
		private string name;
		private bool farmDefault;
		private bool overwrite;
		private string description;
		private string parameters;
		private string[] extensions;
		private string[] mimeTypes;

		public FileType(string name, bool farmDefault, bool overwrite, string description, string parameters, string[] extensions, string[] mimeTypes)
		{
			this.name = name;
			this.farmDefault = farmDefault;
			this.overwrite = overwrite;
			this.description = description;
			this.parameters = parameters;
			this.extensions = extensions;
			this.mimeTypes = mimeTypes;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual bool isFarmDefault()
		{
			return farmDefault;
		}

		public virtual bool isOverwrite()
		{
			return overwrite;
		}

		public virtual string getDescription()
		{
			return description;
		}

		public virtual string getParameters()
		{
			return parameters;
		}

		public virtual string[] getSupportedExtensions()
		{
			return extensions;
		}

		public virtual string[] getSupportedMIMETypes()
		{
			return mimeTypes;
		}

		/// <summary>
		/// Whether mimeType is one of the type's MIME types, ignoring case.
		/// </summary>
		public virtual bool supportsMimeType(string mimeType)
		{
			if (mimeType == null || mimeTypes == null)
			{
				return false;
			}
			for (int i = 0; i < mimeTypes.Length; i++)
			{
				if (System.String.Equals(mimeTypes[i], mimeType, System.StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Whether extension is one of the type's extensions, ignoring case and a leading dot
		/// on either side (".DOC" matches "doc").
		/// </summary>
		public virtual bool supportsExtension(string extension)
		{
			if (extension == null || extensions == null)
			{
				return false;
			}
			string wanted = extension.TrimStart('.');
			for (int i = 0; i < extensions.Length; i++)
			{
				if (extensions[i] != null && System.String.Equals(extensions[i].TrimStart('.'), wanted, System.StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
	}
}
