using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Elvezo
{
   /// <summary>
   /// A dialog the displays the details of an existing reminder.  It also allows the user to enter changes for those details.
   /// </summary>
	public class ViewReminderDialog : Form
	{
		#region Constructor and Related Methods

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Constructs a new ViewReminderDialog for a specified reminder
      /// </summary>
      /// <param name="reminderNumber">The ID of the reminder that this dialog will display</param>
      public ViewReminderDialog(int reminderNumber)
      {
         // The ID must be stored before the reminder is loaded, because PopulateReminderFields
         // reads _id to fetch the reminder.
         _id = reminderNumber;
         //
         // Required for Windows Form Designer support
         InitializeComponent();
         //
         // Populate the details of the existing reminder
         PopulateReminderFields();
         //
         // Inititalize the ComboBox list of class options
         InitAvailableClasses();
      }

      /// <summary>
      /// Populates the reminder detail fields with those stored in the database for the current reminderID
      /// </summary>
      private void PopulateReminderFields()
      {
         // InitAvailableClasses reads _reminder, so the constructor must call this method first.
         _reminder = DADB.GetReminder(_id);
         //
         // Reminder Name
         _textReminderName.Text = _reminder.REMINDER_NAME;
         //
         // Reminder Showing Date
         _dateShowReminderOn.Value = _reminder.REMINDER_DATE;
         //
         // Reminder Message
         _TextReminderMessage.Text = _reminder.REMINDER_DETAILS;
         //
         // Reminder Class
         // A Class ID of 0 means this reminder was not for a specific class
         // In that case, we should mark the check box next to "Not for a Specific Class" instead
         // of attempting to find a class with an ID of 0
         if (_reminder.CLASS_ID == 0)
         {
            _radioNotSpecificClass.Checked = true;
         }
         else
         {
            _radioSpecificClass.Checked = true;
         }
      }
        
      /// <summary>
      /// Inialize's the drop-down list of classes that the reminder might belong to.
      /// </summary>
      public void InitAvailableClasses()
      {
         // DisplayMember and ValueMember are set before any SelectedValue is assigned below,
         // because SelectedValue is matched against the CLASS_ID member.
         _comboSpecificClass.DataSource = Velvito.ALL_CLASSES;
         _comboSpecificClass.DisplayMember = "CLASS_NAME";
         _comboSpecificClass.ValueMember = "CLASS_ID"; 
            

         
         // This repeats the radio choice made while loading, and also sets the combo box state
         // directly rather than relying on the CheckedChanged handler.
         if (_reminder.CLASS_ID != 0)
         {
            _comboSpecificClass.SelectedValue = _reminder.CLASS_ID;
            _radioSpecificClass.Checked = true;
            _comboSpecificClass.Enabled = true;
         }
         else
         {
            _radioNotSpecificClass.Checked = true;
            _comboSpecificClass.Enabled = false;
         }
      }
      #endregion


      #region Accessors

      /// <summary>
      /// The ID of the reminder that this dialog is displaying and requesting changes for.
      /// </summary>
      public int REMINDER_ID
      {
         get
         {
            return _id;
         }
         // Changing the ID does not reload the displayed fields, but later saves and dismissals
         // use the new ID.
         set
         {
            _id = value;
         }
      }

      #endregion


     #region Events and Related Methods
      
      /// <summary>
      /// Event Handler.  Enables the combo box list when the user selects that the reminder
      /// is class specific.  Otherwise, will disable the combo box list.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The e.</param>
      private void ClassOptionChanged(object sender, EventArgs e)
      {
         // Only the specific-class radio button is wired to this handler. The two buttons share a
         // container, so checking either one changes this button's state and raises the event.
         if (_radioSpecificClass.Checked)
            _comboSpecificClass.Enabled = true;
         else  
            _comboSpecificClass.Enabled = false;   

      }
      
      /// <summary>
      /// Event Handler. Notifies DADB that the user is dismissing the reminder.  In that case, the DADB
      /// code is programmed to remove the reminder.  Also closes this window down, as it is no longer needed.
      /// </summary>
      /// <param name="sender">Sender.</param>
      /// <param name="e">e</param>
      private void DismissReminder(object sender, EventArgs e)
      {
         // The reminder is removed before the main display is refreshed, so the refreshed list no
         // longer shows it.
         DADB.RemoveReminder(REMINDER_ID);
         VelvitoToday.today.DisplayReminders();
         this.Close();
      }

      /// <summary>
      /// Event Handler.  Notifies the DADB to save the reminder changes to the database.
      /// Refreshes the Reminders display on the main interface.  Also closes this window down, as it is no longer needed.
      /// </summary>
      /// <param name="sender">Sender.</param>
      /// <param name="e">e.</param>
      private void SaveReminderChanges(object sender, EventArgs e)
      {
         // When validation fails, the dialog stays open so the user can correct the highlighted
         // field.
         if (!ProcessReminderChanges())
            return;
         VelvitoToday.today.DisplayReminders();
         Close();
      }

      #endregion

      /// <summary>
      /// Checks run in order: name, date, class option, then message. The first failure shows a
      /// message, focuses that field where one applies, and returns false. The reminder is only
      /// updated after every check passes.
      /// </summary>
      private bool ProcessReminderChanges()
      {
         //
         // Reminder Name - 1 to 255 Characters - no more no less
         String Name = _textReminderName.Text.Trim();
         // Length is counted after trimming, so a name of only spaces is rejected, and "  Quiz  "
         // counts as 4 characters.
         if (!(Name.Length > 0 && Name.Length <= 255))
         {
            MessageBox.Show(this, "Reminders must have name between 1 and 255 characters.\n\nPlease modify the reminder name and try again.",
               "Invalid Reminder Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            _textReminderName.Focus();
            return false;
         }
         //
         // Reminder Date - no date in the past
         DateTime Date = _dateShowReminderOn.Value;
         if (Date < DateTime.Now && !(Date.Day == DateTime.Now.Day && Date.Month == DateTime.Now.Month && Date.Year == DateTime.Now.Year))
         {
            MessageBox.Show(this, "You cannot set a reminder to occur in the past.\n\nPlease change the reminder date and try again.",
               "Invalid Reminder Date", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            _dateShowReminderOn.Focus();
            return false;
         }
         //
         // Reminder Class - Specified Class or None
         if (!_radioNotSpecificClass.Checked && !_radioSpecificClass.Checked)
         {
            MessageBox.Show(this, "Please select whether this is a class specific reminder or not.\n\n"
               + "If the reminder is class specific, it will only appear when the selected class is open.\n"
               + "If it is not class specific, it will be displayed regardless of the open class.",
               "Select Reminder Type", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
         }
         else
         {
            // ClassId stays 0 when the reminder is not class specific, and the loading code reads
            // 0 as "no specific class".
            int ClassId = 0;
            if (_radioSpecificClass.Checked)
            {
               ClassId = (int)_comboSpecificClass.SelectedValue;
            }
            //
            // Reminder Details - 1 to 4096 Characters - no less no more
            String Details = _TextReminderMessage.Text.Trim();
            // Trimming also applies here, so a message made only of line breaks or spaces has
            // length 0 and is rejected.
            if (!(Details.Length > 0 && Details.Length <= 4096))
            {
               MessageBox.Show(this, "Your reminder message must contain between 1 and 4096 characters.\n\nPlease modify the reminder message and try again.",
                  "Invalid Reminder Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               _TextReminderMessage.Focus();
               return false;
            }
            else
            {
               DADB.UpdateReminder(REMINDER_ID, Name, Date, ClassId, Details);
            }
         }
         return true;
      }
   
   
      #region Code-generated function

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          this._buttonCancel = new System.Windows.Forms.Button();
          this._buttonDismissReminder = new System.Windows.Forms.Button();
          this._TextReminderMessage = new System.Windows.Forms.TextBox();
          this.label4 = new System.Windows.Forms.Label();
          this._LabelNotSpecificClass = new System.Windows.Forms.Label();
          this._radioNotSpecificClass = new System.Windows.Forms.RadioButton();
          this._comboSpecificClass = new System.Windows.Forms.ComboBox();
          this._radioSpecificClass = new System.Windows.Forms.RadioButton();
          this.label2 = new System.Windows.Forms.Label();
          this._dateShowReminderOn = new System.Windows.Forms.DateTimePicker();
          this._labelStartShowingOn = new System.Windows.Forms.Label();
          this._textReminderName = new System.Windows.Forms.TextBox();
          this._LabelReminderName = new System.Windows.Forms.Label();
          this._buttonUpdateReminder = new System.Windows.Forms.Button();
          this.SuspendLayout();
          // 
          // _buttonCancel
          // 
          this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this._buttonCancel.Location = new System.Drawing.Point(162, 310);
          this._buttonCancel.Name = "_buttonCancel";
          this._buttonCancel.Size = new System.Drawing.Size(101, 23);
          this._buttonCancel.TabIndex = 25;
          this._buttonCancel.Text = "Cancel";
          this._buttonCancel.UseVisualStyleBackColor = true;
          // 
          // _buttonDismissReminder
          // 
          this._buttonDismissReminder.Location = new System.Drawing.Point(269, 310);
          this._buttonDismissReminder.Name = "_buttonDismissReminder";
          this._buttonDismissReminder.Size = new System.Drawing.Size(101, 23);
          this._buttonDismissReminder.TabIndex = 24;
          this._buttonDismissReminder.Text = "Dismiss Reminder";
          this._buttonDismissReminder.UseVisualStyleBackColor = true;
          this._buttonDismissReminder.Click += new System.EventHandler(this.DismissReminder);
          // 
          // _TextReminderMessage
          // 
          this._TextReminderMessage.Location = new System.Drawing.Point(15, 158);
          this._TextReminderMessage.Multiline = true;
          this._TextReminderMessage.Name = "_TextReminderMessage";
          this._TextReminderMessage.Size = new System.Drawing.Size(355, 147);
          this._TextReminderMessage.TabIndex = 23;
          // 
          // label4
          // 
          this.label4.AutoSize = true;
          this.label4.Location = new System.Drawing.Point(12, 142);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(123, 13);
          this.label4.TabIndex = 22;
          this.label4.Text = "Your Reminder Message";
          // 
          // _LabelNotSpecificClass
          // 
          this._LabelNotSpecificClass.AutoSize = true;
          this._LabelNotSpecificClass.Location = new System.Drawing.Point(141, 103);
          this._LabelNotSpecificClass.Name = "_LabelNotSpecificClass";
          this._LabelNotSpecificClass.Size = new System.Drawing.Size(229, 13);
          this._LabelNotSpecificClass.TabIndex = 21;
          this._LabelNotSpecificClass.Text = " (Will display regardless of which class is open.)";
          // 
          // _radioNotSpecificClass
          // 
          this._radioNotSpecificClass.AutoSize = true;
          this._radioNotSpecificClass.Location = new System.Drawing.Point(15, 101);
          this._radioNotSpecificClass.Name = "_radioNotSpecificClass";
          this._radioNotSpecificClass.Size = new System.Drawing.Size(136, 17);
          this._radioNotSpecificClass.TabIndex = 20;
          this._radioNotSpecificClass.TabStop = true;
          this._radioNotSpecificClass.Text = "not for a specific class. ";
          this._radioNotSpecificClass.UseVisualStyleBackColor = true;
          // 
          // _comboSpecificClass
          // 
          this._comboSpecificClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this._comboSpecificClass.FormattingEnabled = true;
          this._comboSpecificClass.Location = new System.Drawing.Point(153, 78);
          this._comboSpecificClass.Name = "_comboSpecificClass";
          this._comboSpecificClass.Size = new System.Drawing.Size(121, 21);
          this._comboSpecificClass.TabIndex = 19;
          // 
          // _radioSpecificClass
          // 
          this._radioSpecificClass.AutoSize = true;
          this._radioSpecificClass.Location = new System.Drawing.Point(15, 78);
          this._radioSpecificClass.Name = "_radioSpecificClass";
          this._radioSpecificClass.Size = new System.Drawing.Size(115, 17);
          this._radioSpecificClass.TabIndex = 18;
          this._radioSpecificClass.TabStop = true;
          this._radioSpecificClass.Text = "for a specific class:";
          this._radioSpecificClass.UseVisualStyleBackColor = true;
          this._radioSpecificClass.CheckedChanged += new System.EventHandler(this.ClassOptionChanged);
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Location = new System.Drawing.Point(12, 62);
          this.label2.Name = "label2";
          this.label2.Size = new System.Drawing.Size(83, 13);
          this.label2.TabIndex = 17;
          this.label2.Text = "This reminder is:";
          // 
          // _dateShowReminderOn
          // 
          this._dateShowReminderOn.Location = new System.Drawing.Point(153, 35);
          this._dateShowReminderOn.Name = "_dateShowReminderOn";
          this._dateShowReminderOn.Size = new System.Drawing.Size(186, 20);
          this._dateShowReminderOn.TabIndex = 16;
          // 
          // _labelStartShowingOn
          // 
          this._labelStartShowingOn.AutoSize = true;
          this._labelStartShowingOn.Location = new System.Drawing.Point(12, 35);
          this._labelStartShowingOn.Name = "_labelStartShowingOn";
          this._labelStartShowingOn.Size = new System.Drawing.Size(139, 13);
          this._labelStartShowingOn.TabIndex = 15;
          this._labelStartShowingOn.Text = "Start Showing Reminder on:";
          // 
          // _textReminderName
          // 
          this._textReminderName.Location = new System.Drawing.Point(153, 9);
          this._textReminderName.Name = "_textReminderName";
          this._textReminderName.Size = new System.Drawing.Size(186, 20);
          this._textReminderName.TabIndex = 14;
          // 
          // _LabelReminderName
          // 
          this._LabelReminderName.AutoSize = true;
          this._LabelReminderName.Location = new System.Drawing.Point(12, 9);
          this._LabelReminderName.Name = "_LabelReminderName";
          this._LabelReminderName.Size = new System.Drawing.Size(135, 13);
          this._LabelReminderName.TabIndex = 13;
          this._LabelReminderName.Text = "Display Name of Reminder:";
          // 
          // _buttonUpdateReminder
          // 
          this._buttonUpdateReminder.Location = new System.Drawing.Point(15, 310);
          this._buttonUpdateReminder.Name = "_buttonUpdateReminder";
          this._buttonUpdateReminder.Size = new System.Drawing.Size(101, 23);
          this._buttonUpdateReminder.TabIndex = 26;
          this._buttonUpdateReminder.Text = "Save Changes";
          this._buttonUpdateReminder.UseVisualStyleBackColor = true;
          this._buttonUpdateReminder.Click += new System.EventHandler(this.SaveReminderChanges);
          // 
          // ViewReminderDialog
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(404, 345);
          this.Controls.Add(this._buttonUpdateReminder);
          this.Controls.Add(this._buttonCancel);
          this.Controls.Add(this._buttonDismissReminder);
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
          this.Name = "ViewReminderDialog";
          this.ShowInTaskbar = false;
          this.Text = "View Reminder";
          this.ResumeLayout(false);
          this.PerformLayout();

      }
      #endregion

      #region Dispose Method

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #endregion

      #region Member Variables
      
      private Button _buttonCancel;
      private Button _buttonDismissReminder;
      private TextBox _TextReminderMessage;
      private Label label4;
      private Label _LabelNotSpecificClass;
      private RadioButton _radioNotSpecificClass;
      private ComboBox _comboSpecificClass;
      private RadioButton _radioSpecificClass;
      private Label label2;
      private DateTimePicker _dateShowReminderOn;
      private Label _labelStartShowingOn;
      private TextBox _textReminderName;
      private Label _LabelReminderName;
      private Button _buttonUpdateReminder;
      private int _id;
      private ReminderDO _reminder;

      #endregion
   }
}
