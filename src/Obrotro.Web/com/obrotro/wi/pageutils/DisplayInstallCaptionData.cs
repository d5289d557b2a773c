using System;

namespace com.obrotro.wi.pageutils
{
	/// <summary>
	/// What an install notice shows: the key of its caption text, and whether it offers the link
	/// to the remote client and the link to the streaming client. A new instance has no key and
	/// neither link.
	/// </summary>
	internal class DisplayInstallCaptionData
	{
		private String installCaptionKey;
		private bool showRemoteLink;
		private bool showStreamingLink;

		public DisplayInstallCaptionData()
		{
		}

		public virtual String getInstallCaptionKey()
		{
			return installCaptionKey;
		}

		public virtual void setInstallCaptionKey(String installCaptionKey)
		{
			this.installCaptionKey = installCaptionKey;
		}

		public virtual bool getShowRemoteLink()
		{
			return showRemoteLink;
		}

		public virtual void setShowRemoteLink(bool showRemoteLink)
		{
			this.showRemoteLink = showRemoteLink;
		}

		public virtual bool getShowStreamingLink()
		{
			return showStreamingLink;
		}

		public virtual void setShowStreamingLink(bool showStreamingLink)
		{
			this.showStreamingLink = showStreamingLink;
		}
	}
}
