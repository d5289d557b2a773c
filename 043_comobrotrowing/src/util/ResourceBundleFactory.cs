namespace com.obrotro.wing.util
{
	/// <summary>
	/// Gives the resource bundle of one set of messages for a locale.
	/// </summary>
	public abstract class ResourceBundleFactory
	{
		/// <summary>
		/// Whether the subclass keeps the bundles it loads.
		/// </summary>
		protected bool cacheBundles;

		protected ResourceBundleFactory() : this(false)
		{
		}

		protected ResourceBundleFactory(bool cacheBundles)
		{
			this.cacheBundles = cacheBundles;
		}

		/// <exception cref="java.util.MissingResourceException">if there is no bundle</exception>
		public abstract java.util.ResourceBundle getResourceBundle(java.util.Locale locale);

		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
