/*
 * Shows a fixed dialog that schedules a reminder for one lesson plan. The constructor stores the
 * plan id and fills the class list from Velvito.ALL_CLASSES, preselecting Velvito.SELECTED_CLASS.
 * Saving checks the picked date and takes a class id only when the check box is ticked. It then
 * stores the reminder through DADB, closes the dialog and has the Today view redraw its reminders.
 * Cancel closes without storing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elvezo
{
    public class LessonPlanScheduler : Form
    {
        private Label _labelLessonPlanScheduler;
        private Label _labelStartReminderOn;
        private DateTimePicker _dateTimeReminder;
        private CheckBox _checkOnlyShowForSpecificClass;
        private ComboBox _comboSpecificClasses;
        private Button _buttonSaveReminder;
        private Button _buttonCancel;
        private Label _labelNote;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._labelLessonPlanScheduler = new System.Windows.Forms.Label();
            this._labelStartReminderOn = new System.Windows.Forms.Label();
            this._dateTimeReminder = new System.Windows.Forms.DateTimePicker();
            this._checkOnlyShowForSpecificClass = new System.Windows.Forms.CheckBox();
            this._comboSpecificClasses = new System.Windows.Forms.ComboBox();
            this._buttonSaveReminder = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._labelNote = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _labelLessonPlanScheduler
            // 
            this._labelLessonPlanScheduler.AutoSize = true;
            this._labelLessonPlanScheduler.Location = new System.Drawing.Point(12, 9);
            this._labelLessonPlanScheduler.Name = "_labelLessonPlanScheduler";
            this._labelLessonPlanScheduler.Size = new System.Drawing.Size(363, 13);
            this._labelLessonPlanScheduler.TabIndex = 0;
            this._labelLessonPlanScheduler.Text = "Have Velvito remind you about this Lesson Plan when you\'re ready for it!";
            // 
            // _labelStartReminderOn
            // 
            this._labelStartReminderOn.AutoSize = true;
            this._labelStartReminderOn.Location = new System.Drawing.Point(12, 32);
            this._labelStartReminderOn.Name = "_labelStartReminderOn";
            this._labelStartReminderOn.Size = new System.Drawing.Size(185, 13);
            this._labelStartReminderOn.TabIndex = 1;
            this._labelStartReminderOn.Text = "Start reminder for this Lesson Plan on:";
            // 
            // _dateTimeReminder
            // 
            this._dateTimeReminder.Location = new System.Drawing.Point(223, 32);
            this._dateTimeReminder.Name = "_dateTimeReminder";
            this._dateTimeReminder.Size = new System.Drawing.Size(200, 20);
            this._dateTimeReminder.TabIndex = 2;
            // 
            // _checkOnlyShowForSpecificClass
            // 
            this._checkOnlyShowForSpecificClass.AutoSize = true;
            this._checkOnlyShowForSpecificClass.Location = new System.Drawing.Point(15, 58);
            this._checkOnlyShowForSpecificClass.Name = "_checkOnlyShowForSpecificClass";
            this._checkOnlyShowForSpecificClass.Size = new System.Drawing.Size(281, 17);
            this._checkOnlyShowForSpecificClass.TabIndex = 3;
            this._checkOnlyShowForSpecificClass.Text = "Only show this reminder when a specific class is open:";
            this._checkOnlyShowForSpecificClass.UseVisualStyleBackColor = true;
            this._checkOnlyShowForSpecificClass.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // _comboSpecificClasses
            // 
            this._comboSpecificClasses.FormattingEnabled = true;
            this._comboSpecificClasses.Location = new System.Drawing.Point(302, 58);
            this._comboSpecificClasses.Name = "_comboSpecificClasses";
            this._comboSpecificClasses.Size = new System.Drawing.Size(121, 21);
            this._comboSpecificClasses.TabIndex = 4;
            // 
            // _buttonSaveReminder
            // 
            this._buttonSaveReminder.Location = new System.Drawing.Point(313, 118);
            this._buttonSaveReminder.Name = "_buttonSaveReminder";
            this._buttonSaveReminder.Size = new System.Drawing.Size(110, 23);
            this._buttonSaveReminder.TabIndex = 5;
            this._buttonSaveReminder.Text = "Save Reminder";
            this._buttonSaveReminder.UseVisualStyleBackColor = true;
            this._buttonSaveReminder.Click += new System.EventHandler(this.SavePlanReminder);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(198, 118);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(107, 23);
            this._buttonCancel.TabIndex = 6;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _labelNote
            // 
            this._labelNote.AutoSize = true;
            this._labelNote.Location = new System.Drawing.Point(12, 92);
            this._labelNote.Name = "_labelNote";
            this._labelNote.Size = new System.Drawing.Size(353, 13);
            this._labelNote.TabIndex = 7;
            this._labelNote.Text = "Note:  Lesson Plan Reminders are displayed on the Velvito Today tab!";
            // 
            // LessonPlanScheduler
            // 
            this.AcceptButton = this._buttonSaveReminder;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(432, 153);
            this.Controls.Add(this._labelNote);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonSaveReminder);
            this.Controls.Add(this._comboSpecificClasses);
            this.Controls.Add(this._checkOnlyShowForSpecificClass);
            this.Controls.Add(this._dateTimeReminder);
            this.Controls.Add(this._labelStartReminderOn);
            this.Controls.Add(this._labelLessonPlanScheduler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LessonPlanScheduler";
            this.Text = "Schedule Lesson Plan Reminder";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components = null;
        private int planId;

        /// <summary>
        /// InitializeComponent has to run first, because PopulateCombos writes to the combo it
        /// creates.
        /// </summary>
        public LessonPlanScheduler(int id)
        {
            InitializeComponent();
            this.planId = id;
            PopulateCombos();
        }

        private void PopulateCombos()
        {
            // Each row's CLASS_NAME is shown and its CLASS_ID becomes SelectedValue, so setting
            // SelectedValue to the current class id preselects that class.
            _comboSpecificClasses.DataSource = Velvito.ALL_CLASSES;
            _comboSpecificClasses.DisplayMember = "CLASS_NAME";
            _comboSpecificClasses.ValueMember = "CLASS_ID";
            _comboSpecificClasses.SelectedValue = Velvito.SELECTED_CLASS;
        }

        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SavePlanReminder(object sender, EventArgs e)
        {
            SaveLessonPlanReminder();
        }

        private void SaveLessonPlanReminder()
        {
            DateTime reminderDate = this._dateTimeReminder.Value;
            // Only dates more than a day in the past are rejected. For example, with the picker at
            // today 09:00 and the time now 15:00, the date is earlier than now, but adding a day
            // gives tomorrow 09:00, which is later than now, so the date is saved.
            if (reminderDate < DateTime.Now)
            {
                if (reminderDate.AddDays(1) < DateTime.Now)
                {
                    MessageBox.Show(this, 
                        "You must schedule the reminder for a future date!\n\nPlease change your reminder date and try again.", 
                        "Invalid Reminder Date", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                }
            }
            // 0 is stored when the reminder is not limited to one class.
            int classId = 0;
            if (_checkOnlyShowForSpecificClass.Checked)
            {
                // SelectedValue holds the chosen row's CLASS_ID, unboxed here as an int.
                classId = (int)_comboSpecificClasses.SelectedValue;
            }
            DADB.AddNewLessonPlanReminder(planId, classId, reminderDate);
            MessageBox.Show(this, "Lesson Plan Reminder has been scheduled!", 
                "Reminder Scheduled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            // Runs after Close, so the Today tab redraws and includes the reminder just stored.
            VelvitoToday.today.DisplayReminders();
        }

        private void CheckChanged(object sender, EventArgs e)
        {
            if (_checkOnlyShowForSpecificClass.Checked)
            {
                _comboSpecificClasses.Enabled = true;
            }
            else
            {
                _comboSpecificClasses.Enabled = false;
            }
        }

    }
}
