using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elvezo
{
	/// <summary>
	/// Modeless notice shown while work runs on the UI thread. Callers Show() it and call Refresh(),
	/// which paints the message at once, then Close() it when the work is done. It is not TopMost,
	/// so message boxes and dialogs opened during the work come up above it.
	/// </summary>
	public class PleaseWaitDialog : System.Windows.Forms.Form
	{
		#region Control members
		private System.Windows.Forms.Label labelMessage;
		#endregion

		#region Constructor
		public PleaseWaitDialog(string caption, string message)
		{
			InitializeComponent();
			this.Text = caption;
			this.labelMessage.Text = message;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Paints the message at once. The callers' work runs on the UI thread with no message loop,
		/// so the window's pending events (its showing and first exposure) are handled here first;
		/// without them the window stays blank under Mono.
		/// </summary>
		public override void Refresh()
		{
			Application.DoEvents();
			base.Refresh();
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMessage.Location = new System.Drawing.Point(0, 0);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Padding = new System.Windows.Forms.Padding(12);
			this.labelMessage.Size = new System.Drawing.Size(360, 80);
			this.labelMessage.TabIndex = 0;
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PleaseWaitDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 80);
			this.ControlBox = false;
			this.Controls.Add(this.labelMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PleaseWaitDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
