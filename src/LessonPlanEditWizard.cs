/*
 * Runs a three-page dialog that creates a new lesson plan or edits an existing one. The
 * constructor chosen sets UPDATE, and the edit constructor fills the controls from a LessonPlanDO.
 * Next validates the current page, and each validator copies its page's control values into
 * private fields. When the last page is validated and the button reads "Finish", those fields are
 * saved through DADB. The searched plans list is then refreshed and the dialog closes. Previous
 * steps back without validating, so every page is validated again when Next passes over it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elvezo
{
	/// <summary>
	/// The current step is the tab index, and a button text of "Finish" marks the last step.
	/// </summary>
	public class LessonPlanEditWizard : System.Windows.Forms.Form {
		
		/// <summary>
		/// These fields stay unset until the page validators copy values into them;
		/// SaveNewLessonPlan sends them to the database.
		/// </summary>
		int _subjectId;
		int _gradeId;
		string _name;
		int _minutes;
		string _materials;
		string _details;
		string _goals;
		string _suggestions;
		/// <summary>
		/// True when the dialog was opened with an existing plan; this chooses update over add on
		/// save.
		/// </summary>
		bool UPDATE;
		/// <summary>
		/// Set only by the edit constructor, and read only when UPDATE is true.
		/// </summary>
		int ExistingPlanId;
		
		
		/// <summary>
		/// The tab strip is shrunk to a one-pixel height with fixed sizing, so pages change through
		/// the Next and Previous buttons.
		/// </summary>
		private System.Windows.Forms.TabControl _tabWizard;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox _textNewPlanName;
		private System.Windows.Forms.Label _labelLPName;
		private System.Windows.Forms.Button _buttonNextFinish;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.Label _labelNameExamples;
		private System.Windows.Forms.ComboBox _comboNewPlanSubject;
		private System.Windows.Forms.Label _labelSubject;
		private System.Windows.Forms.LinkLabel linkModifyGradeLevels;
		private System.Windows.Forms.ComboBox _comboNewPlanSkillLevel;
		private System.Windows.Forms.Label _labelGradeLevel;
		private System.Windows.Forms.LinkLabel linkModifySubjects;
		private System.Windows.Forms.Label _labelStep3;
		private System.Windows.Forms.Label _labelStep2;
		private System.Windows.Forms.Label _labelStep1;
		private System.Windows.Forms.Label _labelTheeSimpleSteps;
		private System.Windows.Forms.Label _labelWelcomeToLPWizard;
		private System.Windows.Forms.RichTextBox _richTextBoxNewPlanDetails;
		private System.Windows.Forms.Label _labelPlanDetails;
		private System.Windows.Forms.TextBox _textNewPlanMaterialsRequired;
		private System.Windows.Forms.Label _labelMaterialsRequired;
		private System.Windows.Forms.Label _labelMinutes;
		private System.Windows.Forms.TextBox _textNewPlanMinutesToComplete;
		private System.Windows.Forms.Label _labelTimeRequired;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label _labelStep3of3;
		private System.Windows.Forms.RichTextBox _richTextBoxNewPlanSuggestions;
		private System.Windows.Forms.RichTextBox _richTextBoxNewPlanObjectives;
		private System.Windows.Forms.Label _labelPlanSuggestions;
		private System.Windows.Forms.Label _labelPlanObjectives;
		private System.Windows.Forms.Button _buttonPrevious;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public LessonPlanEditWizard() {
			InitializeComponent();
			PopulateCombos();
			UPDATE = false;
		}

		/// <summary>
		/// The combos are bound before PopulateExistingPlan runs, because SelectedValue can only
		/// match items that are already bound.
		/// </summary>
		public LessonPlanEditWizard(LessonPlanDO lplan) {
			InitializeComponent();
			PopulateCombos();
			UPDATE = true;
			PopulateExistingPlan(lplan);
		}

		private void PopulateExistingPlan(LessonPlanDO plan) {
			ExistingPlanId = plan.LESSON_PLAN_ID;
			// SelectedValue selects the bound item whose id property equals the plan's id.
			_comboNewPlanSkillLevel.SelectedValue = plan.GRADE_LEVEL_ID;
			_comboNewPlanSubject.SelectedValue = plan.SUBJECT_ID;
			_textNewPlanName.Text = plan.LESSON_PLAN_NAME;
			_textNewPlanMaterialsRequired.Text = plan.MATERIALS_REQUIRED;
			// Concatenating with an empty string turns the minute count into text, e.g. 45 becomes
			// "45".
			_textNewPlanMinutesToComplete.Text = string.Empty + plan.MINUTES_REQUIRED;
			_richTextBoxNewPlanDetails.Text = plan.DETAILS;
			_richTextBoxNewPlanObjectives.Text = plan.GOAL;
			_richTextBoxNewPlanSuggestions.Text = plan.SUGGESTIONS;
			// Only when Velvito.SELECTED_CLASS is 0, the subject is also looked up by id and
			// written as the combo's selected text.
			if (Velvito.SELECTED_CLASS == 0) {

				string subject = DADB.GetSubjectFromId(plan.SUBJECT_ID);
				_comboNewPlanSubject.SelectedText = subject;
			}
		}

		/// <summary>
		/// This runs again after the options dialog closes, so that added or changed subjects and
		/// grade levels appear.
		/// </summary>
		private void PopulateCombos() {
			// Populate grade level combos
			ArrayList gradeLevels = DADB.GetAllGradeLevels();
			_comboNewPlanSkillLevel.DataSource = gradeLevels;
			_comboNewPlanSkillLevel.DisplayMember = "GRADE_LEVEL_NAME";
			_comboNewPlanSkillLevel.ValueMember = "GRADE_LEVEL_ID";

			// Populate subject combo with all subjects.
			ArrayList subjects = DADB.GetSubjectsAll();
			_comboNewPlanSubject.DisplayMember	= "SUBJECT_NAME";
			_comboNewPlanSubject.ValueMember = "SUBJECT_ID";
			// The display and value member names are set both before and after DataSource is
			// assigned.
			_comboNewPlanSubject.DataSource = subjects;
			_comboNewPlanSubject.DisplayMember  = "SUBJECT_NAME";
			_comboNewPlanSubject.ValueMember = "SUBJECT_ID";

		}
		/// <summary> 
		/// CancelDialog - Cancels the New Lesson Plan Wizard and closes dialog.
		/// </summary>
		private void CancelDialog(object sender, System.EventArgs e) {
			this.Close();	
		}
		/// <summary> 
		/// NextWizardPage - valiates each page and moves to the next page
		/// </summary>
		private void NextWizardPage(object sender, System.EventArgs e) {
			bool rst;

			int page   = _tabWizard.SelectedIndex;
			int nPages = _tabWizard.TabCount;

			// A failed check returns early, so the page neither advances nor saves.
			if (page == 0) {
				rst = Page0IsValid();
				if (!rst) return;
			} else if (page == 1) {
				rst = Page1IsValid();
				if (!rst) return;
			} else if (page == 2) {
				rst = Page2IsValid();
				if (!rst) return;
			}
			
			// Page 2 has already been validated here, and earlier Next clicks validated pages 0
			// and 1, so every saved field is set.
			if (_buttonNextFinish.Text == "Finish") {
				SaveNewLessonPlan();
				if (UPDATE) {
					MessageBox.Show(this, "Lesson Plan has been updated!", "Lesson Plan Updated", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				} else { 
					MessageBox.Show(this, "Lesson Plan has been added!", "Lesson Plan Added", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				VelvitoLessonPlans.lessonplans.DisplaySearchedPlans();
				this.Close();
				return;
			} else {
				_buttonPrevious.Visible = true;

				// If the last page is showing but the button does not read "Finish", nothing
				// moves.
				if (page+1 == nPages)  return;

				_tabWizard.SelectedIndex = page + 1;
				
				// With 3 pages, Next from page 1 selects page 2; since 2 + 1 == 3, the button
				// becomes Finish.
				if ((_tabWizard.SelectedIndex + 1) == nPages) {
					_buttonNextFinish.Text = "Finish";
				}
			} 
		}

		/// <summary>
		/// The Previous button is hidden on page 0, so page is at least 1 here.
		/// </summary>
		private void PreviousWizardPage(object sender, System.EventArgs e) {
			int page = _tabWizard.SelectedIndex;
			_buttonNextFinish.Text = "Next ->";

			_tabWizard.SelectedIndex = page - 1;

			if (page-1 == 0) _buttonPrevious.Visible = false;
			else _buttonPrevious.Visible = true;
		}

		/// <summary> 
		/// Page0IsValid - Validates the starting page.
		/// </summary>
		private bool Page0IsValid() {
			string name = _textNewPlanName.Text.Trim();
			// The name is checked after trimming, so "   " has length 0 and is rejected.
			if ((name.Length < 1) || (name.Length > 255)) {
				MessageBox.Show(this, "Lesson Plan Names must be between 1 and 255 characters.\n\nPlease modify the Lesson Plan name and try again.", "Invalid Lesson Plan Name", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				_textNewPlanName.Focus();
				return false;
			} else if ((_comboNewPlanSkillLevel.SelectedValue == null) || (_comboNewPlanSubject.SelectedValue == null)) {
				// Text typed into the grade level box that names no item selects nothing.
				MessageBox.Show(this, "Please select the subject and the grade/skill level from their lists.", "No Grade Level Selected",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				_comboNewPlanSkillLevel.Focus();
				return false;
			} else {
				_name		= name;
				// Both combos have a selected item here, whose value unboxes to int.
				_gradeId	= (int)_comboNewPlanSkillLevel.SelectedValue;
				_subjectId	= (int)_comboNewPlanSubject.SelectedValue;
				return true;
			}
		}
		/// <summary> 
		/// Page1IsValid - Validates the values entered in the second page.
		/// </summary>
		private bool Page1IsValid() {

			int minutes = 0;
			try {
				// Any parse failure, such as "abc", an empty box or a value too large for int,
				// gives 0 and writes "0" back into the box. The page still passes, because this
				// method always returns true.
				minutes = int.Parse(_textNewPlanMinutesToComplete.Text.Trim());
			} catch (Exception) {
				minutes = 0;
				_textNewPlanMinutesToComplete.Text = string.Empty+minutes;
				_textNewPlanMinutesToComplete.Focus();
			}
			_minutes = minutes;

			string materials = _textNewPlanMaterialsRequired.Text.Trim();
			// Empty materials and details are stored as a single space rather than an empty
			// string.
			if (materials.Length == 0)  materials = " ";
			_materials = materials;

			string details = _richTextBoxNewPlanDetails.Text.Trim();
			if (details.Length == 0)  details = " ";
			_details = details;
			
			return true;
		}

		/// <summary> 
		/// Page2IsValid - Validates the values entered in the third page.
		/// </summary>
		private bool Page2IsValid() {

			// Like Page1IsValid, this never rejects input; it turns blank objectives and
			// suggestions into a single space.
			string goals = _richTextBoxNewPlanObjectives.Text.Trim();
			if (goals.Length == 0)  goals = " ";
			_goals = goals;

			string suggestions = _richTextBoxNewPlanSuggestions.Text.Trim();
			if (suggestions.Length == 0)  suggestions = " ";
			_suggestions = suggestions;

			return true;
		}
		/// <summary> 
		/// SaveNewLessonPlan - Saves the new lesson plan page back into the database
		/// </summary>
		private void SaveNewLessonPlan() {
			if (UPDATE) {
				DADB.UpdateLessonPlan(ExistingPlanId, _name, _subjectId, _gradeId, _minutes, _materials, _details, _goals, _suggestions);
			} else {
				DADB.AddNewLessonPlan(_name, _subjectId, _gradeId, _minutes, _materials, _details, _goals, _suggestions);
			}
		}

		private void linkModifySubjects_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			// Both links open the same options dialog with the same argument, then rebind both
			// combos.
			VelvitoOptions grdwayopt = new VelvitoOptions(2);
			grdwayopt.ShowDialog(this);
			PopulateCombos();
		}

		private void linkModifyGradeLevels_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			VelvitoOptions grdwayopt = new VelvitoOptions(2);
			grdwayopt.ShowDialog(this);
			PopulateCombos();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Besides laying out the controls, this wires the Next, Previous and Cancel handlers. It
		/// makes Next the AcceptButton, so Enter advances the wizard, and Cancel the CancelButton,
		/// so Escape closes it.
		/// </summary>
		private void InitializeComponent() {
			this._tabWizard = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this._labelStep3 = new System.Windows.Forms.Label();
			this._labelStep2 = new System.Windows.Forms.Label();
			this._labelStep1 = new System.Windows.Forms.Label();
			this._labelTheeSimpleSteps = new System.Windows.Forms.Label();
			this._labelWelcomeToLPWizard = new System.Windows.Forms.Label();
			this.linkModifyGradeLevels = new System.Windows.Forms.LinkLabel();
			this._comboNewPlanSkillLevel = new System.Windows.Forms.ComboBox();
			this._labelGradeLevel = new System.Windows.Forms.Label();
			this.linkModifySubjects = new System.Windows.Forms.LinkLabel();
			this._comboNewPlanSubject = new System.Windows.Forms.ComboBox();
			this._labelSubject = new System.Windows.Forms.Label();
			this._labelNameExamples = new System.Windows.Forms.Label();
			this._textNewPlanName = new System.Windows.Forms.TextBox();
			this._labelLPName = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this._richTextBoxNewPlanDetails = new System.Windows.Forms.RichTextBox();
			this._labelPlanDetails = new System.Windows.Forms.Label();
			this._textNewPlanMaterialsRequired = new System.Windows.Forms.TextBox();
			this._labelMaterialsRequired = new System.Windows.Forms.Label();
			this._labelMinutes = new System.Windows.Forms.Label();
			this._textNewPlanMinutesToComplete = new System.Windows.Forms.TextBox();
			this._labelTimeRequired = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this._richTextBoxNewPlanSuggestions = new System.Windows.Forms.RichTextBox();
			this._richTextBoxNewPlanObjectives = new System.Windows.Forms.RichTextBox();
			this._labelPlanSuggestions = new System.Windows.Forms.Label();
			this._labelPlanObjectives = new System.Windows.Forms.Label();
			this._labelStep3of3 = new System.Windows.Forms.Label();
			this._buttonNextFinish = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this._buttonPrevious = new System.Windows.Forms.Button();
			this._tabWizard.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tabWizard
			// 
			this._tabWizard.Appearance = System.Windows.Forms.TabAppearance.Buttons;
			this._tabWizard.Controls.Add(this.tabPage1);
			this._tabWizard.Controls.Add(this.tabPage2);
			this._tabWizard.Controls.Add(this.tabPage3);
			this._tabWizard.ItemSize = new System.Drawing.Size(0, 1);
			this._tabWizard.Location = new System.Drawing.Point(8, 12);
			this._tabWizard.Name = "_tabWizard";
			this._tabWizard.SelectedIndex = 0;
			this._tabWizard.Size = new System.Drawing.Size(501, 250);
			this._tabWizard.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this._tabWizard.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this._labelStep3);
			this.tabPage1.Controls.Add(this._labelStep2);
			this.tabPage1.Controls.Add(this._labelStep1);
			this.tabPage1.Controls.Add(this._labelTheeSimpleSteps);
			this.tabPage1.Controls.Add(this._labelWelcomeToLPWizard);
			this.tabPage1.Controls.Add(this.linkModifyGradeLevels);
			this.tabPage1.Controls.Add(this._comboNewPlanSkillLevel);
			this.tabPage1.Controls.Add(this._labelGradeLevel);
			this.tabPage1.Controls.Add(this.linkModifySubjects);
			this.tabPage1.Controls.Add(this._comboNewPlanSubject);
			this.tabPage1.Controls.Add(this._labelSubject);
			this.tabPage1.Controls.Add(this._labelNameExamples);
			this.tabPage1.Controls.Add(this._textNewPlanName);
			this.tabPage1.Controls.Add(this._labelLPName);
			this.tabPage1.Location = new System.Drawing.Point(4, 5);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(493, 241);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// _labelStep3
			// 
			this._labelStep3.AutoSize = true;
			this._labelStep3.Location = new System.Drawing.Point(32, 64);
			this._labelStep3.Name = "_labelStep3";
			this._labelStep3.Size = new System.Drawing.Size(178, 13);
			this._labelStep3.TabIndex = 13;
			this._labelStep3.Text = "3 - Plan Objectives and Suggestions";
			// 
			// _labelStep2
			// 
			this._labelStep2.AutoSize = true;
			this._labelStep2.Location = new System.Drawing.Point(32, 51);
			this._labelStep2.Name = "_labelStep2";
			this._labelStep2.Size = new System.Drawing.Size(236, 13);
			this._labelStep2.TabIndex = 12;
			this._labelStep2.Text = "2 - Time and Material Requirements; Plan Details";
			// 
			// _labelStep1
			// 
			this._labelStep1.AutoSize = true;
			this._labelStep1.Location = new System.Drawing.Point(32, 38);
			this._labelStep1.Name = "_labelStep1";
			this._labelStep1.Size = new System.Drawing.Size(183, 13);
			this._labelStep1.TabIndex = 11;
			this._labelStep1.Text = "1 - Subject, Skill Level, Name (below)";
			// 
			// _labelTheeSimpleSteps
			// 
			this._labelTheeSimpleSteps.AutoSize = true;
			this._labelTheeSimpleSteps.Location = new System.Drawing.Point(6, 25);
			this._labelTheeSimpleSteps.Name = "_labelTheeSimpleSteps";
			this._labelTheeSimpleSteps.Size = new System.Drawing.Size(383, 13);
			this._labelTheeSimpleSteps.TabIndex = 10;
			this._labelTheeSimpleSteps.Text = "This wizard consists of three simple steps to fill out to create a new Lesson Pla" +
				"n:";
			// 
			// _labelWelcomeToLPWizard
			// 
			this._labelWelcomeToLPWizard.AutoSize = true;
			this._labelWelcomeToLPWizard.Location = new System.Drawing.Point(6, 3);
			this._labelWelcomeToLPWizard.Name = "_labelWelcomeToLPWizard";
			this._labelWelcomeToLPWizard.Size = new System.Drawing.Size(182, 13);
			this._labelWelcomeToLPWizard.TabIndex = 9;
			this._labelWelcomeToLPWizard.Text = "Welcome to the Lesson Plan Wizard!";
			// 
			// linkModifyGradeLevels
			// 
			this.linkModifyGradeLevels.AutoSize = true;
			this.linkModifyGradeLevels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkModifyGradeLevels.Location = new System.Drawing.Point(190, 215);
			this.linkModifyGradeLevels.Name = "linkModifyGradeLevels";
			this.linkModifyGradeLevels.Size = new System.Drawing.Size(138, 13);
			this.linkModifyGradeLevels.TabIndex = 8;
			this.linkModifyGradeLevels.TabStop = true;
			this.linkModifyGradeLevels.Text = "Add or Modify Grade Levels";
			this.linkModifyGradeLevels.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkModifyGradeLevels_LinkClicked);
			// 
			// _comboNewPlanSkillLevel
			// 
			this._comboNewPlanSkillLevel.FormattingEnabled = true;
			this._comboNewPlanSkillLevel.Location = new System.Drawing.Point(193, 191);
			this._comboNewPlanSkillLevel.Name = "_comboNewPlanSkillLevel";
			this._comboNewPlanSkillLevel.Size = new System.Drawing.Size(146, 21);
			this._comboNewPlanSkillLevel.TabIndex = 7;
			// 
			// _labelGradeLevel
			// 
			this._labelGradeLevel.AutoSize = true;
			this._labelGradeLevel.Location = new System.Drawing.Point(6, 191);
			this._labelGradeLevel.Name = "_labelGradeLevel";
			this._labelGradeLevel.Size = new System.Drawing.Size(143, 13);
			this._labelGradeLevel.TabIndex = 6;
			this._labelGradeLevel.Text = "Select the Grade/Skill Level:";
			// 
			// linkModifySubjects
			// 
			this.linkModifySubjects.AutoSize = true;
			this.linkModifySubjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkModifySubjects.Location = new System.Drawing.Point(190, 124);
			this.linkModifySubjects.Name = "linkModifySubjects";
			this.linkModifySubjects.Size = new System.Drawing.Size(116, 13);
			this.linkModifySubjects.TabIndex = 5;
			this.linkModifySubjects.TabStop = true;
			this.linkModifySubjects.Text = "Add or Modify Subjects";
			this.linkModifySubjects.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkModifySubjects_LinkClicked);
			// 
			// _comboNewPlanSubject
			// 
			this._comboNewPlanSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboNewPlanSubject.FormattingEnabled = true;
			this._comboNewPlanSubject.Location = new System.Drawing.Point(193, 100);
			this._comboNewPlanSubject.Name = "_comboNewPlanSubject";
			this._comboNewPlanSubject.Size = new System.Drawing.Size(146, 21);
			this._comboNewPlanSubject.TabIndex = 4;
			// 
			// _labelSubject
			// 
			this._labelSubject.AutoSize = true;
			this._labelSubject.Location = new System.Drawing.Point(3, 100);
			this._labelSubject.Name = "_labelSubject";
			this._labelSubject.Size = new System.Drawing.Size(188, 13);
			this._labelSubject.TabIndex = 3;
			this._labelSubject.Text = "Select the Subject of the Lesson Plan:";
			// 
			// _labelNameExamples
			// 
			this._labelNameExamples.AutoSize = true;
			this._labelNameExamples.Location = new System.Drawing.Point(190, 169);
			this._labelNameExamples.Name = "_labelNameExamples";
			this._labelNameExamples.Size = new System.Drawing.Size(245, 13);
			this._labelNameExamples.TabIndex = 2;
			this._labelNameExamples.Text = "Examples:  Basic Polynomials, Advanced Grammar";
			// 
			// _textNewPlanName
			// 
			this._textNewPlanName.Location = new System.Drawing.Point(193, 146);
			this._textNewPlanName.Name = "_textNewPlanName";
			this._textNewPlanName.Size = new System.Drawing.Size(242, 20);
			this._textNewPlanName.TabIndex = 1;
			// 
			// _labelLPName
			// 
			this._labelLPName.AutoSize = true;
			this._labelLPName.Location = new System.Drawing.Point(6, 146);
			this._labelLPName.Name = "_labelLPName";
			this._labelLPName.Size = new System.Drawing.Size(173, 13);
			this._labelLPName.TabIndex = 0;
			this._labelLPName.Text = "Enter the name of your lesson plan:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this._richTextBoxNewPlanDetails);
			this.tabPage2.Controls.Add(this._labelPlanDetails);
			this.tabPage2.Controls.Add(this._textNewPlanMaterialsRequired);
			this.tabPage2.Controls.Add(this._labelMaterialsRequired);
			this.tabPage2.Controls.Add(this._labelMinutes);
			this.tabPage2.Controls.Add(this._textNewPlanMinutesToComplete);
			this.tabPage2.Controls.Add(this._labelTimeRequired);
			this.tabPage2.Controls.Add(this.label10);
			this.tabPage2.Location = new System.Drawing.Point(4, 5);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(493, 241);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// _richTextBoxNewPlanDetails
			// 
			this._richTextBoxNewPlanDetails.Location = new System.Drawing.Point(10, 111);
			this._richTextBoxNewPlanDetails.Name = "_richTextBoxNewPlanDetails";
			this._richTextBoxNewPlanDetails.Size = new System.Drawing.Size(478, 125);
			this._richTextBoxNewPlanDetails.TabIndex = 7;
			this._richTextBoxNewPlanDetails.Text = "";
			// 
			// _labelPlanDetails
			// 
			this._labelPlanDetails.AutoSize = true;
			this._labelPlanDetails.Location = new System.Drawing.Point(6, 95);
			this._labelPlanDetails.Name = "_labelPlanDetails";
			this._labelPlanDetails.Size = new System.Drawing.Size(66, 13);
			this._labelPlanDetails.TabIndex = 6;
			this._labelPlanDetails.Text = "Plan Details:";
			// 
			// _textNewPlanMaterialsRequired
			// 
			this._textNewPlanMaterialsRequired.Location = new System.Drawing.Point(9, 72);
			this._textNewPlanMaterialsRequired.Name = "_textNewPlanMaterialsRequired";
			this._textNewPlanMaterialsRequired.Size = new System.Drawing.Size(288, 20);
			this._textNewPlanMaterialsRequired.TabIndex = 5;
			// 
			// _labelMaterialsRequired
			// 
			this._labelMaterialsRequired.AutoSize = true;
			this._labelMaterialsRequired.Location = new System.Drawing.Point(6, 56);
			this._labelMaterialsRequired.Name = "_labelMaterialsRequired";
			this._labelMaterialsRequired.Size = new System.Drawing.Size(98, 13);
			this._labelMaterialsRequired.TabIndex = 4;
			this._labelMaterialsRequired.Text = "Materials Required:";
			// 
			// _labelMinutes
			// 
			this._labelMinutes.AutoSize = true;
			this._labelMinutes.Location = new System.Drawing.Point(175, 40);
			this._labelMinutes.Name = "_labelMinutes";
			this._labelMinutes.Size = new System.Drawing.Size(46, 13);
			this._labelMinutes.TabIndex = 3;
			this._labelMinutes.Text = "minutes.";
			// 
			// _textNewPlanMinutesToComplete
			// 
			this._textNewPlanMinutesToComplete.Location = new System.Drawing.Point(105, 33);
			this._textNewPlanMinutesToComplete.Name = "_textNewPlanMinutesToComplete";
			this._textNewPlanMinutesToComplete.Size = new System.Drawing.Size(64, 20);
			this._textNewPlanMinutesToComplete.TabIndex = 2;
			// 
			// _labelTimeRequired
			// 
			this._labelTimeRequired.AutoSize = true;
			this._labelTimeRequired.Location = new System.Drawing.Point(6, 33);
			this._labelTimeRequired.Name = "_labelTimeRequired";
			this._labelTimeRequired.Size = new System.Drawing.Size(79, 13);
			this._labelTimeRequired.TabIndex = 1;
			this._labelTimeRequired.Text = "Time Required:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 3);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(59, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Step 2 of 3";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this._richTextBoxNewPlanSuggestions);
			this.tabPage3.Controls.Add(this._richTextBoxNewPlanObjectives);
			this.tabPage3.Controls.Add(this._labelPlanSuggestions);
			this.tabPage3.Controls.Add(this._labelPlanObjectives);
			this.tabPage3.Controls.Add(this._labelStep3of3);
			this.tabPage3.Location = new System.Drawing.Point(4, 5);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(493, 241);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// _richTextBoxNewPlanSuggestions
			// 
			this._richTextBoxNewPlanSuggestions.Location = new System.Drawing.Point(9, 149);
			this._richTextBoxNewPlanSuggestions.Name = "_richTextBoxNewPlanSuggestions";
			this._richTextBoxNewPlanSuggestions.Size = new System.Drawing.Size(478, 87);
			this._richTextBoxNewPlanSuggestions.TabIndex = 4;
			this._richTextBoxNewPlanSuggestions.Text = "";
			// 
			// _richTextBoxNewPlanObjectives
			// 
			this._richTextBoxNewPlanObjectives.Location = new System.Drawing.Point(9, 50);
			this._richTextBoxNewPlanObjectives.Name = "_richTextBoxNewPlanObjectives";
			this._richTextBoxNewPlanObjectives.Size = new System.Drawing.Size(478, 80);
			this._richTextBoxNewPlanObjectives.TabIndex = 3;
			this._richTextBoxNewPlanObjectives.Text = "";
			// 
			// _labelPlanSuggestions
			// 
			this._labelPlanSuggestions.AutoSize = true;
			this._labelPlanSuggestions.Location = new System.Drawing.Point(6, 133);
			this._labelPlanSuggestions.Name = "_labelPlanSuggestions";
			this._labelPlanSuggestions.Size = new System.Drawing.Size(279, 13);
			this._labelPlanSuggestions.TabIndex = 2;
			this._labelPlanSuggestions.Text = "Plan Suggestions: (Suggestions for testing, activities, etc.)";
			// 
			// _labelPlanObjectives
			// 
			this._labelPlanObjectives.AutoSize = true;
			this._labelPlanObjectives.Location = new System.Drawing.Point(6, 35);
			this._labelPlanObjectives.Name = "_labelPlanObjectives";
			this._labelPlanObjectives.Size = new System.Drawing.Size(233, 13);
			this._labelPlanObjectives.TabIndex = 1;
			this._labelPlanObjectives.Text = "Plan Objectives: (Skill students should acquire.) ";
			// 
			// _labelStep3of3
			// 
			this._labelStep3of3.AutoSize = true;
			this._labelStep3of3.Location = new System.Drawing.Point(6, 3);
			this._labelStep3of3.Name = "_labelStep3of3";
			this._labelStep3of3.Size = new System.Drawing.Size(59, 13);
			this._labelStep3of3.TabIndex = 0;
			this._labelStep3of3.Text = "Step 3 of 3";
			// 
			// _buttonNextFinish
			// 
			this._buttonNextFinish.Location = new System.Drawing.Point(430, 264);
			this._buttonNextFinish.Name = "_buttonNextFinish";
			this._buttonNextFinish.Size = new System.Drawing.Size(75, 23);
			this._buttonNextFinish.TabIndex = 1;
			this._buttonNextFinish.Text = "Next ->";
			this._buttonNextFinish.UseVisualStyleBackColor = true;
			this._buttonNextFinish.Click += new System.EventHandler(this.NextWizardPage);
			// 
			// _buttonCancel
			// 
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Location = new System.Drawing.Point(265, 264);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(75, 23);
			this._buttonCancel.TabIndex = 3;
			this._buttonCancel.Text = "Cancel";
			this._buttonCancel.UseVisualStyleBackColor = true;
			this._buttonCancel.Click += new System.EventHandler(this.CancelDialog);
			// 
			// _buttonPrevious
			// 
			this._buttonPrevious.Location = new System.Drawing.Point(346, 264);
			this._buttonPrevious.Name = "_buttonPrevious";
			this._buttonPrevious.Size = new System.Drawing.Size(75, 23);
			this._buttonPrevious.TabIndex = 4;
			this._buttonPrevious.Text = "<- Previous";
			this._buttonPrevious.UseVisualStyleBackColor = true;
			this._buttonPrevious.Visible = false;
			this._buttonPrevious.Click += new System.EventHandler(this.PreviousWizardPage);
			// 
			// LessonPlanEditWizard
			// 
			this.AcceptButton = this._buttonNextFinish;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.ClientSize = new System.Drawing.Size(519, 296);
			this.Controls.Add(this._buttonPrevious);
			this.Controls.Add(this._buttonCancel);
			this.Controls.Add(this._buttonNextFinish);
			this.Controls.Add(this._tabWizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LessonPlanEditWizard";
			this.ShowInTaskbar = false;
			this.Text = "Lesson Plan Wizard";
			this._tabWizard.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
