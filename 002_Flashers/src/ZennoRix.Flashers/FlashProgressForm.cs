using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRix.Devices;

namespace ZennoRix.Flashers
{
	/// <summary>
	/// This class represents progress form. It is used to show current progress of flashing
	/// process.
	/// </summary>
	public class FlashProgressForm : Form
	{
    /// <summary>
    /// Current flasher which is reprogramming selected flash.
    /// </summary>
    private IFlasher m_Flasher;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
    /// <summary>
    /// Progress bar to show progress.
    /// </summary>
    private ProgressBar m_ProgressBar;
    /// <summary>
    /// Label to show accompanying text.
    /// </summary>
    private Label m_Label;

    /// <summary>
    /// Constructor.
    /// </summary>
    public FlashProgressForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      m_ProgressBar.Value = 0;
      m_Label.Text = "Waiting for device connection...";
      m_Label.Visible = true;
      m_ProgressBar.Visible = true;
    }

    /// <summary>
    /// Runs the reprogamming process. This method initiates connection process.
    /// </summary>
    /// <param name="aFlasher">IFlasher instance connected to some exact flash.</param>
    /// <param name="Image">Bytes array representing firmware image.</param>
    public void Reprogram(IFlasher aFlasher, byte[] Image)
    {
      m_ProgressBar.Value = 0;
      m_Flasher = aFlasher;
      // Handlers are attached before Program starts, so progress and completion raised during that
      // call are not missed.
      m_Flasher.OnProgress += new FlasherProgress(OnProgress);
      m_Flasher.OnCompeleted += new FlasherCompleted(OnComplete);
      m_Label.Text = "Start programming...";
      m_Flasher.Program(Image);
    }

    /// <summary>
    /// Callback method. Is called when reprogamming process makes some progress.
    /// </summary>
    /// <param name="TotalBytes">Total bytes in the reprogamming process.</param>
    /// <param name="Left">Bytes left for programming.</param>
    public void OnProgress(int TotalBytes, int Left)
    {
      // Flasher callbacks may arrive on a worker thread. Invoke re-runs this method on the UI
      // thread and waits for it, and the return keeps the body from also running on the calling
      // thread.
      if (m_ProgressBar.InvokeRequired)
      {
        m_ProgressBar.Invoke(new FlasherProgress(OnProgress), new object[] { TotalBytes, Left });
        return;
      }

      // Maximum is set before Value so Value never falls outside the range. Left must lie between
      // 0 and TotalBytes, or the ProgressBar rejects the value. Example: TotalBytes 1000 and Left
      // 250 give Value 750.
      m_ProgressBar.Maximum = TotalBytes;
      m_ProgressBar.Value = TotalBytes - Left;
    }

    /// <summary>
    /// Callback method. Is called when reprogramming process was complited.
    /// </summary>
    /// <param name="Descriptor">Device descriptor of the device which was used to for reprogramming.</param>
    /// <param name="Success">True if programming succeded, false othrewise.</param>
    /// <param name="ErrorString">Error message. Typically this is an exception text.</param>
    public void OnComplete(DevDescr Descriptor, bool Success, string ErrorString)
    {
      // This marshals to the UI thread for the same reason as OnProgress, since Close and the
      // label update need it.
      if (InvokeRequired)
      {
        Invoke(new FlasherCompleted(OnComplete), new object[] { Descriptor, Success, ErrorString });
        return;
      }

      m_Label.Text = "Programming complette.";
      // The form is closed before the error box appears, so the message is not shown over a
      // finished progress dialog.
      Close();
      if (!Success)
        MessageBox.Show(ErrorString, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.m_ProgressBar = new System.Windows.Forms.ProgressBar();
      this.m_Label = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // m_ProgressBar
      // 
      this.m_ProgressBar.Location = new System.Drawing.Point(12, 25);
      this.m_ProgressBar.Name = "m_ProgressBar";
      this.m_ProgressBar.Size = new System.Drawing.Size(228, 23);
      this.m_ProgressBar.TabIndex = 0;
      // 
      // m_Label
      // 
      this.m_Label.AutoSize = true;
      this.m_Label.Location = new System.Drawing.Point(12, 9);
      this.m_Label.Name = "m_Label";
      this.m_Label.Size = new System.Drawing.Size(24, 13);
      this.m_Label.TabIndex = 1;
      this.m_Label.Text = "Text";
      // 
      // FlashProgressForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(253, 62);
      this.Controls.Add(this.m_Label);
      this.Controls.Add(this.m_ProgressBar);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FlashProgressForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Flasher";
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion
	}
}
