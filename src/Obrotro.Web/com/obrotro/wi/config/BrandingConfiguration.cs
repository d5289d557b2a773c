/*
 * Exposes the site's look settings as typed getters over ConfigurationValues. Each getter reads
 * its setting on every call instead of caching it, so it returns whatever the wrapped values hold
 * when the page asks. Text settings come back null when unset, and every boolean flag defaults to
 * true.
 */
using System;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// The site's colours and images; each is the setting of the same name (without "get"), or
	/// null when not set so that the page's default applies. DisplayHeader (On) and the Display*
	/// image flags (On) turn parts off.
	/// </summary>
	public class BrandingConfiguration
	{
		private ConfigurationValues values;

		/// <summary>
		/// The constructor only stores the values, so it reads no setting and cannot fail on one.
		/// Any problem with a setting appears only when a getter reads it.
		/// </summary>
		public BrandingConfiguration(ConfigurationValues values)
		{
			this.values = values;
		}

		public virtual bool getDisplayHeader() { return values.getBoolean("DisplayHeader", true); }
		public virtual String getBrandingColor() { return values.getString("BrandingColor"); }
		/// <summary>
		/// For the images, the getter names and the setting names differ: getBrandingImageURL reads
		/// BrandingImage, getHeadingImageURL reads HeadingImage, and so on.
		/// </summary>
		public virtual String getBrandingImageURL() { return values.getString("BrandingImage"); }
		/// <summary>
		/// The display flag and the image setting are read independently, so this returns true even
		/// when BrandingImage is null.
		/// </summary>
		public virtual bool getDisplayBrandingImage() { return values.getBoolean("DisplayBrandingImage", true); }
		public virtual String getHeadingImageURL() { return values.getString("HeadingImage"); }
		public virtual String getCompactHeaderImageURL() { return values.getString("CompactHeaderImage"); }
		public virtual String getHeadingHomePageURL() { return values.getString("HeadingHomePage"); }
		public virtual String getNavCurrentLinkFontColor() { return values.getString("NavCurrentLinkFontColor"); }
		public virtual String getNavCurrentLinkBgColor() { return values.getString("NavCurrentLinkBgColor"); }
		public virtual String getNavCurrentLinkBgImage() { return values.getString("NavCurrentLinkBgImage"); }
		public virtual bool getDisplayNavCurrentLinkBgImage() { return values.getBoolean("DisplayNavCurrentLinkBgImage", true); }
		public virtual String getNavLinkFontColor() { return values.getString("NavLinkFontColor"); }
		public virtual String getNavLinkBgColor() { return values.getString("NavLinkBgColor"); }
		public virtual String getNavLinkBgImage() { return values.getString("NavLinkBgImage"); }
		public virtual bool getDisplayNavLinkBgImage() { return values.getBoolean("DisplayNavLinkBgImage", true); }
		public virtual String getContentBgColor() { return values.getString("ContentBgColor"); }
		public virtual String getContentBgImage() { return values.getString("ContentBgImage"); }
		public virtual bool getDisplayContentBgImage() { return values.getBoolean("DisplayContentBgImage", true); }
		public virtual String getContentFontColor() { return values.getString("ContentFontColor"); }
	}
}
