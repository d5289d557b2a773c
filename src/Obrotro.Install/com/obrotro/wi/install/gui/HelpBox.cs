/*
 * Shows help text in a read-only, borderless box whose window title, font family and font size all
 * come from localized strings of the given ActionEnvironment.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.gui
{
/** Class used to display help strings to users. */
public class HelpBox : Form
{
	private TextBox richTextBox1;
	private System.ComponentModel.Container components = null;

	/** Constructor. */
	public HelpBox(ActionEnvironment actEnv, String helpText)
	{
		// This must run first because it creates richTextBox1, which the lines below use.
		InitializeComponent();

		Text = actEnv.getLocalizedString("WindowTitle");
		richTextBox1.Text = helpText;
		// The size is parsed with the invariant culture, so "9.5" means the same under every
		// locale.
		richTextBox1.Font = new System.Drawing.Font(new System.Drawing.FontFamily(actEnv.getLocalizedString("NTHelpOptionFont")), (float)Double.Parse(actEnv.getLocalizedString("NTHelpOptionFontSize"), CultureInfo.InvariantCulture));
		richTextBox1.SelectionStart = 0;
		richTextBox1.SelectionLength = 0;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpBox));
		richTextBox1 = new TextBox();
		SuspendLayout();

		richTextBox1.BackColor = System.Drawing.SystemColors.Window;
		richTextBox1.BorderStyle = BorderStyle.None;
		richTextBox1.CausesValidation = false;
		resources.ApplyResources(richTextBox1, "richTextBox1");
		richTextBox1.Name = "richTextBox1";
		richTextBox1.ReadOnly = true;

		resources.ApplyResources(this, "$this");
		Controls.Add(richTextBox1);
		Name = "HelpBox";
		ResumeLayout(false);
		PerformLayout();
	}
}
}
