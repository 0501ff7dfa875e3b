/*
 * Collects a new reminder's name, start date, optional class and message, checks them, stores the
 * reminder through DADB and refreshes today's reminder display. The constructor binds the class
 * list before any input. The two radio buttons toggle the class combo through
 * SpecificClassChecked. The Add button, which is also the form's accept button, runs
 * ProcessReminder, and that method stops at the first field that fails its check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elvezo
{
	public class AddNewReminderDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label _LabelReminderName;
		private System.Windows.Forms.TextBox _textReminderName;
		private System.Windows.Forms.Label _labelStartShowingOn;
		private System.Windows.Forms.DateTimePicker _dateShowReminderOn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton _radioSpecificClass;
		private System.Windows.Forms.ComboBox _comboSpecificClass;
		private System.Windows.Forms.RadioButton _radioNotSpecificClass;
		private System.Windows.Forms.Label _LabelNotSpecificClass;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox _TextReminderMessage;
		private System.Windows.Forms.Button _buttonAddReminder;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AddNewReminderDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The combo shows each class by CLASS_NAME, yields CLASS_ID as its value and
			// preselects the current class; the designer leaves it disabled because the
			// not-specific radio starts checked.
			_comboSpecificClass.DataSource = Velvito.ALL_CLASSES;
			_comboSpecificClass.DisplayMember = "CLASS_NAME";
			_comboSpecificClass.ValueMember = "CLASS_ID";
			_comboSpecificClass.SelectedValue = Velvito.SELECTED_CLASS;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container holds the tooltip, so it is released only when managed
			// resources are being disposed.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this._LabelReminderName = new System.Windows.Forms.Label();
            this._textReminderName = new System.Windows.Forms.TextBox();
            this._labelStartShowingOn = new System.Windows.Forms.Label();
            this._dateShowReminderOn = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this._radioSpecificClass = new System.Windows.Forms.RadioButton();
            this._comboSpecificClass = new System.Windows.Forms.ComboBox();
            this._radioNotSpecificClass = new System.Windows.Forms.RadioButton();
            this._LabelNotSpecificClass = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._TextReminderMessage = new System.Windows.Forms.TextBox();
            this._buttonAddReminder = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // _LabelReminderName
            // 
            this._LabelReminderName.AutoSize = true;
            this._LabelReminderName.Location = new System.Drawing.Point(12, 9);
            this._LabelReminderName.Name = "_LabelReminderName";
            this._LabelReminderName.Size = new System.Drawing.Size(135, 13);
            this._LabelReminderName.TabIndex = 0;
            this._LabelReminderName.Text = "Display Name of Reminder:";
            // 
            // _textReminderName
            // 
            this._textReminderName.Location = new System.Drawing.Point(153, 9);
            this._textReminderName.Name = "_textReminderName";
            this._textReminderName.Size = new System.Drawing.Size(186, 20);
            this._textReminderName.TabIndex = 1;
            this.toolTip1.SetToolTip(this._textReminderName, "Text to be displayed for this reminder.");
            // 
            // _labelStartShowingOn
            // 
            this._labelStartShowingOn.AutoSize = true;
            this._labelStartShowingOn.Location = new System.Drawing.Point(12, 35);
            this._labelStartShowingOn.Name = "_labelStartShowingOn";
            this._labelStartShowingOn.Size = new System.Drawing.Size(139, 13);
            this._labelStartShowingOn.TabIndex = 2;
            this._labelStartShowingOn.Text = "Start Showing Reminder on:";
            // 
            // _dateShowReminderOn
            // 
            this._dateShowReminderOn.Location = new System.Drawing.Point(153, 35);
            this._dateShowReminderOn.Name = "_dateShowReminderOn";
            this._dateShowReminderOn.Size = new System.Drawing.Size(186, 20);
            this._dateShowReminderOn.TabIndex = 3;
            this.toolTip1.SetToolTip(this._dateShowReminderOn, "Date that reminder will be displaying on until dismissed.");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "This reminder is:";
            // 
            // _radioSpecificClass
            // 
            this._radioSpecificClass.AutoSize = true;
            this._radioSpecificClass.Location = new System.Drawing.Point(15, 78);
            this._radioSpecificClass.Name = "_radioSpecificClass";
            this._radioSpecificClass.Size = new System.Drawing.Size(115, 17);
            this._radioSpecificClass.TabIndex = 5;
            this._radioSpecificClass.Text = "for a specific class:";
            this.toolTip1.SetToolTip(this._radioSpecificClass, "This reminder is for only one particular class.");
            this._radioSpecificClass.UseVisualStyleBackColor = true;
            this._radioSpecificClass.CheckedChanged += new System.EventHandler(this.SpecificClassChecked);
            // 
            // _comboSpecificClass
            // 
            this._comboSpecificClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboSpecificClass.Enabled = false;
            this._comboSpecificClass.FormattingEnabled = true;
            this._comboSpecificClass.Location = new System.Drawing.Point(153, 78);
            this._comboSpecificClass.Name = "_comboSpecificClass";
            this._comboSpecificClass.Size = new System.Drawing.Size(121, 21);
            this._comboSpecificClass.TabIndex = 6;
            this.toolTip1.SetToolTip(this._comboSpecificClass, "If reminder is for a specific class, when this class is open, the reminder will b" +
                    "e displayed.");
            // 
            // _radioNotSpecificClass
            // 
            this._radioNotSpecificClass.AutoSize = true;
            this._radioNotSpecificClass.Checked = true;
            this._radioNotSpecificClass.Location = new System.Drawing.Point(15, 101);
            this._radioNotSpecificClass.Name = "_radioNotSpecificClass";
            this._radioNotSpecificClass.Size = new System.Drawing.Size(136, 17);
            this._radioNotSpecificClass.TabIndex = 7;
            this._radioNotSpecificClass.TabStop = true;
            this._radioNotSpecificClass.Text = "not for a specific class. ";
            this.toolTip1.SetToolTip(this._radioNotSpecificClass, "Reminder will be displayed regardless of the active class.");
            this._radioNotSpecificClass.UseVisualStyleBackColor = true;
            this._radioNotSpecificClass.Click += new System.EventHandler(this.SpecificClassChecked);
            // 
            // _LabelNotSpecificClass
            // 
            this._LabelNotSpecificClass.AutoSize = true;
            this._LabelNotSpecificClass.Location = new System.Drawing.Point(141, 103);
            this._LabelNotSpecificClass.Name = "_LabelNotSpecificClass";
            this._LabelNotSpecificClass.Size = new System.Drawing.Size(229, 13);
            this._LabelNotSpecificClass.TabIndex = 8;
            this._LabelNotSpecificClass.Text = " (Will display regardless of which class is open.)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Your Reminder Message";
            // 
            // _TextReminderMessage
            // 
            this._TextReminderMessage.Location = new System.Drawing.Point(15, 158);
            this._TextReminderMessage.Multiline = true;
            this._TextReminderMessage.Name = "_TextReminderMessage";
            this._TextReminderMessage.Size = new System.Drawing.Size(355, 147);
            this._TextReminderMessage.TabIndex = 10;
            this.toolTip1.SetToolTip(this._TextReminderMessage, "The main text of the reminder.");
            // 
            // _buttonAddReminder
            // 
            this._buttonAddReminder.Location = new System.Drawing.Point(275, 311);
            this._buttonAddReminder.Name = "_buttonAddReminder";
            this._buttonAddReminder.Size = new System.Drawing.Size(95, 23);
            this._buttonAddReminder.TabIndex = 11;
            this._buttonAddReminder.Text = "Add Reminder!";
            this.toolTip1.SetToolTip(this._buttonAddReminder, "Save this reminder and close this dialog.");
            this._buttonAddReminder.UseVisualStyleBackColor = true;
            this._buttonAddReminder.Click += new System.EventHandler(this.AddNewReminder);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(194, 311);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 12;
            this._buttonCancel.Text = "Cancel";
            this.toolTip1.SetToolTip(this._buttonCancel, "Do not save reminder and close this dialog.");
            this._buttonCancel.UseVisualStyleBackColor = true;
            // 
            // AddNewReminderDialog
            // 
            this.AcceptButton = this._buttonAddReminder;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(382, 344);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonAddReminder);
            this.Controls.Add(this._TextReminderMessage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._LabelNotSpecificClass);
            this.Controls.Add(this._radioNotSpecificClass);
            this.Controls.Add(this._comboSpecificClass);
            this.Controls.Add(this._radioSpecificClass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._dateShowReminderOn);
            this.Controls.Add(this._labelStartShowingOn);
            this.Controls.Add(this._textReminderName);
            this.Controls.Add(this._LabelReminderName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewReminderDialog";
            this.ShowInTaskbar = false;
            this.Text = "Add New Reminder";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Both radio buttons route here, and only the not-specific button's state is read, so the
		/// combo ends up enabled exactly when a specific class is chosen.
		/// </summary>
		private void SpecificClassChecked( object sender, EventArgs e )
		{
			if( _radioNotSpecificClass.Checked )
			{
				_comboSpecificClass.Enabled = false;
			}
			else
			{
				_comboSpecificClass.Enabled = true;
			}
		}

		private void AddNewReminder( object sender, EventArgs e )
		{
			ProcessReminder();
		}

		private void ProcessReminder()
		{
			// Trimming first means a name made only of spaces has length 0 and is rejected.
			string name = _textReminderName.Text.Trim();
			if( !( name.Length > 0 && name.Length <= 255 ) )
			{
				MessageBox.Show( this, "Reminders must have name between 1 and 255 characters.\n\nPlease modify the reminder name and try again.", "Invalid Reminder Name", MessageBoxButtons.OK, MessageBoxIcon.Information );
				_textReminderName.Focus();
				return;
			}

			DateTime date = _dateShowReminderOn.Value;
			// A past value is refused only when it falls on an earlier calendar day, so an earlier
			// time today passes. For example, at 3 pm a value of 9 am today is accepted, while any
			// time yesterday is refused.
			if( date < DateTime.Now && 
				!( date.Day == DateTime.Now.Day &&
				date.Month == DateTime.Now.Month &&
				date.Year == DateTime.Now.Year ) )
			{
				MessageBox.Show( this, "You cannot set a reminder to occur in the past.\n\nPlease change the reminder date and try again.", "Invalid Reminder Date", MessageBoxButtons.OK, MessageBoxIcon.Information );
				_dateShowReminderOn.Focus();
				return;
			}
				
			if( !( _radioNotSpecificClass.Checked || _radioSpecificClass.Checked ) )
			{
				MessageBox.Show( this, "Please select whether this is a class specific reminder or not.\n\nIf the reminder is class specific, it will only appear when the selected class is open.\nIf it is not class specific, it will be displayed regardless of the open class.", "Select Reminder Type", MessageBoxButtons.OK, MessageBoxIcon.Information );
				return; 
			}

			// Zero is stored for a reminder shown regardless of the open class.
			int classId = 0;
			if( _radioSpecificClass.Checked )
			{
				// SelectedValue is unboxed to int, so this needs a class to be selected in the
				// combo.
				classId = (int)_comboSpecificClass.SelectedValue;
			}
				
			string message = _TextReminderMessage.Text.Trim();
			if( !( message.Length > 0 && message.Length <= 4096 ) )
			{
				MessageBox.Show( this, "Your reminder message must contain between 1 and 4096 characters.\n\nPlease modify the reminder message and try again.", "Invalid Reminder Message", MessageBoxButtons.OK, MessageBoxIcon.Information );
				_TextReminderMessage.Focus();
				return;
			}

			// Saving happens only after every check has passed, and the display is refreshed
			// before the dialog closes so the new reminder shows at once.
			DADB.AddNewReminder( 
				name,
				date,
				classId,
				message );
			
			VelvitoToday.today.DisplayReminders();

			Close();
		}

	}
}
