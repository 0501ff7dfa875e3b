/*
 * Shows a fixed-size information window that cannot be resized. The constructor builds the
 * controls and writes the program version into a label that is otherwise empty. Each link label
 * hands its address to the operating system shell. The Close button is also the Enter-key default
 * and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elvezo
{
	public class AboutVelvito : System.Windows.Forms.Form
	{

		private System.Windows.Forms.TextBox textAboutVelvito;
		private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkToVelvitocom;
        private System.Windows.Forms.LinkLabel linkToSupport;
        private System.Windows.Forms.Label labelOnlineAt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelVelvitoVersion;
        private System.Windows.Forms.Label labelVersionNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonClose;
        private TextBox textBox1;
        private LinkLabel linkDonate;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructors
			public AboutVelvito()
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Concatenating with an empty string turns VERSION into text. The designer leaves
				// this label blank, so without this line no version number appears.
				this.labelVersionNumber.Text = string.Empty + Velvito.VERSION;
				// Selecting a zero-length range at position 0 puts the caret at the start of the
				// read-only text, with nothing highlighted.
				this.textAboutVelvito.Select(0, 0);
			}
		#endregion

		#region Buttons and Links
			private void buttonClose_Click(object sender, System.EventArgs e)
			{
				this.Close();
			}

			private void linkToVelvitocom_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				// Process.Start with an address lets the shell open it in the user's default
				// handler for that kind of address. Nothing here catches a failed launch.
				System.Diagnostics.Process.Start("http://www.teachersuite.example");
			}

			private void linkToSupport_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
			{
				System.Diagnostics.Process.Start("mailto:support@teachersuite.example");
			}

			private void linkDonate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
				System.Diagnostics.Process.Start("http://www.teachersuite.example/donate.aspx");
			}

		#endregion

		#region Methods

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				// Child components are released only on an explicit Dispose, not from the
				// finalizer. The base call runs in both cases.
				if( disposing )
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutVelvito));
            this.textAboutVelvito = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.linkToVelvitocom = new System.Windows.Forms.LinkLabel();
            this.linkToSupport = new System.Windows.Forms.LinkLabel();
            this.labelOnlineAt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelVelvitoVersion = new System.Windows.Forms.Label();
            this.labelVersionNumber = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.linkDonate = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // textAboutVelvito
            // 
            this.textAboutVelvito.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textAboutVelvito.Location = new System.Drawing.Point(106, 28);
            this.textAboutVelvito.Multiline = true;
            this.textAboutVelvito.Name = "textAboutVelvito";
            this.textAboutVelvito.ReadOnly = true;
            this.textAboutVelvito.Size = new System.Drawing.Size(305, 77);
            this.textAboutVelvito.TabIndex = 0;
            this.textAboutVelvito.TabStop = false;
            this.textAboutVelvito.Text = resources.GetString("textAboutVelvito.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 72);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // linkToVelvitocom
            // 
            this.linkToVelvitocom.AutoSize = true;
            this.linkToVelvitocom.Location = new System.Drawing.Point(104, 105);
            this.linkToVelvitocom.Name = "linkToVelvitocom";
            this.linkToVelvitocom.Size = new System.Drawing.Size(134, 13);
            this.linkToVelvitocom.TabIndex = 2;
            this.linkToVelvitocom.TabStop = true;
            this.linkToVelvitocom.Text = "http://www.teachersuite.example";
            this.linkToVelvitocom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkToVelvitocom_LinkClicked);
            // 
            // linkToSupport
            // 
            this.linkToSupport.AutoSize = true;
            this.linkToSupport.Location = new System.Drawing.Point(273, 105);
            this.linkToSupport.Name = "linkToSupport";
            this.linkToSupport.Size = new System.Drawing.Size(122, 13);
            this.linkToSupport.TabIndex = 3;
            this.linkToSupport.TabStop = true;
            this.linkToSupport.Text = "support@teachersuite.example";
            this.linkToSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkToSupport_LinkClicked);
            // 
            // labelOnlineAt
            // 
            this.labelOnlineAt.AutoSize = true;
            this.labelOnlineAt.Location = new System.Drawing.Point(104, 92);
            this.labelOnlineAt.Name = "labelOnlineAt";
            this.labelOnlineAt.Size = new System.Drawing.Size(52, 13);
            this.labelOnlineAt.TabIndex = 4;
            this.labelOnlineAt.Text = "Online at:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(273, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Support at:";
            // 
            // labelVelvitoVersion
            // 
            this.labelVelvitoVersion.AutoSize = true;
            this.labelVelvitoVersion.Location = new System.Drawing.Point(103, 3);
            this.labelVelvitoVersion.Name = "labelVelvitoVersion";
            this.labelVelvitoVersion.Size = new System.Drawing.Size(96, 13);
            this.labelVelvitoVersion.TabIndex = 6;
            this.labelVelvitoVersion.Text = "Velvito Version ";
            // 
            // labelVersionNumber
            // 
            this.labelVersionNumber.AutoSize = true;
            this.labelVersionNumber.Location = new System.Drawing.Point(199, 3);
            this.labelVersionNumber.Name = "labelVersionNumber";
            this.labelVersionNumber.Size = new System.Drawing.Size(0, 13);
            this.labelVersionNumber.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(103, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(276, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Copyright © 2004-2008, Velvito.  All Rights Reserved.";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(319, 211);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(106, 131);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(288, 50);
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "Velvito is developed, supported, and maintained by volunteers!  You can help supp" +
                "ort Velvito with a donation via PayPal for any amount!";
            // 
            // linkDonate
            // 
            this.linkDonate.AutoSize = true;
            this.linkDonate.Location = new System.Drawing.Point(289, 168);
            this.linkDonate.Name = "linkDonate";
            this.linkDonate.Size = new System.Drawing.Size(105, 13);
            this.linkDonate.TabIndex = 12;
            this.linkDonate.TabStop = true;
            this.linkDonate.Text = "Donate to Velvito";
            this.linkDonate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDonate_LinkClicked);
            // 
            // AboutVelvito
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 242);
            this.Controls.Add(this.linkDonate);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelVersionNumber);
            this.Controls.Add(this.labelVelvitoVersion);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelOnlineAt);
            this.Controls.Add(this.linkToSupport);
            this.Controls.Add(this.linkToVelvitocom);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textAboutVelvito);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutVelvito";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "About Velvito Teacher\'s Suite";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
