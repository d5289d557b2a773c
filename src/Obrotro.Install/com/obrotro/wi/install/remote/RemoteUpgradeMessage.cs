/*
 * Shows a warning dialog listing the remote sites an upgrade will affect, letting the user pick
 * Upgrade or Cancel. The constructor rejects two empty lists, fills every label from localized
 * resources, and converts the lists into three line arrays: sites with config, sites without, and
 * both combined. The drop-down offers those three views, and its selection handler swaps the
 * matching array into the read-only text box. The caller reads DialogResult: OK from the Upgrade
 * button, Cancel from the Cancel button or Escape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.obrotro.wi.util;

using icon = System.Drawing.SystemIcons;

namespace com.obrotro.wi.install.remote
{
	
	/// <summary> Dialog that lists the remote sites affected by an upgrade.</summary>
	public partial class RemoteUpgradeMessage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label u_MessageText;
		private System.Windows.Forms.Label u_sitesListHeader;
		private System.Windows.Forms.Label u_backupConfigWarning;
		private System.Windows.Forms.Button u_btUpgrade;
		private System.Windows.Forms.Button u_btCancel;
		private System.Windows.Forms.PictureBox messageIcon;
		private System.Windows.Forms.RichTextBox u_SitesList;
		private System.Windows.Forms.ComboBox u_siteType;
		
		/// <summary> Text resources for the dialog box.
		/// 
		/// </summary>
		private const String WINDOW_TITLE_TEXT = "WindowTitle";
		/// <summary>
		/// Resource keys passed to actEnv.getLocalizedString to fetch the dialog's texts.
		/// </summary>
		private const String WARNING_MESSAGE = "RemoteSiteWarningMessage";
		private const String SITE_LIST_HEADER = "SiteListHeader";
		private const String BACKUP_CONFIG_TEXT = "BackupConfigText";
		private const String UPGRADE_BUTTON_TEXT = "UpgradeButton";
		private const String CANCEL_BUTTON_TEXT = "CancelButton";
		private const String REMOTE_SITES_ALL = "RemoteSitesAll";
		private const String REMOTE_SITES_CONTACTABLE = "RemoteSitesContactable";
		private const String REMOTE_SITES_UNCONTACTABLE = "RemoteSitesUncontactable";
		private const String REMOTE_SITES_NONE_LISTED = "RemoteSitesNoneListed";

		/// <summary> Site lists of various types</summary>
		private String[] m_allSites = null;
		/// <summary>
		/// Filled once in the constructor; the selection handler only switches among them.
		/// </summary>
		private String[] m_contactableSites = null;
		private String[] m_uncontactableSites = null;
		private System.ComponentModel.IContainer components;
		
		/// <summary> Creates a new instance of RemoteUpgradeMessage, with the specified
		/// text in the various locations.
		/// 
		/// </summary>
		/// <param name="actEnv">The environment supplying the localized texts.
		/// </param>
		/// <exception cref="java.lang.IllegalArgumentException">IllegalArgumentException when both site lists are empty</exception>
		public RemoteUpgradeMessage(java.util.List sitesWithConfig, java.util.List sitesWithoutConfig, ActionEnvironment actEnv): base()
		{
			// if both lists of sites are empty, return error
			if (sitesWithConfig.isEmpty() && sitesWithoutConfig.isEmpty())
			{
				throw new java.lang.IllegalArgumentException("at least one of the lists with remote sites must be non-empty");
			}
			
			// Required for Win Form Designer support
			InitializeComponent();
			
			// Set text which depends on variables
			String windowTitleText = actEnv.getLocalizedString(WINDOW_TITLE_TEXT);
			this.Text = windowTitleText;
			String messageText = actEnv.getLocalizedString(WARNING_MESSAGE);
			u_MessageText.Text = messageText;
			String sitesListHeader = actEnv.getLocalizedString(SITE_LIST_HEADER);
			u_sitesListHeader.Text = sitesListHeader;
			String backupConfigText = actEnv.getLocalizedString(BACKUP_CONFIG_TEXT);
			u_backupConfigWarning.Text = backupConfigText;
			String upgradeButtonText = actEnv.getLocalizedString(UPGRADE_BUTTON_TEXT);
			u_btUpgrade.Text = upgradeButtonText;
			String cancelButtonText = actEnv.getLocalizedString(CANCEL_BUTTON_TEXT);
			u_btCancel.Text = cancelButtonText;
			
			messageIcon.Image = SystemIcons.Warning.ToBitmap();

			// The contactable and uncontactable arrays must be built before the addAll below,
			// because allSites is the same list object as sitesWithConfig, so addAll appends the
			// sites without config to the caller's sitesWithConfig list. With two sites in one
			// list and one in the other, the combined array has three entries, config sites first.
			m_contactableSites = convertToSiteArray(sitesWithConfig, actEnv);
			m_uncontactableSites = convertToSiteArray(sitesWithoutConfig, actEnv);
			java.util.List allSites = sitesWithConfig;
			allSites.addAll(sitesWithoutConfig);
			m_allSites = convertToSiteArray(allSites, actEnv);
			
			u_siteType.Items.Add(actEnv.getLocalizedString(REMOTE_SITES_ALL));
			u_siteType.Items.Add(actEnv.getLocalizedString(REMOTE_SITES_CONTACTABLE));
			u_siteType.Items.Add(actEnv.getLocalizedString(REMOTE_SITES_UNCONTACTABLE));
			// Setting the index to 0 raises SelectedIndexChanged, wired in InitializeComponent, so
			// the box opens showing all sites. The three items must stay in this order to match
			// the handler's cases.
			u_siteType.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void  InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteUpgradeMessage));
			this.u_MessageText = new System.Windows.Forms.Label();
			this.u_sitesListHeader = new System.Windows.Forms.Label();
			this.u_backupConfigWarning = new System.Windows.Forms.Label();
			this.u_btUpgrade = new System.Windows.Forms.Button();
			this.u_btCancel = new System.Windows.Forms.Button();
			this.messageIcon = new System.Windows.Forms.PictureBox();
			this.u_SitesList = new System.Windows.Forms.RichTextBox();
			this.u_siteType = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize) (this.messageIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// u_MessageText
			// 
			resources.ApplyResources(this.u_MessageText, "u_MessageText");
			this.u_MessageText.Name = "u_MessageText";
			// 
			// u_sitesListHeader
			// 
			resources.ApplyResources(this.u_sitesListHeader, "u_sitesListHeader");
			this.u_sitesListHeader.Name = "u_sitesListHeader";
			// 
			// u_backupConfigWarning
			// 
			resources.ApplyResources(this.u_backupConfigWarning, "u_backupConfigWarning");
			this.u_backupConfigWarning.Name = "u_backupConfigWarning";
			// 
			// u_btUpgrade
			// 
			resources.ApplyResources(this.u_btUpgrade, "u_btUpgrade");
			this.u_btUpgrade.Name = "u_btUpgrade";
			this.u_btUpgrade.UseVisualStyleBackColor = true;
			this.u_btUpgrade.Click += new System.EventHandler(this.u_btUpgrade_Click);
			// 
			// u_btCancel
			// 
			this.u_btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.u_btCancel, "u_btCancel");
			this.u_btCancel.Name = "u_btCancel";
			this.u_btCancel.UseVisualStyleBackColor = true;
			// 
			// messageIcon
			// 
			resources.ApplyResources(this.messageIcon, "messageIcon");
			this.messageIcon.Name = "messageIcon";
			this.messageIcon.TabStop = false;
			// 
			// u_SitesList
			// 
			this.u_SitesList.DetectUrls = false;
			resources.ApplyResources(this.u_SitesList, "u_SitesList");
			this.u_SitesList.Name = "u_SitesList";
			this.u_SitesList.ReadOnly = true;
			// 
			// u_siteType
			// 
			this.u_siteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.u_siteType.FormattingEnabled = true;
			resources.ApplyResources(this.u_siteType, "u_siteType");
			this.u_siteType.Name = "u_siteType";
			this.u_siteType.SelectedIndexChanged += new System.EventHandler(this.u_siteType_SelectedIndexChanged);
			// 
			// RemoteUpgradeMessage
			// 
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.u_btCancel;
			this.Controls.Add(this.u_siteType);
			this.Controls.Add(this.u_SitesList);
			this.Controls.Add(this.messageIcon);
			this.Controls.Add(this.u_btCancel);
			this.Controls.Add(this.u_btUpgrade);
			this.Controls.Add(this.u_backupConfigWarning);
			this.Controls.Add(this.u_sitesListHeader);
			this.Controls.Add(this.u_MessageText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemoteUpgradeMessage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize) (this.messageIcon)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary> Called when the default button (Upgrade) is clicked</summary>
		private void  u_btUpgrade_Click(System.Object sender, System.EventArgs e)
		{
			// Setting OK before closing lets the code that showed the dialog tell an upgrade from
			// a cancel.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		
		private void  u_siteType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Index 0, 1 and 2 follow the item order added in the constructor; any other index,
			// such as -1 when nothing is selected, falls back to all sites.
			switch (u_siteType.SelectedIndex)
			{
				case 0:  u_SitesList.Lines = m_allSites;
						break;
				
				case 1:  u_SitesList.Lines = m_contactableSites;
						break;
				
				case 2:  u_SitesList.Lines = m_uncontactableSites;
						break;
				
				default: u_SitesList.Lines = m_allSites;
						break;
			}
		}
	}
}
