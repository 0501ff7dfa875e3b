/*
 * Provides a user control that uploads the open class's data to an online grade service and offers
 * helper links. SubmitGrades runs a chain of checks (an open class, an Internet connection, a
 * name-count check from DADB, a username of at least two characters). It then sends the DataSet
 * that DADB builds through VelvitoSynch with the typed credentials while a wait dialog is up. The
 * constructor stores the instance in the static online field before building its controls, then
 * applies colours from the settings.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Elvezo.GWOnline;

namespace Elvezo
{
	public class VelvitoOnline : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label _labelOnlineGrades;
		private System.Windows.Forms.Button _buttonSubmitGrades;
		private System.Windows.Forms.TextBox _textDescription;
		private System.Windows.Forms.Label _labelTips;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel _linkViewStudent;
		private System.Windows.Forms.Label _labelOnline;
		private System.Windows.Forms.LinkLabel _linkToAmConnected;
		private System.Windows.Forms.Label _labelVelvitoAccount;
		private System.Windows.Forms.LinkLabel _linkToVelvito;
		private System.Windows.Forms.Label _labelVelvitoUsername;
		private System.Windows.Forms.TextBox _textUsername;
		private System.Windows.Forms.TextBox _textPassword;
		private System.Windows.Forms.Label _labelVelvitoPassword;
		private System.Windows.Forms.TextBox textAdditionalNotes;
    /// <summary>
    /// Only the most recently constructed instance is kept; each new VelvitoOnline overwrites it.
    /// </summary>
    public static VelvitoOnline online = null;  // holds our control object,
                                                // used for designating a 
                                                // "parent" control

		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelvitoOnline));
      this._labelOnlineGrades = new System.Windows.Forms.Label();
      this._buttonSubmitGrades = new System.Windows.Forms.Button();
      this._textDescription = new System.Windows.Forms.TextBox();
      this._labelTips = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this._linkViewStudent = new System.Windows.Forms.LinkLabel();
      this._labelOnline = new System.Windows.Forms.Label();
      this._linkToAmConnected = new System.Windows.Forms.LinkLabel();
      this._labelVelvitoAccount = new System.Windows.Forms.Label();
      this._linkToVelvito = new System.Windows.Forms.LinkLabel();
      this._labelVelvitoUsername = new System.Windows.Forms.Label();
      this._textUsername = new System.Windows.Forms.TextBox();
      this._textPassword = new System.Windows.Forms.TextBox();
      this._labelVelvitoPassword = new System.Windows.Forms.Label();
      this.textAdditionalNotes = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // _labelOnlineGrades
      // 
      this._labelOnlineGrades.AutoSize = true;
      this._labelOnlineGrades.Location = new System.Drawing.Point(3, 9);
      this._labelOnlineGrades.Name = "_labelOnlineGrades";
      this._labelOnlineGrades.Size = new System.Drawing.Size(125, 13);
      this._labelOnlineGrades.TabIndex = 0;
      this._labelOnlineGrades.Text = "Velvito Online Grades";
      // 
      // _buttonSubmitGrades
      // 
      this._buttonSubmitGrades.Location = new System.Drawing.Point(352, 266);
      this._buttonSubmitGrades.Name = "_buttonSubmitGrades";
      this._buttonSubmitGrades.Size = new System.Drawing.Size(131, 23);
      this._buttonSubmitGrades.TabIndex = 1;
      this._buttonSubmitGrades.Text = "Update Grades Online!";
      this._buttonSubmitGrades.UseVisualStyleBackColor = true;
      this._buttonSubmitGrades.Click += new System.EventHandler(this.SubmitGrades);
      // 
      // _textDescription
      // 
      this._textDescription.BackColor = System.Drawing.SystemColors.Control;
      this._textDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this._textDescription.Location = new System.Drawing.Point(6, 35);
      this._textDescription.Multiline = true;
      this._textDescription.Name = "_textDescription";
      this._textDescription.ReadOnly = true;
      this._textDescription.Size = new System.Drawing.Size(585, 49);
      this._textDescription.TabIndex = 2;
      this._textDescription.Text = resources.GetString("_textDescription.Text");
      // 
      // _labelTips
      // 
      this._labelTips.AutoSize = true;
      this._labelTips.Location = new System.Drawing.Point(3, 101);
      this._labelTips.Name = "_labelTips";
      this._labelTips.Size = new System.Drawing.Size(30, 13);
      this._labelTips.TabIndex = 3;
      this._labelTips.Text = "Tips:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 124);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(464, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "Make sure the students in your classroom have their Markbook.example names as part of" +
          " their profile.";
      // 
      // _linkViewStudent
      // 
      this._linkViewStudent.AutoSize = true;
      this._linkViewStudent.Location = new System.Drawing.Point(3, 137);
      this._linkViewStudent.Name = "_linkViewStudent";
      this._linkViewStudent.Size = new System.Drawing.Size(113, 13);
      this._linkViewStudent.TabIndex = 5;
      this._linkViewStudent.TabStop = true;
      this._linkViewStudent.Text = "View Student Records";
      this._linkViewStudent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._linkViewStudent_LinkClicked);
      // 
      // _labelOnline
      // 
      this._labelOnline.AutoSize = true;
      this._labelOnline.Location = new System.Drawing.Point(3, 165);
      this._labelOnline.Name = "_labelOnline";
      this._labelOnline.Size = new System.Drawing.Size(340, 13);
      this._labelOnline.TabIndex = 6;
      this._labelOnline.Text = "Velvito Online only works if you have an active internet connection!";
      // 
      // _linkToAmConnected
      // 
      this._linkToAmConnected.AutoSize = true;
      this._linkToAmConnected.Location = new System.Drawing.Point(3, 178);
      this._linkToAmConnected.Name = "_linkToAmConnected";
      this._linkToAmConnected.Size = new System.Drawing.Size(158, 13);
      this._linkToAmConnected.TabIndex = 7;
      this._linkToAmConnected.TabStop = true;
      this._linkToAmConnected.Text = "Am I Connected to the Internet?";
      this._linkToAmConnected.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._linkToAmConnected_LinkClicked);
      // 
      // _labelVelvitoAccount
      // 
      this._labelVelvitoAccount.AutoSize = true;
      this._labelVelvitoAccount.Location = new System.Drawing.Point(3, 205);
      this._labelVelvitoAccount.Name = "_labelVelvitoAccount";
      this._labelVelvitoAccount.Size = new System.Drawing.Size(484, 13);
      this._labelVelvitoAccount.TabIndex = 8;
      this._labelVelvitoAccount.Text = "You must have a Markbook.example account (username and password) in order to use Grad" +
          "eway Online.";
      // 
      // _linkToVelvito
      // 
      this._linkToVelvito.AutoSize = true;
      this._linkToVelvito.Location = new System.Drawing.Point(3, 218);
      this._linkToVelvito.Name = "_linkToVelvito";
      this._linkToVelvito.Size = new System.Drawing.Size(78, 13);
      this._linkToVelvito.TabIndex = 9;
      this._linkToVelvito.TabStop = true;
      this._linkToVelvito.Text = "Markbook.example";
      this._linkToVelvito.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._linkToVelvito_LinkClicked);
      // 
      // _labelVelvitoUsername
      // 
      this._labelVelvitoUsername.AutoSize = true;
      this._labelVelvitoUsername.Location = new System.Drawing.Point(3, 253);
      this._labelVelvitoUsername.Name = "_labelVelvitoUsername";
      this._labelVelvitoUsername.Size = new System.Drawing.Size(109, 13);
      this._labelVelvitoUsername.TabIndex = 10;
      this._labelVelvitoUsername.Text = "Velvito Username:";
      // 
      // _textUsername
      // 
      this._textUsername.Location = new System.Drawing.Point(6, 269);
      this._textUsername.Name = "_textUsername";
      this._textUsername.Size = new System.Drawing.Size(141, 20);
      this._textUsername.TabIndex = 11;
      // 
      // _textPassword
      // 
      this._textPassword.Location = new System.Drawing.Point(184, 269);
      this._textPassword.Name = "_textPassword";
      this._textPassword.PasswordChar = '*';
      this._textPassword.Size = new System.Drawing.Size(141, 20);
      this._textPassword.TabIndex = 12;
      this._textPassword.UseSystemPasswordChar = true;
      // 
      // _labelVelvitoPassword
      // 
      this._labelVelvitoPassword.AutoSize = true;
      this._labelVelvitoPassword.Location = new System.Drawing.Point(181, 253);
      this._labelVelvitoPassword.Name = "_labelVelvitoPassword";
      this._labelVelvitoPassword.Size = new System.Drawing.Size(107, 13);
      this._labelVelvitoPassword.TabIndex = 13;
      this._labelVelvitoPassword.Text = "Velvito Password:";
      // 
      // textAdditionalNotes
      // 
      this.textAdditionalNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textAdditionalNotes.Location = new System.Drawing.Point(6, 307);
      this.textAdditionalNotes.Multiline = true;
      this.textAdditionalNotes.Name = "textAdditionalNotes";
      this.textAdditionalNotes.ReadOnly = true;
      this.textAdditionalNotes.Size = new System.Drawing.Size(585, 44);
      this.textAdditionalNotes.TabIndex = 14;
      this.textAdditionalNotes.Text = resources.GetString("textAdditionalNotes.Text");
      // 
      // VelvitoOnline
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.textAdditionalNotes);
      this.Controls.Add(this._labelVelvitoPassword);
      this.Controls.Add(this._textPassword);
      this.Controls.Add(this._textUsername);
      this.Controls.Add(this._labelVelvitoUsername);
      this.Controls.Add(this._linkToVelvito);
      this.Controls.Add(this._labelVelvitoAccount);
      this.Controls.Add(this._linkToAmConnected);
      this.Controls.Add(this._labelOnline);
      this.Controls.Add(this._linkViewStudent);
      this.Controls.Add(this.label1);
      this.Controls.Add(this._labelTips);
      this.Controls.Add(this._textDescription);
      this.Controls.Add(this._buttonSubmitGrades);
      this.Controls.Add(this._labelOnlineGrades);
      this.Name = "VelvitoOnline";
      this.Size = new System.Drawing.Size(625, 428);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

		public VelvitoOnline()
		{
			// set our "parent" static pointer
			online = this;
			InitializeComponent();
      ApplySettings();
		}

    /// <summary>
    /// Reads bg_online and fg_online from the settings on every call, so calling it again picks up
    /// changed values.
    /// </summary>
    public void ApplySettings()
    {
      this.BackColor = Properties.Settings.Default.bg_online;
      this.ForeColor = Properties.Settings.Default.fg_online;
    }

		private void SubmitGrades(object sender, System.EventArgs e)
		{
			// Are we in no class?
			if( Velvito.SELECTED_CLASS == 0 )
			{
				// no class open, so no data to send...let the user know what to do
				MessageBox.Show( this, "Please open the class you wish to update!",
					"No Open Class to Send", MessageBoxButtons.OK,
					MessageBoxIcon.Information );
				return;
			}
			// check for Internet connection
			if( VelvitoUtils.IsConnectedToInternet() == false )
			{
				// we aren't connected, prevent action and let the user know...
				MessageBox.Show( this, "You must be connected to the Internet in order to use Velvito Online.\n" +
									"Please connect to the Internet and try again.",
									"Not Connected", MessageBoxButtons.OK,
									MessageBoxIcon.Information );
				return;
			}
      // The wait dialog is shown modelessly and Refresh makes it paint, because the work below
      // runs on this UI thread. Each return after this point closes it first.
      PleaseWaitDialog dlg = new PleaseWaitDialog("Please wait...", "Creating and transmitting online grades data...");
      dlg.Show();
      dlg.Refresh();

			// make sure we have students with velvito names by checking our student
			// count against the number of velvito names
			int students = 0, names = 0;
			bool match = DADB.DoesGWNameCountMatchStudentCount(ref students, ref names);
			// plural puts " only" in the message unless no student has a name: 12 students and 9
			// names gives "but only 9 have", while 12 and 0 gives "but 0 have".
			string plural = " only";
			if( names == 0 )
				plural = string.Empty;

			// construct our message
			string message = "You have " + students + " student(s) in this class, but" + plural + " " +
								names + " have Markbook.example names!\r\n";
			message += "Any student without a Markbook.example name entered in their student profile will not have their ";
			message += "grades or attendance available for viewing online!\r\n\r\nTo continue publishing your grades to ";
			// The text is built even when the counts match, but it is shown only when match is
			// false; answering No closes the wait dialog and stops.
			message += "Markbook.example, click Yes.  To cancel, click No";

			// present our message
			if( !match && MessageBox.Show(this, message, "Student and Markbook.example name mismatch",
				MessageBoxButtons.YesNo) == DialogResult.No )
			{
				// user clicked no, back out
				dlg.Close();
				return;
			}

			// build our Dataset of points for transmission
			System.Data.DataSet ds = DADB.BuildVelvitoOnlineDataset(Velvito.SELECTED_CLASS);
            dlg.Refresh();

			// grab the username and password...first, make sure we at LEAST
			// have at least 2 characters in the username
			string username = _textUsername.Text.Trim();
			// The username is trimmed and needs at least two characters; the password is taken as
			// typed, with no length check, and may be empty.
			if( username.Length < 2 )
			{
				MessageBox.Show(this, "Please enter a valid Markbook.example username.\n\nIf you do not have a Velvito username, visit www.Markbook.example for a free account!",
						"Invalid Username" );
                dlg.Close();
				return;
			}
			string password = _textPassword.Text;

			// get the class name for our online update
			string className = DADB.GetClassFromId( Velvito.SELECTED_CLASS );

			// make our attempt to send our data
			VelvitoSynch sync = new VelvitoSynch();
			// A false result gets one generic message asking the user to check the credentials or
			// retry later.
			bool sendSuccessful = sync.SynchGradesToVelvitoCom(username, password, 
				className, ds);

            dlg.Close();
			// check our result
			if( sendSuccessful == true )
			{
				MessageBox.Show( this, "Your classroom data has been transmitted!\n\nYour updates should be visible " +
					"online at Markbook.example within a few minutes.",
					"Synch Completed" );
			}
			else // send failed
			{
				MessageBox.Show( this, "Your classroom data was not successfully sent.  Please verify your username " +
					"and password, or try again later.",
					"Synch Failed" );
			}
		}

		private void _linkToAmConnected_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string message;
			// The connection is checked afresh on each click; both branches show the same box with
			// different text.
			if( VelvitoUtils.IsConnectedToInternet() == true )
			{
				message = "You ARE connected to the Internet.";
				MessageBox.Show( this, message, "Internet Status", MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
			else
			{
				message = "You are NOT connected to the Internet.";
				MessageBox.Show( this, message, "Internet Status", MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		private void _linkViewStudent_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The dialog is shown modally and disposed afterwards, since ShowDialog does not
			// dispose the form when it closes.
			AddNewStudentDialog dlg = new AddNewStudentDialog(0);
			dlg.ShowDialog(this);
			dlg.Dispose();
		}

		private void _linkToVelvito_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the service's site through the shell's default handler for the address.
			System.Diagnostics.Process.Start("http://www.markbook.example");		
		}
	}
}
