/*
 * Dialog that lets the user choose the install language from the environment's list of language
 * descriptions. The constructor fills the combo box and preselects the description of the current
 * language pack. If that pack is not a supported install language, it falls back to the "en" pack.
 * It then localizes the captions and marks the environment as cancelled. Only OK clears that flag
 * and applies the chosen description, so closing the window in any other way counts as a cancel.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using com.obrotro.wi.install;
using com.obrotro.wi.install.languagePack;
using com.obrotro.wi.install.logging;

namespace com.obrotro.wi.install.gui
{
	public class LanguageSelection : Form
	{
		/* fields */
		private Label lblAssistiveText;
		private Button OKButton;
		/// <summary>
		/// The keyword new hides Form.CancelButton. InitializeComponent sets base.CancelButton to
		/// this button, so pressing Escape goes through the same cancel path.
		/// </summary>
		private new Button CancelButton;
		private ComboBox comLanguage;
		private System.ComponentModel.Container components = null;
		private SetupActionEnvironment setupActEnv;

		/* methods */
		public LanguageSelection(SetupActionEnvironment setupActEnv)
		{
			IList langDescs;
			LanguagePack currLangPack;
			string currLang;
			
			InitializeComponent();
			// This runs before the label is localized below, so the accessible name takes the
			// label's resource text rather than the localized text.
			MaintainAccessibility();
			
			this.setupActEnv = setupActEnv;
			
			langDescs = setupActEnv.getAvailableLangDescsIList();
			
			comLanguage.DataSource = langDescs;
			
			currLangPack = setupActEnv.getSelectedLanguagePack();
			currLang = currLangPack.getLangDesc();
					
			// For example, if the current pack's language is not a supported install language, the
			// preselected item becomes the description of the "en" pack.
			if(!setupActEnv.isSupportedInstallLanguage(currLangPack.getLanguage()))
			{
				currLangPack = setupActEnv.getLanguagePack("en");			
				currLang = currLangPack.getLangDesc();
			}
			
			// The list holds description strings, so the selection is matched by description and
			// not by the pack object.
			comLanguage.SelectedItem = currLang;
			
			Text = setupActEnv.getLocalizedString("LanguageSelectionTitle");
			
			lblAssistiveText.Text = setupActEnv.getLocalizedString("LanguageSelectionLabel");
			
			OKButton.Text = setupActEnv.getLocalizedString("LanguageSelectionOK");
			CancelButton.Text = setupActEnv.getLocalizedString("LanguageSelectionCancel");
			
			// The flag starts as cancelled, and only NextButton_Click clears it.
			setupActEnv.setCancelledInGUI(true);
		}
		
		private void MaintainAccessibility()
		{
			//associate the text in the label with the combo box
			comLanguage.AccessibleName = lblAssistiveText.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/**
		 * This method is required for Windows Forms designer support.
		 * Do not change the method contents inside the source code editor. The Forms designer might
		 * not be able to load this method if it was changed manually.
		 */
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageSelection));
			lblAssistiveText = new Label();
			OKButton = new Button();
			CancelButton = new Button();
			comLanguage = new ComboBox();
			SuspendLayout();
			
			resources.ApplyResources(lblAssistiveText, "lblAssistiveText");
			lblAssistiveText.Name = "lblAssistiveText";
			
			resources.ApplyResources(OKButton, "OKButton");
			OKButton.Name = "OKButton";
			OKButton.Click += new EventHandler(NextButton_Click);
			
			CancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(CancelButton, "CancelButton");
			CancelButton.Name = "CancelButton";
			CancelButton.Click += new EventHandler(CancelButton_Click);
			
			comLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			comLanguage.FormattingEnabled = true;
			resources.ApplyResources(comLanguage, "comLanguage");
			comLanguage.Name = "comLanguage";
			
			AcceptButton = OKButton;
			resources.ApplyResources(this, "$this");
			base.CancelButton = CancelButton;
			Controls.Add(comLanguage);
			Controls.Add(CancelButton);
			Controls.Add(OKButton);
			Controls.Add(lblAssistiveText);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "LanguageSelection";
			ResumeLayout(false);
		}

		#endregion

		private void NextButton_Click(object sender, EventArgs evt)
		{
			setupActEnv.setCancelledInGUI(false);
			string langDesc = comLanguage.SelectedValue.ToString();
			
			try
			{
				// If the description cannot be applied, the failure is only logged as a warning.
				// The dialog still closes with cancel cleared, so setup goes on with the language
				// pack already selected.
				setupActEnv.setLanguageFromDescription(langDesc);
			}
			catch(SiteLibException e)
			{
				Logger.getLogger().log(this, "Unable to select language pack with description " + langDesc + ": " + setupActEnv.getLocalizedErrorMessage(e) + "; continuing", MessageSeverity.WARNING);
			}
			
			this.Close();
		}

		private void CancelButton_Click(object sender, EventArgs evt)
		{
			// The flag is set again so that a cancel after any earlier change still ends as
			// cancelled.
			setupActEnv.setCancelledInGUI(true);
			this.Close();
		}
	}
}
