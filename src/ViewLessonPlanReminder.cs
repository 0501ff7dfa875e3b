/*
 * Shows one scheduled lesson plan reminder in a fixed dialog. The constructor's reminder id is
 * resolved through DADB to a lesson plan, whose fields are written as plain text into the visible
 * rich text box and, with bold headings, into a second off-screen print control. Printing pages
 * through that off-screen control, using the shared checkPrint position that is reset at the start
 * of each job. Removing the reminder deletes it through DADB, closes the dialog and asks
 * VelvitoToday.today to redisplay its reminders.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Elvezo
{
    public class ViewLessonPlanReminder : Form
    {
        int _lpReminderId;
        private LessonPlanDO _lessonPlan;
        /// <summary>
        /// Character index in textLessonPlanPreview where the next printed page begins; BeginPrint
        /// sets it to 0 and each PrintPage call advances it.
        /// </summary>
        int checkPrint;
        /// <summary>
        /// Holds the copy of the plan with bold headings that the print handlers page through.
        /// </summary>
        RichTextBoxPrintCtrl textLessonPlanPreview;
        private System.Windows.Forms.RichTextBox _textLessonPlan;
        private System.Windows.Forms.Button _buttonRemoveThisReminder;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button _buttonPrintLessonPlan;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.ComponentModel.IContainer components = null;
        

        /// <summary>
        /// InitializeComponent must run first, because components and _textLessonPlan are created
        /// there and LoadLessonPlan writes into both text controls.
        /// </summary>
        public ViewLessonPlanReminder(int id)
        {
            InitializeComponent();
            _lpReminderId = id;

            checkPrint = 0;
            textLessonPlanPreview = new RichTextBoxPrintCtrl();
            // Not among the form's controls, so it is disposed with the form's components.
            components.Add(textLessonPlanPreview);

            LoadLessonPlan();
            
        }

        /// <summary>
        /// LoadLessonPlan reads the id through this property; setting it later does not reload the
        /// displayed plan.
        /// </summary>
        public int LP_REMINDER_ID
        {
            get { return _lpReminderId; }
            set { _lpReminderId = value; }
        }

        public LessonPlanDO LessonPlan
        {
            get { return _lessonPlan; }
            set { _lessonPlan = value; }
        }

        /// <summary>
        /// Resolves the reminder id to a lesson plan id, loads that plan, and looks up the subject
        /// and grade names from their ids. createRTFPlan builds the print copy first. The on-screen
        /// text uses its own labels and shows a null subject or grade as empty text, since
        /// concatenating null in C# adds nothing.
        /// </summary>
        public void LoadLessonPlan()
        {
            int lessonPlanId = DADB.GetLessonPlanFromReminderID(LP_REMINDER_ID);
            LessonPlan = DADB.GetLessonPlan(lessonPlanId);

            string subject = DADB.GetSubjectFromId(LessonPlan.SUBJECT_ID);
            string grade = DADB.GetGradeLevelFromId(LessonPlan.GRADE_LEVEL_ID);
            string title = "Lesson Title:  " + LessonPlan.LESSON_PLAN_NAME;
            string subjectLine = "\n\nLesson Subject: " + subject;
            string gradeLine = "\nGrade/Skill Level: " + grade;            
            string minutes = "\nTime Required: " + LessonPlan.MINUTES_REQUIRED + " minutes";            
            string materials = "\n\nMaterial Required: " + LessonPlan.MATERIALS_REQUIRED;            
            string details = "\n\nLesson Plan Details:\n" + LessonPlan.DETAILS;           
            string goals = "\n\nLesson Plan Goals: " + LessonPlan.GOAL;           
            string suggestions = "\n\nOther selected Lesson Plan activities: " + LessonPlan.SUGGESTIONS;

            createRTFPlan(LessonPlan.LESSON_PLAN_NAME, subject, grade, "" + LessonPlan.MINUTES_REQUIRED, 
                          LessonPlan.MATERIALS_REQUIRED, LessonPlan.DETAILS, LessonPlan.GOAL, 
                          LessonPlan.SUGGESTIONS);

            _textLessonPlan.Text = title + subjectLine + gradeLine + minutes + materials + details + goals + suggestions;
        }

        private void CloseDialog(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The reminder is deleted before the today view redisplays, so the refreshed list no
        /// longer contains it.
        /// </summary>
        private void RemoveLPReminder(object sender, EventArgs e)
        {
            DADB.RemoveLessonPlanReminder(LP_REMINDER_ID);
            Close();
            VelvitoToday.today.DisplayReminders();
        }
        /// <summary>
        /// Only an OK result prints. printDialog1's Document is printDocument1, so the printer
        /// chosen in the dialog is used. The dialog is disposed on both paths.
        /// </summary>
        private void _buttonPrintLessonPlan_Click(object sender, EventArgs e)
        {
            DialogResult result = printDialog1.ShowDialog(this);
            if ( result == DialogResult.OK )
            {
                printDocument1.Print();
                printDialog1.Dispose();
            }
            else
            {
                printDialog1.Dispose();
            }
        }

        /// <summary>
        /// Prints from the saved position to the end of the text and keeps the returned value as
        /// the next start. While that value is below TextLength another page is requested.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            checkPrint = textLessonPlanPreview.Print(checkPrint, textLessonPlanPreview.TextLength, e);

            if (checkPrint < textLessonPlanPreview.TextLength)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }

        /// <summary>
        /// Resets the position so each print job starts at the first character, even after an
        /// earlier job.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            checkPrint = 0;
        }

        /// <summary>
        /// Fills the print control with the plan text, then bolds each heading at 11 points in the
        /// control's starting font family. Offsets are worked out from the piece lengths rather
        /// than searched for, so every label string here must stay in step with what is added to
        /// styleStart.
        /// </summary>
        public void createRTFPlan(string lessonName, string subject, string grade, string minutes, string materials, 
                                  string details, string goals, string activities)
        {
            float textSize = 11; //for all rtf text
            Font fontType = textLessonPlanPreview.SelectionFont;
            FontStyle fontStyle = FontStyle.Bold;

            //put all our lesson plan pieces together into one string
            string rtfText = "Lesson Title:  " + lessonName + "\n\n";
            // "General" is substituted before the lengths are taken, so the offsets match the text
            // actually written.
            if(subject == null)
                subject = "General";
            if(grade == null)
                grade = "General";

            //lengths for each piece of lesson plan for styling rtf
            int lenTitle, lenSubject, lenGrade, lenMinutes, lenMaterials, lenDetails, lenGoals, lenActivities, styleStart, buffer;
            lenTitle = lessonName.Length;
            lenSubject = subject.Length;
            lenGrade = grade.Length;
            // The trailing space in " minutes " counts the line break that ends that line.
            lenMinutes = minutes.Length + " minutes ".Length;
            lenMaterials = materials.Length;
            lenDetails = details.Length;
            lenGoals = goals.Length;
            lenActivities = activities.Length;
            styleStart = 0;
            // Two characters after each heading label: the space after the colon and the closing
            // line break of a single-line field.
            buffer = 2;

            rtfText += "Subject: " + subject;
            rtfText += "\nGrade Level: " + grade;
            rtfText += "\nTime Required:  " + minutes + " minutes";
            rtfText += "\nMaterials Required:  " + materials;
            rtfText += "\n\nLesson Details:\n" + details;
            rtfText += "\n\nLesson Plan Goals:\n" + goals;
            rtfText += "\n\nOther Activities:\n" + activities;

            textLessonPlanPreview.Text = rtfText;
            //style the rtfText
            textLessonPlanPreview.Select(0, "Lesson Title:".Length);
            // Worked example: a title "Plants" gives 15 + 2 + 6 = 23, the index where "Subject:"
            // begins after "Lesson Title:  Plants\n\n".
            styleStart = 0 + "Lesson Title:  ".Length + buffer + lenTitle;
            textLessonPlanPreview.SelectionFont = new Font(fontType.FontFamily, textSize, fontStyle);

            //style the rest
            textLessonPlanPreview.Select(styleStart, "Subject:".Length);
            // With subject "Math": 23 + 8 + 2 + 4 = 37, which is 23 plus the length of "Subject:
            // Math\n", so the next selection lands on "Grade Level:".
            styleStart += "Subject:".Length + buffer + lenSubject;
            textLessonPlanPreview.SelectionFont = new Font(fontType.FontFamily, textSize, fontStyle);

            textLessonPlanPreview.Select(styleStart, "Grade Level:".Length);
            styleStart += "Grade Level:".Length + buffer + lenGrade;
            textLessonPlanPreview.SelectionFont = new Font(fontType.FontFamily, textSize, fontStyle);

            textLessonPlanPreview.Select(styleStart, "Time Required:".Length);
            // Here the buffer covers the two spaces after the colon, and lenMinutes already
            // includes the line break.
            styleStart += "Time Required:".Length + buffer + lenMinutes;
            textLessonPlanPreview.SelectionFont = new Font(fontType.FontFamily, textSize, fontStyle);

            textLessonPlanPreview.Select(styleStart, "Materials Required:".Length);
            // The extra 2 covers the blank line before "Lesson Details:".
            styleStart += "Materials Required:".Length + buffer + lenMaterials + 2;
            textLessonPlanPreview.SelectionFont = new Font(fontType.FontFamily, textSize, fontStyle);

            textLessonPlanPreview.Select(styleStart, "Lesson Details:".Length);
            // One line break follows this heading where the buffer counts two, and a blank line
            // (two more) precedes "Lesson Plan Goals:".
            styleStart += "Lesson Details:".Length + buffer + lenDetails + 1;
            textLessonPlanPreview.SelectionFont = new Font(fontType.FontFamily, textSize, fontStyle);

            textLessonPlanPreview.Select(styleStart, "Lesson Plan Goals:".Length);
            // As for the details: one more for the blank line before "Other Activities:".
            styleStart += "Lesson Plan Goals:".Length + buffer + lenGoals + 1;
            textLessonPlanPreview.SelectionFont = new Font(fontType.FontFamily, textSize, fontStyle);

            textLessonPlanPreview.Select(styleStart, "Other Activities:".Length);
            styleStart += "Other Activities:".Length + buffer + lenActivities;
            textLessonPlanPreview.SelectionFont = new Font(fontType.FontFamily, textSize, fontStyle);

            //deselect our styling by selecting first letter of rtf with no styling
            textLessonPlanPreview.Select(0, 0);
            
        }


        /// <summary>
        /// Disposing components also disposes the tool tip and the off-screen print control added
        /// in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls, wires the button clicks to CloseDialog, RemoveLPReminder
        /// and the print handler, and links printDialog1 to printDocument1. Making _buttonCancel
        /// the CancelButton lets Escape close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._textLessonPlan = new System.Windows.Forms.RichTextBox();
            this._buttonRemoveThisReminder = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._buttonPrintLessonPlan = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.SuspendLayout();
            // 
            // _textLessonPlan
            // 
            this._textLessonPlan.Location = new System.Drawing.Point(12, 24);
            this._textLessonPlan.Name = "_textLessonPlan";
            this._textLessonPlan.Size = new System.Drawing.Size(467, 330);
            this._textLessonPlan.TabIndex = 0;
            this._textLessonPlan.Text = "";
            this.toolTip1.SetToolTip(this._textLessonPlan, "The Lesson Plan - you may edit this section for printing purposes; changes will no" +
                    "t be saved.");
            // 
            // _buttonRemoveThisReminder
            // 
            this._buttonRemoveThisReminder.Location = new System.Drawing.Point(350, 408);
            this._buttonRemoveThisReminder.Name = "_buttonRemoveThisReminder";
            this._buttonRemoveThisReminder.Size = new System.Drawing.Size(129, 23);
            this._buttonRemoveThisReminder.TabIndex = 1;
            this._buttonRemoveThisReminder.Text = "Remove This Reminder";
            this.toolTip1.SetToolTip(this._buttonRemoveThisReminder, "Removes this Lesson Plan Reminder.  (Lesson Plan is not removed!)");
            this._buttonRemoveThisReminder.UseVisualStyleBackColor = true;
            this._buttonRemoveThisReminder.Click += new System.EventHandler(this.RemoveLPReminder);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(15, 408);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 2;
            this._buttonCancel.Text = "Cancel";
            this.toolTip1.SetToolTip(this._buttonCancel, "Closes this Lesson Plan Reminder.");
            this._buttonCancel.UseVisualStyleBackColor = true;
            this._buttonCancel.Click += new System.EventHandler(this.CloseDialog);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Scheduled Lesson Plan";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 357);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(471, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "To reschedule this Lesson Plan, \'Remove This Reminder\' and create a new Lesson Pla" +
                "n Reminder";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 377);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(469, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "To make permanent changes to this Lesson Plan, use the Lesson Plan tab to make you" +
                "r changes.";
            // 
            // _buttonPrintLessonPlan
            // 
            this._buttonPrintLessonPlan.Location = new System.Drawing.Point(215, 408);
            this._buttonPrintLessonPlan.Name = "_buttonPrintLessonPlan";
            this._buttonPrintLessonPlan.Size = new System.Drawing.Size(129, 23);
            this._buttonPrintLessonPlan.TabIndex = 6;
            this._buttonPrintLessonPlan.Text = "Print Lesson Plan";
            this.toolTip1.SetToolTip(this._buttonPrintLessonPlan, "Prints the current Lesson Plan with any changes you may have made.");
            this._buttonPrintLessonPlan.UseVisualStyleBackColor = true;
            this._buttonPrintLessonPlan.Click += new System.EventHandler(this._buttonPrintLessonPlan_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // ViewLessonPlanReminder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(502, 443);
            this.Controls.Add(this._buttonPrintLessonPlan);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonRemoveThisReminder);
            this.Controls.Add(this._textLessonPlan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewLessonPlanReminder";
            this.ShowInTaskbar = false;
            this.Text = "Viewing Scheduled Lesson Plan";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
