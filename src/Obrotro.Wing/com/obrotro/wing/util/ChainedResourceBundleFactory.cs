/*
 * Combines the bundles of several factories into one for a locale. getResourceBundle asks each
 * factory in array order and keeps the bundles it gets. A factory that throws IOException or
 * MissingResourceException, or returns null, is skipped. The bundles are wrapped in a
 * ChainedBundle that keeps that order, so a key is answered by the first bundle that holds it.
 */
namespace com.obrotro.wing.util
{
	/// <summary>
	/// Gives bundles that look a key up in the bundle of each factory in turn, the first
	/// factory first; a factory that has no bundle for the locale is passed over.
	/// </summary>
	public class ChainedResourceBundleFactory : ResourceBundleFactory
	{
		private ResourceBundleFactory[] factories;

		public ChainedResourceBundleFactory(ResourceBundleFactory[] factories, bool cacheBundles) : base(cacheBundles)
		{
			if (factories == null)
			{
				throw new java.lang.IllegalArgumentException("The factories cannot be null");
			}
			this.factories = factories;
		}

		public override java.util.ResourceBundle getResourceBundle(java.util.Locale locale)
		{
			System.Collections.Generic.List<java.util.ResourceBundle> bundles = new System.Collections.Generic.List<java.util.ResourceBundle>();
			foreach (ResourceBundleFactory f in factories)
			{
				java.util.ResourceBundle b = null;
				// A failing factory is treated like one with no bundle, so the remaining factories
				// are still used.
				try
				{
					b = f.getResourceBundle(locale);
				}
				catch (java.io.IOException)
				{
				}
				catch (java.util.MissingResourceException)
				{
				}
				if (b != null)
				{
					bundles.Add(b);
				}
			}
			// Null, not an empty chain, when no factory gave a bundle.
			return bundles.Count == 0 ? null : new ChainedBundle(bundles.ToArray());
		}

		private sealed class ChainedBundle : java.util.ResourceBundle
		{
			private readonly java.util.ResourceBundle[] bundles;

			internal ChainedBundle(java.util.ResourceBundle[] bundles)
			{
				this.bundles = bundles;
			}

			protected override object handleGetObject(string key)
			{
				foreach (java.util.ResourceBundle b in bundles)
				{
					try
					{
						return b.getObject(key);
					}
					catch (java.util.MissingResourceException)
					{
					}
				}
				// Null tells ResourceBundle.getObject that the key was not found; it then checks
				// any parent and throws MissingResourceException.
				return null;
			}

			public override java.util.Enumeration getKeys()
			{
				java.util.Vector keys = new java.util.Vector();
				foreach (java.util.ResourceBundle b in bundles)
				{
					for (java.util.Enumeration e = b.getKeys(); e.hasMoreElements(); )
					{
						object k = e.nextElement();
						// A key held by several bundles is listed once, where it first appears.
						if (!keys.contains(k))
						{
							keys.add(k);
						}
					}
				}
				return keys.elements();
			}
		}
	}
}
