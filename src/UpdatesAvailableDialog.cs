/*
 * Shows a caller-supplied update message in a fixed-size, read-only, multiline text box with no
 * selection highlighted, and offers a link label that starts a fixed web address through the
 * shell.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace Elvezo
{
    public class UpdatesAvailableDialog : Form
    {
        public UpdatesAvailableDialog(string message)
        {
            // Must run before the text box is touched, since the fields stay null until it creates
            // them.
            InitializeComponent();

            _textUpdatesAvailableMessage.Text = message;
            _textUpdatesAvailableMessage.DeselectAll();
            _textUpdatesAvailableMessage.SelectionLength = 0;
            DeselectText();
        }

        public void DeselectText()
        {
            // Clears any highlight and puts the caret at the first character, so the message
            // appears unselected.
            _textUpdatesAvailableMessage.DeselectAll();
            _textUpdatesAvailableMessage.SelectionLength = 0;
            _textUpdatesAvailableMessage.SelectionStart = 0;
            _textUpdatesAvailableMessage.Update();
        }

        #region Control Handlers
        private void GetUpdatesClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Runs when the link label is clicked, because InitializeComponent attaches this
            // method to its LinkClicked event.
            Process.Start("http://www.velvito.example/gwts.aspx");
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the container, which owns the tooltip.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Designer Code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._labelUpdate = new System.Windows.Forms.Label();
            this._textUpdatesAvailableMessage = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._linkToVelvitoCom = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // _labelUpdate
            //
            this._labelUpdate.AutoSize = true;
            this._labelUpdate.Location = new System.Drawing.Point(12, 9);
            this._labelUpdate.Name = "_labelUpdate";
            this._labelUpdate.Size = new System.Drawing.Size(310, 13);
            this._labelUpdate.TabIndex = 0;
            this._labelUpdate.Text = "A newer version of Velvito Teacher\'s Suite is now available.  ";
            //
            // _textUpdatesAvailableMessage
            //
            this._textUpdatesAvailableMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._textUpdatesAvailableMessage.Location = new System.Drawing.Point(15, 38);
            this._textUpdatesAvailableMessage.Multiline = true;
            this._textUpdatesAvailableMessage.Name = "_textUpdatesAvailableMessage";
            this._textUpdatesAvailableMessage.ReadOnly = true;
            this._textUpdatesAvailableMessage.Size = new System.Drawing.Size(307, 135);
            this._textUpdatesAvailableMessage.TabIndex = 1;
            this.toolTip1.SetToolTip(this._textUpdatesAvailableMessage, "Lists updates and features for the new version or update of Velvito Teacher\'s Sui" +
                    "te.");
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(246, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Details are available below, and on Velvito.example";
            //
            // _linkToVelvitoCom
            //
            this._linkToVelvitoCom.AutoSize = true;
            this._linkToVelvitoCom.Location = new System.Drawing.Point(86, 186);
            this._linkToVelvitoCom.Name = "_linkToVelvitoCom";
            this._linkToVelvitoCom.Size = new System.Drawing.Size(151, 13);
            this._linkToVelvitoCom.TabIndex = 3;
            this._linkToVelvitoCom.TabStop = true;
            this._linkToVelvitoCom.Text = "Get updates at Velvito.example";
            this.toolTip1.SetToolTip(this._linkToVelvitoCom, "Opens your default web browser to www.velvito.example/gwts.aspx");
            this._linkToVelvitoCom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetUpdatesClicked);
            //
            // UpdatesAvailableDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 219);
            this.Controls.Add(this._linkToVelvitoCom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._textUpdatesAvailableMessage);
            this.Controls.Add(this._labelUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdatesAvailableDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Velvito Updates Available";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;

        private Label _labelUpdate;
        private TextBox _textUpdatesAvailableMessage;
        private Label label1;
        private LinkLabel _linkToVelvitoCom;
        private ToolTip toolTip1;
        #endregion
    }
}
