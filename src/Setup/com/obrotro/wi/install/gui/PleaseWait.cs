using System.Windows.Forms;
using com.ms.vjsharp.util;
using com.obrotro.wi.install;
using com.obrotro.wi.install.progress;

namespace com.obrotro.wi.install.gui
{
	/// <summary>
	/// Progress dialog whose public methods may be called from any thread; off the UI thread they
	/// are queued with BeginInvoke and return at once. As on .NET, a dialog that has no window
	/// (not shown yet, or closed) is used directly.
	/// </summary>
	public class PleaseWait : Form, ProgressPoints
	{
		/* fields */
		private SetupActionEnvironment setupActEnv;
		private Label label1;
		private ProgressBar progressBar1;
		private System.ComponentModel.Container components = null;
		private ProgressPointsStack progressPointsStack = null;
		public delegate void SetMessageTextDelegate(string message);
		public delegate void ProgressPointsDelegate(int points);
		public delegate void SimpleDelegate();

		/* methods */
		public PleaseWait(SetupActionEnvironment setupActEnv, string messageKey)
		{
			InitializeComponent();

			this.setupActEnv = setupActEnv;
			
			Text = setupActEnv.getLocalizedString("WindowTitle");
			label1.Text = setupActEnv.getLocalizedString(messageKey);
		}

		public virtual void setMessageText(string messageKey)
		{
			if (label1.InvokeRequired && label1.IsHandleCreated)
			{
				SetMessageTextDelegate ssd = new SetMessageTextDelegate(setMessageText);
				// BeginInvoke does not wait, so the label may still show the old text when this
				// returns.
				label1.BeginInvoke(ssd, new object[]{ messageKey });
			}
			else
			{
				label1.Text = setupActEnv.getLocalizedString(messageKey);
				label1.Refresh();
			}
		}

		public virtual void insertProgressPoints(int points)
		{
			if (progressBar1.InvokeRequired && progressBar1.IsHandleCreated)
			{
				ProgressPointsDelegate ssd = new ProgressPointsDelegate(insertProgressPoints);
				progressBar1.BeginInvoke(ssd, new object[]{ points });
			}
			else
			{
				// The first insert starts a new run and resets the bar; later inserts nest inside
				// it.
				if (progressPointsStack == null)
				{
					progressPointsStack = new ProgressPointsStack(points);
					
					progressBar1.Value = progressBar1.Minimum;
					progressBar1.Refresh();
				}
				else
				{
					progressPointsStack.insertPoints(points);
				}
			}
		}

		public virtual void crossProgressPoint(int point)
		{
			if (progressBar1.InvokeRequired && progressBar1.IsHandleCreated)
			{
				ProgressPointsDelegate ssd = new ProgressPointsDelegate(crossProgressPoint);
				progressBar1.BeginInvoke(ssd, new object[]{ point });
			}
			else
			{
				// Throws NullReferenceException if no points were inserted beforehand or the last
				// run has already completed.
				progressPointsStack.crossProgressPoint(point);
				// Position is scaled into the bar's range of 0 to 1000, for example halfway gives
				// 500.
				progressBar1.Value = Utilities.doubleToInt(progressPointsStack.getCurrentPosition(progressBar1.Minimum, progressBar1.Maximum));
				progressBar1.Refresh();
				
				if (progressPointsStack.isComplete())
				{
					// Dropping the finished stack lets the next insert start a fresh run from the
					// bar's minimum.
					progressPointsStack = null;
				}
			}
		}

		public virtual void closeDialog()
		{
			if (InvokeRequired && IsHandleCreated)
			{
				// Close must run on the dialog's own thread, so it is queued there.
				SimpleDelegate sd = new SimpleDelegate(Close);
				BeginInvoke(sd);
			}
			else
			{
				Close();
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PleaseWait));
			label1 = new Label();
			progressBar1 = new ProgressBar();
			SuspendLayout();
			
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			
			resources.ApplyResources(progressBar1, "progressBar1");
			progressBar1.Maximum = 1000;
			progressBar1.Name = "progressBar1";
			progressBar1.Step = 1;
			
			resources.ApplyResources(this, "$this");
			ControlBox = false;
			Controls.Add(progressBar1);
			Controls.Add(label1);
			Name = "PleaseWait";
			ResumeLayout(false);
		}
		#endregion
	}
}
