using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Elvezo
{
    /// <summary>
    /// Control for Lesson Plans tab on Velvito control panel.
    /// Allows users to find, view, modify, and create Lesson Plans.
    /// </summary>
    /// 
    public class VelvitoLessonPlans : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox _groupFindPlan;
        private System.Windows.Forms.Label _labelLessonSubject;
        private System.Windows.Forms.Button _buttonViewPlan;
        private System.Windows.Forms.Label _labelLessonsFound;
        private System.Windows.Forms.ListBox _listFoundLessons;
        private System.Windows.Forms.ComboBox _comboFindPlanSkillLevel;
        private System.Windows.Forms.Label _labelSkillLevel;
        private System.Windows.Forms.TextBox _textFindPlanNameOrKeyword;
        private System.Windows.Forms.Label _labelNameKeyword;
        private System.Windows.Forms.ComboBox _comboFindPlanSubject;
        private System.Windows.Forms.ToolTip _toolTipLessonPlans;
        private System.Windows.Forms.Button _buttonFindSelectedPlan;
        private System.Windows.Forms.Button _buttonAddNewLessonPlan;
        private System.Windows.Forms.Button _buttonPrintLessonPlan;
        private System.Windows.Forms.Button _buttonEditLessonPlan;
        private System.Windows.Forms.Label _labelDisplayedPlan;
        private System.Windows.Forms.RichTextBox _richTextLessonPlan;
        private System.Windows.Forms.Button _buttonScheduleReminder;

        // ArrayLists for searching
        private System.Collections.ArrayList levelsFindLP = new System.Collections.ArrayList();
        private System.Collections.ArrayList allSubjectFind = new System.Collections.ArrayList();
        private System.Collections.ArrayList lessonPlanDisplay = new System.Collections.ArrayList();
        private LessonPlanDO selectedPlan;
        private System.Windows.Forms.Button _buttonDelete;
        RichTextBoxPrintCtrl textLessonPlanPreview;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        int checkPrint = 0;

        private System.ComponentModel.IContainer components = null;

        public static VelvitoLessonPlans lessonplans;

        /// <summary>
        /// Constructor which calls InitializeComponent, populates fields, and applies settings.
        /// </summary>
        /// 
        public VelvitoLessonPlans()
        {            
            // Set static variable
            lessonplans = this;

            // Required for Windows Form Designer support
            InitializeComponent();

            // This must run after InitializeComponent, because it binds data to the controls
            // created there.
            PopulateCombos();
            ApplySettings();

            // The print preview box is created here. createRTFPlan and printing both depend on it.
            textLessonPlanPreview = new RichTextBoxPrintCtrl();
        }

        /// <summary>
        /// Populate fields at current time.
        /// </summary>

        public void PopulateCombos()
        {
            
            //
            // Populate LESSON PLAN SEARCH AREA 
            // Populate Grade Level Locate Lesson Plan Combo Box //
            levelsFindLP = DADB.GetAllGradeLevels();
            // DataSource is set before DisplayMember and ValueMember. SelectedValue later yields
            // GRADE_LEVEL_ID.
            _comboFindPlanSkillLevel.DataSource = levelsFindLP;
            _comboFindPlanSkillLevel.DisplayMember = "GRADE_LEVEL_NAME";
            _comboFindPlanSkillLevel.ValueMember = "GRADE_LEVEL_ID";

            // Populate Subject Locate Lesson Plan Combo Box //
            allSubjectFind = DADB.GetSubjectsArrayList(Velvito.SELECTED_CLASS, true);
            // Subjects are limited to Velvito.SELECTED_CLASS, so the list reflects whichever
            // class is selected when this runs.
            _comboFindPlanSubject.DataSource = allSubjectFind;
            _comboFindPlanSubject.DisplayMember = "SUBJECT_NAME";
            _comboFindPlanSubject.ValueMember = "SUBJECT_ID";
            //
            // Populate Lesson Plan List Box when lessons exist //

            lessonPlanDisplay = DADB.GetSelectedLessonPlans(0, "", 0);
            if (lessonPlanDisplay.Count > 0)
            {
                // Add lesson plan(s) to list on left side of selection page //
                this._listFoundLessons.DataSource = lessonPlanDisplay;
                this._listFoundLessons.DisplayMember = "LESSON_PLAN_NAME";
                this._listFoundLessons.ValueMember = "LESSON_PLAN_ID";
            }

        }

        /// <summary>
        /// Called after modifying lesson plan options via wizard.  
        /// Repopulates fields with new options. 
        /// </summary>
        /// 
        public void ReloadOptions()
        {

            // Lesson Planner Searching Area //

            // grade level options
            levelsFindLP  = DADB.GetAllGradeLevels();
            // The lists are fetched again so that options changed in the wizard show up.
            _comboFindPlanSkillLevel.DataSource = levelsFindLP;
            _comboFindPlanSkillLevel.DisplayMember = "GRADE_LEVEL_NAME";
            _comboFindPlanSkillLevel.ValueMember = "GRADE_LEVEL_ID";

            // load subjects combobox with all user subjects in current class
            allSubjectFind = DADB.GetSubjectsArrayList(Velvito.SELECTED_CLASS, true);
            _comboFindPlanSubject.DataSource = allSubjectFind;
            _comboFindPlanSubject.DisplayMember = "SUBJECT_NAME";
            _comboFindPlanSubject.ValueMember = "SUBJECT_ID";

            // Lesson Planner Lessons Display List //

            // get all lessons in current class, subject "All" and grade "All"
            lessonPlanDisplay = DADB.GetSelectedLessonPlans(0, "", 0);

            // Add lesson plan(s) to list on left side of selection page //
            if (lessonPlanDisplay.Count > 0)
            {
                // When no plans are found, the list keeps whatever it was bound to before.
                this._listFoundLessons.DataSource = lessonPlanDisplay;
                this._listFoundLessons.DisplayMember = "LESSON_PLAN_NAME";
                this._listFoundLessons.ValueMember = "LESSON_PLAN_ID";
            }            
        }

        /// <summary>
        /// Gathers search criteria from combo boxes and populates
        /// list box with matching search results.
        /// </summary>
        /// 
        private void FindSelectedPlans(object sender, System.EventArgs e)
        {            
            // show lesson plans for current selected search options //
            DisplaySearchedPlans();

        }

        /// <summary>
        /// Used to display search results according to criteria selected
        /// on the search tab in the lesson plans control.
        /// </summary>
        /// 
        public void DisplaySearchedPlans()
        {
            // Both combo boxes must have a selection here. SelectedValue is unboxed straight to
            // int, so an empty combo (null value) throws before any search runs.
            int newSkillLevel = (int) this._comboFindPlanSkillLevel.SelectedValue;
            int newSubjectID = (int)this._comboFindPlanSubject.SelectedValue;
            // The keyword is trimmed so that a string of spaces becomes an empty keyword.
            string keyword = this._textFindPlanNameOrKeyword.Text.Trim();

            // Display search query results in list box //
            lessonPlanDisplay = DADB.GetSelectedLessonPlans(newSubjectID, keyword, newSkillLevel);
            
            if (lessonPlanDisplay.Count > 0)
            {
                this._listFoundLessons.DataSource = lessonPlanDisplay;
                this._listFoundLessons.DisplayMember = "LESSON_PLAN_NAME";
                this._listFoundLessons.ValueMember = "LESSON_PLAN_ID";
            }
            else if (lessonPlanDisplay.Count == 0)
            {
                // Setting DataSource to null empties the list. Without it, the results of the
                // previous search would stay on screen.
                this._listFoundLessons.DataSource = null;
            }

            this._listFoundLessons.Refresh();

        }

        /// <summary>
        /// Used to display lesson plan data in read only box
        /// based on selection from list box; also allows navigation
        /// to lesson plan edit form.
        /// </summary>
        /// 
        private void DisplaySelectedLessonPlan(object sender, System.EventArgs e)
        {
            if (this._listFoundLessons.SelectedItem != null)
            {
                // The share button is shown only after a plan has been viewed.
                buttonSharePlan.Visible = true;
                // The selected plan is kept so that Edit, Schedule Reminder and Delete can act on
                // it after the list selection changes.
                selectedPlan = (LessonPlanDO)this._listFoundLessons.SelectedItem;

                string lessonSubject = DADB.GetSubjectFromId(selectedPlan.SUBJECT_ID);
                string lessonGradeLevel = DADB.GetGradeLevelFromId(selectedPlan.GRADE_LEVEL_ID);

                // Formatting lessonPlan "preview" for display //

                string displayPlanName = "Lesson Title:  " + selectedPlan.LESSON_PLAN_NAME;
                string displayLessonSubject = "\n\nLesson Subject:  " + lessonSubject;
                string displayGradeLevel = "\nGrade/Skill Level: " + lessonGradeLevel;
                string displayMinutesRequired = "\nTime Required: " + selectedPlan.MINUTES_REQUIRED + " minutes";
                string displayMaterialsRequired = "\n\nMaterial Required: " + selectedPlan.MATERIALS_REQUIRED;
                string displayPlanDetails = "\n\nLesson Plan Details:  " + selectedPlan.DETAILS;
                string displayPlanGoal = "\n\nLesson Plan Goals: " + selectedPlan.GOAL;
                string displayPlanActivities = "\n\nOther selected Lesson Plan activities: " + selectedPlan.SUGGESTIONS;

                string subjectLP = DADB.GetSubjectFromId(selectedPlan.SUBJECT_ID);
                string gradeLevelLP = DADB.GetGradeLevelFromId(selectedPlan.GRADE_LEVEL_ID);

                // This builds the formatted RTF copy in textLessonPlanPreview, which is what gets
                // printed. The visible box below receives plain text only.
                createRTFPlan(selectedPlan.LESSON_PLAN_NAME, subjectLP, gradeLevelLP, "" + selectedPlan.MINUTES_REQUIRED,
                    selectedPlan.MATERIALS_REQUIRED, selectedPlan.DETAILS,
                    selectedPlan.GOAL, selectedPlan.SUGGESTIONS);

                // Display Selected Lesson Plan Information //
                this._richTextLessonPlan.Text = displayPlanName +
                                            displayLessonSubject +
                                            displayGradeLevel +
                                            displayMinutesRequired +
                                            displayMaterialsRequired +
                                            displayPlanDetails +
                                            displayPlanGoal +
                                            displayPlanActivities;
            }
        }

        /// <summary>
        /// Loads lesson plan wizard window for creation of new lesson plan.
        /// </summary>
        /// 
        private void AddNewLessonPlan(object sender, System.EventArgs e)
        {
            // Call Lesson Plan Creation Wizard //
            LessonPlanEditWizard mnForm = new LessonPlanEditWizard();
            // The dialog is modal. The list is not refreshed here after it closes.
            mnForm.ShowDialog(this);
        }

        /// <summary>
        /// Loads lesson plan wizard window for editing current lesson plan.
        /// </summary>
        /// 

        private void EditLessonPlan(object sender, System.EventArgs e)
        {
            // Ensure user has selected a current lesson plan to edit //
            if (selectedPlan == null)
            {
                string message = "You have not selected a Lesson Plan to edit.\n\n";

                message += "Please select a plan from above and press the \"View Lesson Plan Details\" button\n";
                message += "to displaythe Lesson Plan that you wish to edit.\n\n";

                message += "Note:  You may wish to display fewer Lesson Plans in the Plan List by\n";
                message += "performing a search on subject, name, and/or skill level first.";

                MessageBox.Show(this, message, "No Lesson Plan Selected",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // create new edit wizard and populate with data from selected plan
                LessonPlanEditWizard mnForm = new LessonPlanEditWizard(selectedPlan);
                mnForm.ShowDialog(this);
            }
        }

        private void _buttonScheduleReminder_Click(object sender, System.EventArgs e)
        {
            // Ensure user has selected a current lesson plan to schedule//
            if (selectedPlan == null)
            {
                string message = "You have not selected a Lesson Plan to edit.\n\n";

                message += "Please select a plan from above and press the \"View Lesson Plan Details\" button\n";
                message += "to displaythe Lesson Plan that you wish to edit.\n\n";

                message += "Note:  You may wish to display fewer Lesson Plans in the Plan List by\n";
                message += "performing a search on subject, name, and/or skill level first.";

                MessageBox.Show(this, message, "No Lesson Plan Selected",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {

                // The scheduler receives only the plan id, not the plan object.
                LessonPlanScheduler ls = new LessonPlanScheduler(selectedPlan.LESSON_PLAN_ID);
                ls.ShowDialog(this);
            }
        }

        public void ApplySettings()
        {
            // Colors come from user settings, so ApplySettings can be called again after those
            // settings change.
            this.BackColor = Properties.Settings.Default.bg_lessons;
            this.ForeColor = Properties.Settings.Default.fg_lessons;
            this._listFoundLessons.BackColor = Properties.Settings.Default.bg_lists;
            this._textFindPlanNameOrKeyword.BackColor = Properties.Settings.Default.bg_lists;
            this._comboFindPlanSkillLevel.BackColor = Properties.Settings.Default.bg_lists;
            this._comboFindPlanSubject.BackColor = Properties.Settings.Default.bg_lists;
        }

        private void DeleteLessonPlan(object sender, System.EventArgs e)
        {
            // With an empty list or no selection there is nothing to delete, so the method returns
            // quietly.
            if (_listFoundLessons.Items.Count == 0)
            {
                return;
            }
            else if (_listFoundLessons.SelectedValue == null)
            {
                return;
            }

            // SelectedValue is LESSON_PLAN_ID because of the list's ValueMember.
            int lpId = (int)_listFoundLessons.SelectedValue;
            // Button2 makes No the default, so pressing Enter does not delete.
            DialogResult result = MessageBox.Show(this, "Are you sure you want to delete the selected Lesson Plan?\nThis cannot be undone.",
                "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes)
            {
                // yes to delete lesson plan
                DADB.DeleteLessonPlan(lpId);
                this._richTextLessonPlan.Text = string.Empty;
                // This refreshes the Today panel's reminder list after the delete.
                VelvitoToday.today.DisplayReminders();
                // The search re-runs with the current criteria so that the deleted plan leaves the
                // list.
                DisplaySearchedPlans();
            }

            // remove Lesson Plan object from memory, once it is deleted
            if (result == DialogResult.Yes && selectedPlan != null)
            {
                // The held plan is cleared only when it is the one with this id. That keeps Edit
                // and Schedule from opening a plan that was just deleted.
                if (selectedPlan.LESSON_PLAN_ID == lpId)
                {
                    selectedPlan = null;
                }
            }
            
        }

        private void _buttonPrintLessonPlan_Click(object sender, System.EventArgs e)
        {
            //Opens a print dialog.  This is the standard out the box print dialog.  When parameters are 
            //set in the print dialog box and the print button is clicked the DialogResult is stored
            //to an object.
            DialogResult printResult = printDialog1.ShowDialog(this);

            if (printResult == DialogResult.OK)
            {
                //If the print button is clicked the DialogResult will have a value of
                //printResult = DialogResult.OK if returned it will call printDocument1.Print()
                //printDocument1 is a control that was placed on the lessons designer.  printResult
                //is a print controler which handles the paging as well as an event handler which handles
                //the content which is to be printed.
                printDocument1.Print();

                //dispose of the unused resources
                printDialog1.Dispose();
                
            }
            else
            {
                //otherwise the resources will be disposed of.
                printDialog1.Dispose();

            }
            


        }


        /// <summary>
        /// This is the method that is called when the actual print event takes place.
        /// All the actual print content is loaded in this method.  Style, fonts and
        /// text displayed are all handled in this method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Print returns the character index where the page stopped. checkPrint carries that
            // index to the next PrintPage call, so each page continues where the last one ended.
            checkPrint = textLessonPlanPreview.Print(checkPrint, textLessonPlanPreview.TextLength, e);

            // Checks to make sure that the checkPrint is not greater than
            // the total length to be printed.  If checkPrint is not greater
            // more pages are added if it is greater no more pages are added.
            if (checkPrint < textLessonPlanPreview.TextLength )
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
                       
        }
        
        
        /// <summary>
        /// BeginPrint runs once per print job. Resetting checkPrint here makes a second print start
        /// again from the first character instead of the end of the last job.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            //Tells the print event to start at the top of the print document.
            checkPrint = 0;
        }


        public void createRTFPlan(string lessonName, string subject, string grade, string minutes,
                string materials, string details, string goals, string activities)
        {
            // Every heading uses this font size.
            float fontSize = 11.0f;

            System.Drawing.Font old = textLessonPlanPreview.SelectionFont;
            System.Drawing.FontStyle titles = FontStyle.Bold;

            string text = "Lesson Title:  " + lessonName + "\n\n";

            int lessonNameLength;
            int subjectLength;
            int gradeLevelLength;
            int minutesLength;
            int materialsLength;
            int detailsLength;
            int goalsLength;
            int activitiesLength;
            int padding = 0;

            int nextPad = 2;


            // A null subject or grade becomes "General" so that the Length reads below and the
            // concatenation do not fail.
            if (subject == null)
            {
                subject = "General";
            }
            if (grade == null)
            {
                grade = "General";
            }

            lessonNameLength = lessonName.Length;
            subjectLength = subject.Length;
            gradeLevelLength = grade.Length;
            // This counts the value plus the " minutes " suffix. For minutes "45" it is 2 + 9 =
            // 11.
            minutesLength = ( (minutes.Length) + (" minutes ").Length);
            materialsLength = materials.Length;
            detailsLength = details.Length;
            goalsLength = goals.Length;
            activitiesLength = activities.Length;

            
            text = text + "Subject: " + subject;
            text = text + "\nGrade Level: " + grade;
            text = text + "\nTime Required:  " + minutes + " minutes";
            text = text + "\nMaterials Required:  " + materials;
            text = text + "\n\nLesson Details:\n" + details;
            text = text + "\n\nLesson Plan Goals:\n" + goals;
            text = text + "\n\nOther Activities:\n" + activities;
            textLessonPlanPreview.Text = text;

            // Lesson Plan Title
            textLessonPlanPreview.Select(0, 13);
            // padding holds the start of the next heading. It adds the current heading width
            // with its two spaces, nextPad for the line breaks and the value length. For a
            // 5-character lesson name it becomes 15 + 2 + 5 = 22.
            padding += 15 + nextPad + lessonNameLength;
            // Each heading gets a bold copy of the preview's existing font family at 11 pt. Only
            // the selected range changes.
            textLessonPlanPreview.SelectionFont = new Font(old.FontFamily, fontSize, titles);

            // Title of Subject
            textLessonPlanPreview.Select(padding, 8);
            padding += 8 + nextPad + subjectLength;
            textLessonPlanPreview.SelectionFont = new Font(old.FontFamily, fontSize, titles);
            
            // Title of Grade Level
            textLessonPlanPreview.Select(padding, 12);
            padding += 12 + nextPad + gradeLevelLength;
            textLessonPlanPreview.SelectionFont = new Font(old.FontFamily, fontSize, titles);

            // Title of Minutes
            textLessonPlanPreview.Select(padding, 14);
            padding += 14 + nextPad + minutesLength;
            textLessonPlanPreview.SelectionFont = new Font(old.FontFamily, fontSize, titles);
            
            // Title of Materials
            textLessonPlanPreview.Select(padding, 19);
            // The extra 2 matches the "\n\n" in front of the "Lesson Details" heading in text,
            // which is one break pair more than the single-line fields use.
            padding += 19 + nextPad + materialsLength + 2;
            textLessonPlanPreview.SelectionFont = new Font(old.FontFamily, fontSize, titles);
            
            // Title of Lesson Detail
            textLessonPlanPreview.Select(padding, 15);
            // One line break follows this heading where nextPad counts two, and "\n\n" comes in
            // front of the "Lesson Plan Goals" heading: one extra in all.
            padding += 15 + nextPad + detailsLength + 1;
            textLessonPlanPreview.SelectionFont = new Font(old.FontFamily, fontSize, titles);

            // Title for Plan Goals
            textLessonPlanPreview.Select(padding, 18);
            // As for the details: one extra for the "\n\n" in front of "Other Activities".
            padding += 18 + nextPad + goalsLength + 1;
            textLessonPlanPreview.SelectionFont = new Font(old.FontFamily, fontSize, titles);

            // Title for Other Activities
            textLessonPlanPreview.Select(padding, 17);
            padding += 17 + nextPad + activitiesLength;
            textLessonPlanPreview.SelectionFont = new Font(old.FontFamily, fontSize, titles);

            //Reset the selection to the start of the document
            textLessonPlanPreview.Select(0, 0);

        }

        private void buttonSharePlan_Click(object sender, EventArgs e)
        {
            // Create the Share Lesson Plan Form
            ShareLessonPlan sp = new ShareLessonPlan(selectedPlan == null ? 0 : selectedPlan.LESSON_PLAN_ID);
            sp.ShowDialog(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this._groupFindPlan = new System.Windows.Forms.GroupBox();
            this._buttonDelete = new System.Windows.Forms.Button();
            this._buttonFindSelectedPlan = new System.Windows.Forms.Button();
            this._buttonViewPlan = new System.Windows.Forms.Button();
            this._labelLessonsFound = new System.Windows.Forms.Label();
            this._listFoundLessons = new System.Windows.Forms.ListBox();
            this._buttonAddNewLessonPlan = new System.Windows.Forms.Button();
            this._comboFindPlanSkillLevel = new System.Windows.Forms.ComboBox();
            this._labelSkillLevel = new System.Windows.Forms.Label();
            this._textFindPlanNameOrKeyword = new System.Windows.Forms.TextBox();
            this._labelNameKeyword = new System.Windows.Forms.Label();
            this._comboFindPlanSubject = new System.Windows.Forms.ComboBox();
            this._labelLessonSubject = new System.Windows.Forms.Label();
            this._toolTipLessonPlans = new System.Windows.Forms.ToolTip(this.components);
            this._buttonPrintLessonPlan = new System.Windows.Forms.Button();
            this._buttonEditLessonPlan = new System.Windows.Forms.Button();
            this._labelDisplayedPlan = new System.Windows.Forms.Label();
            this._richTextLessonPlan = new System.Windows.Forms.RichTextBox();
            this._buttonScheduleReminder = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.buttonSharePlan = new System.Windows.Forms.Button();
            this._groupFindPlan.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupFindPlan
            // 
            this._groupFindPlan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._groupFindPlan.Controls.Add(this._buttonDelete);
            this._groupFindPlan.Controls.Add(this._buttonFindSelectedPlan);
            this._groupFindPlan.Controls.Add(this._buttonViewPlan);
            this._groupFindPlan.Controls.Add(this._labelLessonsFound);
            this._groupFindPlan.Controls.Add(this._listFoundLessons);
            this._groupFindPlan.Controls.Add(this._buttonAddNewLessonPlan);
            this._groupFindPlan.Controls.Add(this._comboFindPlanSkillLevel);
            this._groupFindPlan.Controls.Add(this._labelSkillLevel);
            this._groupFindPlan.Controls.Add(this._textFindPlanNameOrKeyword);
            this._groupFindPlan.Controls.Add(this._labelNameKeyword);
            this._groupFindPlan.Controls.Add(this._comboFindPlanSubject);
            this._groupFindPlan.Controls.Add(this._labelLessonSubject);
            this._groupFindPlan.Location = new System.Drawing.Point(3, 3);
            this._groupFindPlan.Name = "_groupFindPlan";
            this._groupFindPlan.Size = new System.Drawing.Size(721, 154);
            this._groupFindPlan.TabIndex = 0;
            this._groupFindPlan.TabStop = false;
            this._groupFindPlan.Text = "Find Lesson Plan";
            // 
            // _buttonDelete
            // 
            this._buttonDelete.Location = new System.Drawing.Point(571, 103);
            this._buttonDelete.Name = "_buttonDelete";
            this._buttonDelete.Size = new System.Drawing.Size(128, 23);
            this._buttonDelete.TabIndex = 10;
            this._buttonDelete.Text = "Delete Selected Plan";
            this._buttonDelete.UseVisualStyleBackColor = true;
            this._buttonDelete.Click += new System.EventHandler(this.DeleteLessonPlan);
            // 
            // _buttonFindSelectedPlan
            // 
            this._buttonFindSelectedPlan.Location = new System.Drawing.Point(102, 103);
            this._buttonFindSelectedPlan.Name = "_buttonFindSelectedPlan";
            this._buttonFindSelectedPlan.Size = new System.Drawing.Size(139, 23);
            this._buttonFindSelectedPlan.TabIndex = 9;
            this._buttonFindSelectedPlan.Text = "Find Selected Plans";
            this._toolTipLessonPlans.SetToolTip(this._buttonFindSelectedPlan, "Searches for Lesson Plans given the above criteria.");
            this._buttonFindSelectedPlan.UseVisualStyleBackColor = true;
            this._buttonFindSelectedPlan.Click += new System.EventHandler(this.FindSelectedPlans);
            // 
            // _buttonViewPlan
            // 
            this._buttonViewPlan.Location = new System.Drawing.Point(288, 103);
            this._buttonViewPlan.Name = "_buttonViewPlan";
            this._buttonViewPlan.Size = new System.Drawing.Size(126, 23);
            this._buttonViewPlan.TabIndex = 8;
            this._buttonViewPlan.Text = "View Selected Plan";
            this._toolTipLessonPlans.SetToolTip(this._buttonViewPlan, "Displays above selected Lesson Plan and provides options to modify and schedule a" +
                    " Reminder.");
            this._buttonViewPlan.UseVisualStyleBackColor = true;
            this._buttonViewPlan.Click += new System.EventHandler(this.DisplaySelectedLessonPlan);
            // 
            // _labelLessonsFound
            // 
            this._labelLessonsFound.AutoSize = true;
            this._labelLessonsFound.Location = new System.Drawing.Point(285, 25);
            this._labelLessonsFound.Name = "_labelLessonsFound";
            this._labelLessonsFound.Size = new System.Drawing.Size(50, 13);
            this._labelLessonsFound.TabIndex = 7;
            this._labelLessonsFound.Text = "Plan List:";
            // 
            // _listFoundLessons
            // 
            this._listFoundLessons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._listFoundLessons.FormattingEnabled = true;
            this._listFoundLessons.Location = new System.Drawing.Point(288, 41);
            this._listFoundLessons.Name = "_listFoundLessons";
            this._listFoundLessons.Size = new System.Drawing.Size(411, 56);
            this._listFoundLessons.TabIndex = 6;
            this._toolTipLessonPlans.SetToolTip(this._listFoundLessons, "Displays all matching Lesson Plans for given criteria.");
            // 
            // _buttonAddNewLessonPlan
            // 
            this._buttonAddNewLessonPlan.Location = new System.Drawing.Point(420, 103);
            this._buttonAddNewLessonPlan.Name = "_buttonAddNewLessonPlan";
            this._buttonAddNewLessonPlan.Size = new System.Drawing.Size(126, 23);
            this._buttonAddNewLessonPlan.TabIndex = 2;
            this._buttonAddNewLessonPlan.Text = "Add New Plan";
            this._buttonAddNewLessonPlan.UseVisualStyleBackColor = true;
            this._buttonAddNewLessonPlan.Click += new System.EventHandler(this.AddNewLessonPlan);
            // 
            // _comboFindPlanSkillLevel
            // 
            this._comboFindPlanSkillLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboFindPlanSkillLevel.FormattingEnabled = true;
            this._comboFindPlanSkillLevel.Location = new System.Drawing.Point(102, 76);
            this._comboFindPlanSkillLevel.Name = "_comboFindPlanSkillLevel";
            this._comboFindPlanSkillLevel.Size = new System.Drawing.Size(139, 21);
            this._comboFindPlanSkillLevel.TabIndex = 5;
            this._toolTipLessonPlans.SetToolTip(this._comboFindPlanSkillLevel, "Select the Skill Level of the Lesson Plan you wish to find.");
            // 
            // _labelSkillLevel
            // 
            this._labelSkillLevel.AutoSize = true;
            this._labelSkillLevel.Location = new System.Drawing.Point(6, 84);
            this._labelSkillLevel.Name = "_labelSkillLevel";
            this._labelSkillLevel.Size = new System.Drawing.Size(55, 13);
            this._labelSkillLevel.TabIndex = 4;
            this._labelSkillLevel.Text = "Skill Level";
            // 
            // _textFindPlanNameOrKeyword
            // 
            this._textFindPlanNameOrKeyword.Location = new System.Drawing.Point(102, 54);
            this._textFindPlanNameOrKeyword.Name = "_textFindPlanNameOrKeyword";
            this._textFindPlanNameOrKeyword.Size = new System.Drawing.Size(139, 20);
            this._textFindPlanNameOrKeyword.TabIndex = 3;
            this._toolTipLessonPlans.SetToolTip(this._textFindPlanNameOrKeyword, "Enter the name or keyword of the Lesson Plan you wish to find.");
            // 
            // _labelNameKeyword
            // 
            this._labelNameKeyword.AutoSize = true;
            this._labelNameKeyword.Location = new System.Drawing.Point(6, 54);
            this._labelNameKeyword.Name = "_labelNameKeyword";
            this._labelNameKeyword.Size = new System.Drawing.Size(91, 13);
            this._labelNameKeyword.TabIndex = 2;
            this._labelNameKeyword.Text = "Name or Keyword";
            // 
            // _comboFindPlanSubject
            // 
            this._comboFindPlanSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboFindPlanSubject.FormattingEnabled = true;
            this._comboFindPlanSubject.Location = new System.Drawing.Point(102, 27);
            this._comboFindPlanSubject.Name = "_comboFindPlanSubject";
            this._comboFindPlanSubject.Size = new System.Drawing.Size(139, 21);
            this._comboFindPlanSubject.TabIndex = 1;
            this._toolTipLessonPlans.SetToolTip(this._comboFindPlanSubject, "Select the subject of the Lesson Plan you wish to find.");
            // 
            // _labelLessonSubject
            // 
            this._labelLessonSubject.AutoSize = true;
            this._labelLessonSubject.Location = new System.Drawing.Point(6, 27);
            this._labelLessonSubject.Name = "_labelLessonSubject";
            this._labelLessonSubject.Size = new System.Drawing.Size(80, 13);
            this._labelLessonSubject.TabIndex = 0;
            this._labelLessonSubject.Text = "Lesson Subject";
            // 
            // _buttonPrintLessonPlan
            // 
            this._buttonPrintLessonPlan.Location = new System.Drawing.Point(255, 163);
            this._buttonPrintLessonPlan.Name = "_buttonPrintLessonPlan";
            this._buttonPrintLessonPlan.Size = new System.Drawing.Size(128, 23);
            this._buttonPrintLessonPlan.TabIndex = 3;
            this._buttonPrintLessonPlan.Text = "Print Lesson Plan";
            this._buttonPrintLessonPlan.UseVisualStyleBackColor = true;
            this._buttonPrintLessonPlan.Click += new System.EventHandler(this._buttonPrintLessonPlan_Click);
            // 
            // _buttonEditLessonPlan
            // 
            this._buttonEditLessonPlan.Location = new System.Drawing.Point(121, 163);
            this._buttonEditLessonPlan.Name = "_buttonEditLessonPlan";
            this._buttonEditLessonPlan.Size = new System.Drawing.Size(128, 23);
            this._buttonEditLessonPlan.TabIndex = 4;
            this._buttonEditLessonPlan.Text = "Edit Lesson Plan";
            this._buttonEditLessonPlan.UseVisualStyleBackColor = true;
            this._buttonEditLessonPlan.Click += new System.EventHandler(this.EditLessonPlan);
            // 
            // _labelDisplayedPlan
            // 
            this._labelDisplayedPlan.AutoSize = true;
            this._labelDisplayedPlan.Location = new System.Drawing.Point(5, 168);
            this._labelDisplayedPlan.Name = "_labelDisplayedPlan";
            this._labelDisplayedPlan.Size = new System.Drawing.Size(110, 13);
            this._labelDisplayedPlan.TabIndex = 5;
            this._labelDisplayedPlan.Text = "Selected Lesson Plan";
            // 
            // _richTextLessonPlan
            // 
            this._richTextLessonPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._richTextLessonPlan.Location = new System.Drawing.Point(8, 189);
            this._richTextLessonPlan.Name = "_richTextLessonPlan";
            this._richTextLessonPlan.Size = new System.Drawing.Size(712, 229);
            this._richTextLessonPlan.TabIndex = 6;
            this._richTextLessonPlan.Text = "";
            // 
            // _buttonScheduleReminder
            // 
            this._buttonScheduleReminder.Location = new System.Drawing.Point(389, 163);
            this._buttonScheduleReminder.Name = "_buttonScheduleReminder";
            this._buttonScheduleReminder.Size = new System.Drawing.Size(128, 23);
            this._buttonScheduleReminder.TabIndex = 7;
            this._buttonScheduleReminder.Text = "Schedule Reminder";
            this._buttonScheduleReminder.UseVisualStyleBackColor = true;
            this._buttonScheduleReminder.Click += new System.EventHandler(this._buttonScheduleReminder_Click);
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
            // buttonSharePlan
            // 
            this.buttonSharePlan.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSharePlan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSharePlan.Location = new System.Drawing.Point(523, 163);
            this.buttonSharePlan.Name = "buttonSharePlan";
            this.buttonSharePlan.Size = new System.Drawing.Size(138, 23);
            this.buttonSharePlan.TabIndex = 8;
            this.buttonSharePlan.Text = "Share This Lesson Plan!";
            this.buttonSharePlan.UseVisualStyleBackColor = false;
            this.buttonSharePlan.Click += new System.EventHandler(this.buttonSharePlan_Click);
            // 
            // VelvitoLessonPlans
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.buttonSharePlan);
            this.Controls.Add(this._buttonScheduleReminder);
            this.Controls.Add(this._richTextLessonPlan);
            this.Controls.Add(this._labelDisplayedPlan);
            this.Controls.Add(this._buttonEditLessonPlan);
            this.Controls.Add(this._buttonPrintLessonPlan);
            this.Controls.Add(this._groupFindPlan);
            this.Name = "VelvitoLessonPlans";
            this.Size = new System.Drawing.Size(733, 452);
            this._groupFindPlan.ResumeLayout(false);
            this._groupFindPlan.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button buttonSharePlan;
    }
}
