/*
 * Runs a six-tab options dialog whose pages each read their data when the form loads and write it
 * back the moment a button is clicked. Colour pages map the selected list row to a settings name
 * through a parallel array, save the colour and push it to every tab of the main window. Class
 * pages work on Velvito.SELECTED_CLASS through DADB, then ask Velvito.mainApp to reload what shows
 * the changed data. Backups are files in the program's folder named by tick count. Restoring
 * closes the class, copies the chosen file over the data file, then refills every page from it.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Elvezo
{
	/// <summary>
	/// Options in six pages: tab colours, grading of the open class, subjects and grade levels,
	/// weighted grade categories of the open class, list and grid colours, and backups. Each
	/// page saves as soon as one of its buttons is clicked.
	/// </summary>
	public class VelvitoOptions : System.Windows.Forms.Form
	{
		#region constant fields
		// Six characters: PerformDatafileBackup cuts six characters off a backup's name to read its tick count.
		public static string BACKUP_EXTENSION = ".gwbak";
		// Settings names in the order of the colour lists' items.
		private static readonly string[] TAB_COLOURS = { "bg_today", "fg_today", "bg_gradebook", "fg_gradebook",
			"bg_attendance", "fg_attendance", "bg_lessons", "fg_lessons", "bg_reports", "fg_reports", "bg_online", "fg_online" };
		/// <summary>
		/// Same order as the three items of _listListColours, as TAB_COLOURS matches the twelve
		/// items of _listTabColours; a new list item needs its settings name at the same position.
		/// </summary>
		private static readonly string[] LIST_COLOURS = { "bg_lists", "bg_grid", "bg_gridalt" };
		#endregion

		#region Control members
		private System.Windows.Forms.TabControl _tabOptions;
		private System.Windows.Forms.TabPage _tabPageTabColours;
		private System.Windows.Forms.TabPage _tabPageGrading;
		private System.Windows.Forms.TabPage _tabPageSubjects;
		private System.Windows.Forms.TabPage _tabPageWeights;
		private System.Windows.Forms.TabPage _tabPageListColours;
		private System.Windows.Forms.TabPage _tabPageBackup;
		private System.Windows.Forms.Button _buttonClose;
		private System.Windows.Forms.ColorDialog _colorDialog;
		private System.Windows.Forms.Label _labelTabColours;
		private System.Windows.Forms.ListBox _listTabColours;
		private System.Windows.Forms.Button _buttonTabColour;
		private System.Windows.Forms.Label _labelGrading;
		private System.Windows.Forms.Label _labelRounding;
		private System.Windows.Forms.NumericUpDown _numericRounding;
		private System.Windows.Forms.Label _labelGradeMode;
		private System.Windows.Forms.ComboBox _comboGradeMode;
		private System.Windows.Forms.Button _buttonSaveGrading;
		private System.Windows.Forms.GroupBox _groupSubjects;
		private System.Windows.Forms.ListBox _listSubjects;
		private System.Windows.Forms.TextBox _textSubject;
		private System.Windows.Forms.Button _buttonAddSubject;
		private System.Windows.Forms.Button _buttonRenameSubject;
		private System.Windows.Forms.GroupBox _groupGradeLevels;
		private System.Windows.Forms.ListBox _listGradeLevels;
		private System.Windows.Forms.TextBox _textGradeLevel;
		private System.Windows.Forms.Button _buttonAddGradeLevel;
		private System.Windows.Forms.Button _buttonRenameGradeLevel;
		private System.Windows.Forms.ListBox _listWeights;
		private System.Windows.Forms.Label _labelWeightName;
		private System.Windows.Forms.TextBox _textWeightName;
		private System.Windows.Forms.Label _labelWeightPercent;
		private System.Windows.Forms.NumericUpDown _numericWeightPercent;
		private System.Windows.Forms.Button _buttonAddWeight;
		private System.Windows.Forms.Button _buttonChangeWeight;
		private System.Windows.Forms.Button _buttonRemoveWeight;
		private System.Windows.Forms.Label _labelListColours;
		private System.Windows.Forms.ListBox _listListColours;
		private System.Windows.Forms.Button _buttonListColour;
		private System.Windows.Forms.Label _labelBackups;
		private System.Windows.Forms.ListBox _listBackups;
		private System.Windows.Forms.Button _buttonBackupNow;
		private System.Windows.Forms.Button _buttonRestore;
		#endregion

		#region Constructors
		/// <summary>
		/// Opens on tab 0, Tab Colours.
		/// </summary>
		public VelvitoOptions() : this(0)
		{
		}

		/// <summary>
		/// page is the index of the tab to open on: 2 is Subjects and Grade Levels, 5 is Backup.
		/// </summary>
		public VelvitoOptions(int page)
		{
			InitializeComponent();
			_tabOptions.SelectedIndex = page;
		}
		#endregion

		#region Designer
		private void InitializeComponent()
		{
			this._tabOptions = new System.Windows.Forms.TabControl();
			this._tabPageTabColours = new System.Windows.Forms.TabPage();
			this._tabPageGrading = new System.Windows.Forms.TabPage();
			this._tabPageSubjects = new System.Windows.Forms.TabPage();
			this._tabPageWeights = new System.Windows.Forms.TabPage();
			this._tabPageListColours = new System.Windows.Forms.TabPage();
			this._tabPageBackup = new System.Windows.Forms.TabPage();
			this._buttonClose = new System.Windows.Forms.Button();
			this._colorDialog = new System.Windows.Forms.ColorDialog();
			this._labelTabColours = new System.Windows.Forms.Label();
			this._listTabColours = new System.Windows.Forms.ListBox();
			this._buttonTabColour = new System.Windows.Forms.Button();
			this._labelGrading = new System.Windows.Forms.Label();
			this._labelRounding = new System.Windows.Forms.Label();
			this._numericRounding = new System.Windows.Forms.NumericUpDown();
			this._labelGradeMode = new System.Windows.Forms.Label();
			this._comboGradeMode = new System.Windows.Forms.ComboBox();
			this._buttonSaveGrading = new System.Windows.Forms.Button();
			this._groupSubjects = new System.Windows.Forms.GroupBox();
			this._listSubjects = new System.Windows.Forms.ListBox();
			this._textSubject = new System.Windows.Forms.TextBox();
			this._buttonAddSubject = new System.Windows.Forms.Button();
			this._buttonRenameSubject = new System.Windows.Forms.Button();
			this._groupGradeLevels = new System.Windows.Forms.GroupBox();
			this._listGradeLevels = new System.Windows.Forms.ListBox();
			this._textGradeLevel = new System.Windows.Forms.TextBox();
			this._buttonAddGradeLevel = new System.Windows.Forms.Button();
			this._buttonRenameGradeLevel = new System.Windows.Forms.Button();
			this._listWeights = new System.Windows.Forms.ListBox();
			this._labelWeightName = new System.Windows.Forms.Label();
			this._textWeightName = new System.Windows.Forms.TextBox();
			this._labelWeightPercent = new System.Windows.Forms.Label();
			this._numericWeightPercent = new System.Windows.Forms.NumericUpDown();
			this._buttonAddWeight = new System.Windows.Forms.Button();
			this._buttonChangeWeight = new System.Windows.Forms.Button();
			this._buttonRemoveWeight = new System.Windows.Forms.Button();
			this._labelListColours = new System.Windows.Forms.Label();
			this._listListColours = new System.Windows.Forms.ListBox();
			this._buttonListColour = new System.Windows.Forms.Button();
			this._labelBackups = new System.Windows.Forms.Label();
			this._listBackups = new System.Windows.Forms.ListBox();
			this._buttonBackupNow = new System.Windows.Forms.Button();
			this._buttonRestore = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._numericRounding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numericWeightPercent)).BeginInit();
			this._tabOptions.SuspendLayout();
			this._tabPageTabColours.SuspendLayout();
			this._tabPageGrading.SuspendLayout();
			this._tabPageSubjects.SuspendLayout();
			this._groupSubjects.SuspendLayout();
			this._groupGradeLevels.SuspendLayout();
			this._tabPageWeights.SuspendLayout();
			this._tabPageListColours.SuspendLayout();
			this._tabPageBackup.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tabOptions
			// 
			this._tabOptions.Controls.Add(this._tabPageTabColours);
			this._tabOptions.Controls.Add(this._tabPageGrading);
			this._tabOptions.Controls.Add(this._tabPageSubjects);
			this._tabOptions.Controls.Add(this._tabPageWeights);
			this._tabOptions.Controls.Add(this._tabPageListColours);
			this._tabOptions.Controls.Add(this._tabPageBackup);
			this._tabOptions.Location = new System.Drawing.Point(8, 8);
			this._tabOptions.Name = "_tabOptions";
			this._tabOptions.SelectedIndex = 0;
			this._tabOptions.Size = new System.Drawing.Size(580, 290);
			this._tabOptions.TabIndex = 0;
			// 
			// _tabPageTabColours
			// 
			this._tabPageTabColours.Controls.Add(this._labelTabColours);
			this._tabPageTabColours.Controls.Add(this._listTabColours);
			this._tabPageTabColours.Controls.Add(this._buttonTabColour);
			this._tabPageTabColours.Location = new System.Drawing.Point(4, 22);
			this._tabPageTabColours.Name = "_tabPageTabColours";
			this._tabPageTabColours.Size = new System.Drawing.Size(572, 264);
			this._tabPageTabColours.TabIndex = 0;
			this._tabPageTabColours.Text = "Tab Colours";
			this._tabPageTabColours.UseVisualStyleBackColor = true;
			// 
			// _labelTabColours
			// 
			this._labelTabColours.AutoSize = true;
			this._labelTabColours.Location = new System.Drawing.Point(8, 8);
			this._labelTabColours.Name = "_labelTabColours";
			this._labelTabColours.Size = new System.Drawing.Size(300, 13);
			this._labelTabColours.TabIndex = 0;
			this._labelTabColours.Text = "Select a colour of the tabs, then click Change Colour.";
			// 
			// _listTabColours
			// 
			this._listTabColours.FormattingEnabled = true;
			this._listTabColours.Items.AddRange(new object[] {
				"Today background", "Today text", "Gradebook background", "Gradebook text",
				"Attendance background", "Attendance text", "Lesson Plans background", "Lesson Plans text",
				"Reports background", "Reports text", "Online background", "Online text"});
			this._listTabColours.Location = new System.Drawing.Point(8, 28);
			this._listTabColours.Name = "_listTabColours";
			this._listTabColours.Size = new System.Drawing.Size(250, 173);
			this._listTabColours.TabIndex = 1;
			// 
			// _buttonTabColour
			// 
			this._buttonTabColour.Location = new System.Drawing.Point(268, 28);
			this._buttonTabColour.Name = "_buttonTabColour";
			this._buttonTabColour.Size = new System.Drawing.Size(120, 23);
			this._buttonTabColour.TabIndex = 2;
			this._buttonTabColour.Text = "Change Colour...";
			this._buttonTabColour.UseVisualStyleBackColor = true;
			this._buttonTabColour.Click += new System.EventHandler(this.TabColourClicked);
			// 
			// _tabPageGrading
			// 
			this._tabPageGrading.Controls.Add(this._labelGrading);
			this._tabPageGrading.Controls.Add(this._labelRounding);
			this._tabPageGrading.Controls.Add(this._numericRounding);
			this._tabPageGrading.Controls.Add(this._labelGradeMode);
			this._tabPageGrading.Controls.Add(this._comboGradeMode);
			this._tabPageGrading.Controls.Add(this._buttonSaveGrading);
			this._tabPageGrading.Location = new System.Drawing.Point(4, 22);
			this._tabPageGrading.Name = "_tabPageGrading";
			this._tabPageGrading.Size = new System.Drawing.Size(572, 264);
			this._tabPageGrading.TabIndex = 1;
			this._tabPageGrading.Text = "Grading";
			this._tabPageGrading.UseVisualStyleBackColor = true;
			// 
			// _labelGrading
			// 
			this._labelGrading.AutoSize = true;
			this._labelGrading.Location = new System.Drawing.Point(8, 8);
			this._labelGrading.Name = "_labelGrading";
			this._labelGrading.Size = new System.Drawing.Size(250, 13);
			this._labelGrading.TabIndex = 0;
			this._labelGrading.Text = "How the open class shows its grades:";
			// 
			// _labelRounding
			// 
			this._labelRounding.AutoSize = true;
			this._labelRounding.Location = new System.Drawing.Point(8, 38);
			this._labelRounding.Name = "_labelRounding";
			this._labelRounding.Size = new System.Drawing.Size(90, 13);
			this._labelRounding.TabIndex = 1;
			this._labelRounding.Text = "Decimal places:";
			// 
			// _numericRounding
			// 
			this._numericRounding.Location = new System.Drawing.Point(120, 36);
			this._numericRounding.Maximum = new decimal(new int[] {15, 0, 0, 0});
			this._numericRounding.Name = "_numericRounding";
			this._numericRounding.Size = new System.Drawing.Size(60, 20);
			this._numericRounding.TabIndex = 2;
			// 
			// _labelGradeMode
			// 
			this._labelGradeMode.AutoSize = true;
			this._labelGradeMode.Location = new System.Drawing.Point(8, 68);
			this._labelGradeMode.Name = "_labelGradeMode";
			this._labelGradeMode.Size = new System.Drawing.Size(90, 13);
			this._labelGradeMode.TabIndex = 3;
			this._labelGradeMode.Text = "Overall grade:";
			// 
			// _comboGradeMode
			// 
			this._comboGradeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboGradeMode.FormattingEnabled = true;
			// In the order of GRADE_DISPLAY_TYPE: the selected index is the grade mode.
			this._comboGradeMode.Items.AddRange(new object[] {
				"No overall grade", "Overall grade by assignments", "Grades by subject", "Overall grade by weighted categories"});
			this._comboGradeMode.Location = new System.Drawing.Point(120, 65);
			this._comboGradeMode.Name = "_comboGradeMode";
			this._comboGradeMode.Size = new System.Drawing.Size(240, 21);
			this._comboGradeMode.TabIndex = 4;
			// 
			// _buttonSaveGrading
			// 
			this._buttonSaveGrading.Location = new System.Drawing.Point(120, 100);
			this._buttonSaveGrading.Name = "_buttonSaveGrading";
			this._buttonSaveGrading.Size = new System.Drawing.Size(75, 23);
			this._buttonSaveGrading.TabIndex = 5;
			this._buttonSaveGrading.Text = "Save";
			this._buttonSaveGrading.UseVisualStyleBackColor = true;
			this._buttonSaveGrading.Click += new System.EventHandler(this.SaveGradingClicked);
			// 
			// _tabPageSubjects
			// 
			this._tabPageSubjects.Controls.Add(this._groupSubjects);
			this._tabPageSubjects.Controls.Add(this._groupGradeLevels);
			this._tabPageSubjects.Location = new System.Drawing.Point(4, 22);
			this._tabPageSubjects.Name = "_tabPageSubjects";
			this._tabPageSubjects.Size = new System.Drawing.Size(572, 264);
			this._tabPageSubjects.TabIndex = 2;
			this._tabPageSubjects.Text = "Subjects and Grade Levels";
			this._tabPageSubjects.UseVisualStyleBackColor = true;
			// 
			// _groupSubjects
			// 
			this._groupSubjects.Controls.Add(this._listSubjects);
			this._groupSubjects.Controls.Add(this._textSubject);
			this._groupSubjects.Controls.Add(this._buttonAddSubject);
			this._groupSubjects.Controls.Add(this._buttonRenameSubject);
			this._groupSubjects.Location = new System.Drawing.Point(8, 8);
			this._groupSubjects.Name = "_groupSubjects";
			this._groupSubjects.Size = new System.Drawing.Size(274, 248);
			this._groupSubjects.TabIndex = 0;
			this._groupSubjects.TabStop = false;
			this._groupSubjects.Text = "Subjects of the open class";
			// 
			// _listSubjects
			// 
			this._listSubjects.DisplayMember = "SUBJECT_NAME";
			this._listSubjects.ValueMember = "SUBJECT_ID";
			this._listSubjects.FormattingEnabled = true;
			this._listSubjects.Location = new System.Drawing.Point(8, 20);
			this._listSubjects.Name = "_listSubjects";
			this._listSubjects.Size = new System.Drawing.Size(258, 147);
			this._listSubjects.TabIndex = 0;
			this._listSubjects.SelectedIndexChanged += new System.EventHandler(this.SubjectSelected);
			// 
			// _textSubject
			// 
			this._textSubject.Location = new System.Drawing.Point(8, 180);
			this._textSubject.Name = "_textSubject";
			this._textSubject.Size = new System.Drawing.Size(258, 20);
			this._textSubject.TabIndex = 1;
			// 
			// _buttonAddSubject
			// 
			this._buttonAddSubject.Location = new System.Drawing.Point(8, 210);
			this._buttonAddSubject.Name = "_buttonAddSubject";
			this._buttonAddSubject.Size = new System.Drawing.Size(75, 23);
			this._buttonAddSubject.TabIndex = 2;
			this._buttonAddSubject.Text = "Add";
			this._buttonAddSubject.UseVisualStyleBackColor = true;
			this._buttonAddSubject.Click += new System.EventHandler(this.AddSubjectClicked);
			// 
			// _buttonRenameSubject
			// 
			this._buttonRenameSubject.Location = new System.Drawing.Point(191, 210);
			this._buttonRenameSubject.Name = "_buttonRenameSubject";
			this._buttonRenameSubject.Size = new System.Drawing.Size(75, 23);
			this._buttonRenameSubject.TabIndex = 3;
			this._buttonRenameSubject.Text = "Rename";
			this._buttonRenameSubject.UseVisualStyleBackColor = true;
			this._buttonRenameSubject.Click += new System.EventHandler(this.RenameSubjectClicked);
			// 
			// _groupGradeLevels
			// 
			this._groupGradeLevels.Controls.Add(this._listGradeLevels);
			this._groupGradeLevels.Controls.Add(this._textGradeLevel);
			this._groupGradeLevels.Controls.Add(this._buttonAddGradeLevel);
			this._groupGradeLevels.Controls.Add(this._buttonRenameGradeLevel);
			this._groupGradeLevels.Location = new System.Drawing.Point(290, 8);
			this._groupGradeLevels.Name = "_groupGradeLevels";
			this._groupGradeLevels.Size = new System.Drawing.Size(274, 248);
			this._groupGradeLevels.TabIndex = 1;
			this._groupGradeLevels.TabStop = false;
			this._groupGradeLevels.Text = "Grade levels";
			// 
			// _listGradeLevels
			// 
			this._listGradeLevels.DisplayMember = "GRADE_LEVEL_NAME";
			this._listGradeLevels.ValueMember = "GRADE_LEVEL_ID";
			this._listGradeLevels.FormattingEnabled = true;
			this._listGradeLevels.Location = new System.Drawing.Point(8, 20);
			this._listGradeLevels.Name = "_listGradeLevels";
			this._listGradeLevels.Size = new System.Drawing.Size(258, 147);
			this._listGradeLevels.TabIndex = 0;
			this._listGradeLevels.SelectedIndexChanged += new System.EventHandler(this.GradeLevelSelected);
			// 
			// _textGradeLevel
			// 
			this._textGradeLevel.Location = new System.Drawing.Point(8, 180);
			this._textGradeLevel.Name = "_textGradeLevel";
			this._textGradeLevel.Size = new System.Drawing.Size(258, 20);
			this._textGradeLevel.TabIndex = 1;
			// 
			// _buttonAddGradeLevel
			// 
			this._buttonAddGradeLevel.Location = new System.Drawing.Point(8, 210);
			this._buttonAddGradeLevel.Name = "_buttonAddGradeLevel";
			this._buttonAddGradeLevel.Size = new System.Drawing.Size(75, 23);
			this._buttonAddGradeLevel.TabIndex = 2;
			this._buttonAddGradeLevel.Text = "Add";
			this._buttonAddGradeLevel.UseVisualStyleBackColor = true;
			this._buttonAddGradeLevel.Click += new System.EventHandler(this.AddGradeLevelClicked);
			// 
			// _buttonRenameGradeLevel
			// 
			this._buttonRenameGradeLevel.Location = new System.Drawing.Point(191, 210);
			this._buttonRenameGradeLevel.Name = "_buttonRenameGradeLevel";
			this._buttonRenameGradeLevel.Size = new System.Drawing.Size(75, 23);
			this._buttonRenameGradeLevel.TabIndex = 3;
			this._buttonRenameGradeLevel.Text = "Rename";
			this._buttonRenameGradeLevel.UseVisualStyleBackColor = true;
			this._buttonRenameGradeLevel.Click += new System.EventHandler(this.RenameGradeLevelClicked);
			// 
			// _tabPageWeights
			// 
			this._tabPageWeights.Controls.Add(this._listWeights);
			this._tabPageWeights.Controls.Add(this._labelWeightName);
			this._tabPageWeights.Controls.Add(this._textWeightName);
			this._tabPageWeights.Controls.Add(this._labelWeightPercent);
			this._tabPageWeights.Controls.Add(this._numericWeightPercent);
			this._tabPageWeights.Controls.Add(this._buttonAddWeight);
			this._tabPageWeights.Controls.Add(this._buttonChangeWeight);
			this._tabPageWeights.Controls.Add(this._buttonRemoveWeight);
			this._tabPageWeights.Location = new System.Drawing.Point(4, 22);
			this._tabPageWeights.Name = "_tabPageWeights";
			this._tabPageWeights.Size = new System.Drawing.Size(572, 264);
			this._tabPageWeights.TabIndex = 3;
			this._tabPageWeights.Text = "Weighted Grades";
			this._tabPageWeights.UseVisualStyleBackColor = true;
			// 
			// _listWeights
			// 
			this._listWeights.DisplayMember = "NameAndWeight";
			this._listWeights.ValueMember = "Id";
			this._listWeights.FormattingEnabled = true;
			this._listWeights.Location = new System.Drawing.Point(8, 8);
			this._listWeights.Name = "_listWeights";
			this._listWeights.Size = new System.Drawing.Size(250, 173);
			this._listWeights.TabIndex = 0;
			this._listWeights.SelectedIndexChanged += new System.EventHandler(this.WeightSelected);
			// 
			// _labelWeightName
			// 
			this._labelWeightName.AutoSize = true;
			this._labelWeightName.Location = new System.Drawing.Point(8, 196);
			this._labelWeightName.Name = "_labelWeightName";
			this._labelWeightName.Size = new System.Drawing.Size(52, 13);
			this._labelWeightName.TabIndex = 1;
			this._labelWeightName.Text = "Category:";
			// 
			// _textWeightName
			// 
			this._textWeightName.Location = new System.Drawing.Point(80, 193);
			this._textWeightName.Name = "_textWeightName";
			this._textWeightName.Size = new System.Drawing.Size(178, 20);
			this._textWeightName.TabIndex = 2;
			// 
			// _labelWeightPercent
			// 
			this._labelWeightPercent.AutoSize = true;
			this._labelWeightPercent.Location = new System.Drawing.Point(8, 226);
			this._labelWeightPercent.Name = "_labelWeightPercent";
			this._labelWeightPercent.Size = new System.Drawing.Size(47, 13);
			this._labelWeightPercent.TabIndex = 3;
			this._labelWeightPercent.Text = "Percent:";
			// 
			// _numericWeightPercent
			// 
			this._numericWeightPercent.Location = new System.Drawing.Point(80, 223);
			this._numericWeightPercent.Name = "_numericWeightPercent";
			this._numericWeightPercent.Size = new System.Drawing.Size(60, 20);
			this._numericWeightPercent.TabIndex = 4;
			// 
			// _buttonAddWeight
			// 
			this._buttonAddWeight.Location = new System.Drawing.Point(268, 8);
			this._buttonAddWeight.Name = "_buttonAddWeight";
			this._buttonAddWeight.Size = new System.Drawing.Size(120, 23);
			this._buttonAddWeight.TabIndex = 5;
			this._buttonAddWeight.Text = "Add";
			this._buttonAddWeight.UseVisualStyleBackColor = true;
			this._buttonAddWeight.Click += new System.EventHandler(this.AddWeightClicked);
			// 
			// _buttonChangeWeight
			// 
			this._buttonChangeWeight.Location = new System.Drawing.Point(268, 37);
			this._buttonChangeWeight.Name = "_buttonChangeWeight";
			this._buttonChangeWeight.Size = new System.Drawing.Size(120, 23);
			this._buttonChangeWeight.TabIndex = 6;
			this._buttonChangeWeight.Text = "Change";
			this._buttonChangeWeight.UseVisualStyleBackColor = true;
			this._buttonChangeWeight.Click += new System.EventHandler(this.ChangeWeightClicked);
			// 
			// _buttonRemoveWeight
			// 
			this._buttonRemoveWeight.Location = new System.Drawing.Point(268, 66);
			this._buttonRemoveWeight.Name = "_buttonRemoveWeight";
			this._buttonRemoveWeight.Size = new System.Drawing.Size(120, 23);
			this._buttonRemoveWeight.TabIndex = 7;
			this._buttonRemoveWeight.Text = "Remove";
			this._buttonRemoveWeight.UseVisualStyleBackColor = true;
			this._buttonRemoveWeight.Click += new System.EventHandler(this.RemoveWeightClicked);
			// 
			// _tabPageListColours
			// 
			this._tabPageListColours.Controls.Add(this._labelListColours);
			this._tabPageListColours.Controls.Add(this._listListColours);
			this._tabPageListColours.Controls.Add(this._buttonListColour);
			this._tabPageListColours.Location = new System.Drawing.Point(4, 22);
			this._tabPageListColours.Name = "_tabPageListColours";
			this._tabPageListColours.Size = new System.Drawing.Size(572, 264);
			this._tabPageListColours.TabIndex = 4;
			this._tabPageListColours.Text = "Lists and Grids";
			this._tabPageListColours.UseVisualStyleBackColor = true;
			// 
			// _labelListColours
			// 
			this._labelListColours.AutoSize = true;
			this._labelListColours.Location = new System.Drawing.Point(8, 8);
			this._labelListColours.Name = "_labelListColours";
			this._labelListColours.Size = new System.Drawing.Size(300, 13);
			this._labelListColours.TabIndex = 0;
			this._labelListColours.Text = "Select a colour of the lists and grids, then click Change Colour.";
			// 
			// _listListColours
			// 
			this._listListColours.FormattingEnabled = true;
			this._listListColours.Items.AddRange(new object[] {
				"Lists and search boxes", "Grid rows", "Alternate grid rows"});
			this._listListColours.Location = new System.Drawing.Point(8, 28);
			this._listListColours.Name = "_listListColours";
			this._listListColours.Size = new System.Drawing.Size(250, 69);
			this._listListColours.TabIndex = 1;
			// 
			// _buttonListColour
			// 
			this._buttonListColour.Location = new System.Drawing.Point(268, 28);
			this._buttonListColour.Name = "_buttonListColour";
			this._buttonListColour.Size = new System.Drawing.Size(120, 23);
			this._buttonListColour.TabIndex = 2;
			this._buttonListColour.Text = "Change Colour...";
			this._buttonListColour.UseVisualStyleBackColor = true;
			this._buttonListColour.Click += new System.EventHandler(this.ListColourClicked);
			// 
			// _tabPageBackup
			// 
			this._tabPageBackup.Controls.Add(this._labelBackups);
			this._tabPageBackup.Controls.Add(this._listBackups);
			this._tabPageBackup.Controls.Add(this._buttonBackupNow);
			this._tabPageBackup.Controls.Add(this._buttonRestore);
			this._tabPageBackup.Location = new System.Drawing.Point(4, 22);
			this._tabPageBackup.Name = "_tabPageBackup";
			this._tabPageBackup.Size = new System.Drawing.Size(572, 264);
			this._tabPageBackup.TabIndex = 5;
			this._tabPageBackup.Text = "Backup";
			this._tabPageBackup.UseVisualStyleBackColor = true;
			// 
			// _labelBackups
			// 
			this._labelBackups.AutoSize = true;
			this._labelBackups.Location = new System.Drawing.Point(8, 8);
			this._labelBackups.Name = "_labelBackups";
			this._labelBackups.Size = new System.Drawing.Size(300, 13);
			this._labelBackups.TabIndex = 0;
			this._labelBackups.Text = "Backups of your classroom data (Velvito makes one each time it closes):";
			// 
			// _listBackups
			// 
			this._listBackups.DisplayMember = "Name";
			this._listBackups.FormattingEnabled = true;
			this._listBackups.Location = new System.Drawing.Point(8, 28);
			this._listBackups.Name = "_listBackups";
			this._listBackups.Size = new System.Drawing.Size(250, 173);
			this._listBackups.TabIndex = 1;
			this._listBackups.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.FormatBackup);
			// 
			// _buttonBackupNow
			// 
			this._buttonBackupNow.Location = new System.Drawing.Point(268, 28);
			this._buttonBackupNow.Name = "_buttonBackupNow";
			this._buttonBackupNow.Size = new System.Drawing.Size(120, 23);
			this._buttonBackupNow.TabIndex = 2;
			this._buttonBackupNow.Text = "Back Up Now";
			this._buttonBackupNow.UseVisualStyleBackColor = true;
			this._buttonBackupNow.Click += new System.EventHandler(this.BackupNowClicked);
			// 
			// _buttonRestore
			// 
			this._buttonRestore.Location = new System.Drawing.Point(268, 57);
			this._buttonRestore.Name = "_buttonRestore";
			this._buttonRestore.Size = new System.Drawing.Size(120, 23);
			this._buttonRestore.TabIndex = 3;
			this._buttonRestore.Text = "Restore...";
			this._buttonRestore.UseVisualStyleBackColor = true;
			this._buttonRestore.Click += new System.EventHandler(this.RestoreClicked);
			// 
			// _buttonClose
			// 
			this._buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._buttonClose.Location = new System.Drawing.Point(513, 306);
			this._buttonClose.Name = "_buttonClose";
			this._buttonClose.Size = new System.Drawing.Size(75, 23);
			this._buttonClose.TabIndex = 1;
			this._buttonClose.Text = "Close";
			this._buttonClose.UseVisualStyleBackColor = true;
			// 
			// VelvitoOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonClose;
			this.ClientSize = new System.Drawing.Size(596, 338);
			this.Controls.Add(this._tabOptions);
			this.Controls.Add(this._buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VelvitoOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Velvito Options";
			this.Load += new System.EventHandler(this.VelvitoOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this._numericRounding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numericWeightPercent)).EndInit();
			this._tabPageTabColours.ResumeLayout(false);
			this._tabPageTabColours.PerformLayout();
			this._tabPageGrading.ResumeLayout(false);
			this._tabPageGrading.PerformLayout();
			this._groupSubjects.ResumeLayout(false);
			this._groupSubjects.PerformLayout();
			this._groupGradeLevels.ResumeLayout(false);
			this._groupGradeLevels.PerformLayout();
			this._tabPageSubjects.ResumeLayout(false);
			this._tabPageWeights.ResumeLayout(false);
			this._tabPageWeights.PerformLayout();
			this._tabPageListColours.ResumeLayout(false);
			this._tabPageListColours.PerformLayout();
			this._tabPageBackup.ResumeLayout(false);
			this._tabPageBackup.PerformLayout();
			this._tabOptions.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Settings
		/// <summary>
		/// Pushes the colour settings to the six tabs. The main window runs it at start-up, after
		/// its designer code has reset the tabs' colours.
		/// </summary>
		public void ApplySettings()
		{
			// Calls through the six static tab instances, so each of them must exist before this
			// runs.
			VelvitoToday.today.ApplySettings();
			VelvitoGradebook.gradebook.ApplySettings();
			VelvitoAttendance.attendance.ApplySettings();
			VelvitoLessonPlans.lessonplans.ApplySettings();
			VelvitoReports.reports.ApplySettings();
			VelvitoOnline.online.ApplySettings();
		}

		private void TabColourClicked(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when no row is chosen, and ChangeColour then does nothing.
			ChangeColour(TAB_COLOURS, _listTabColours.SelectedIndex);
		}

		private void ListColourClicked(object sender, System.EventArgs e)
		{
			ChangeColour(LIST_COLOURS, _listListColours.SelectedIndex);
		}

		private void ChangeColour(string[] settings, int index)
		{
			if(index < 0)
				return;
			// The dialog opens on the stored colour; choosing row 9, Reports text, reads and later
			// writes fg_reports.
			_colorDialog.Color = (Color)Properties.Settings.Default[settings[index]];
			// Cancelling the dialog leaves the setting unchanged.
			if(_colorDialog.ShowDialog(this) == DialogResult.OK)
				SaveColour(settings[index], _colorDialog.Color);
		}

		private void SaveColour(string setting, Color colour)
		{
			Properties.Settings.Default[setting] = colour;
			// Under Mono, Save writes an empty value for every setting not assigned in this run.
			foreach(SettingsProperty property in Properties.Settings.Default.Properties)
				Properties.Settings.Default[property.Name] = Properties.Settings.Default[property.Name];
			Properties.Settings.Default.Save();
			// Reapplied at once so the new colour shows without a restart.
			ApplySettings();
		}
		#endregion

		#region Pages of the open class
		/// <summary>
		/// Fills the pages when the dialog is shown, so the instance built at start-up reads no data.
		/// </summary>
		private void VelvitoOptions_Load(object sender, System.EventArgs e)
		{
			OptionsValues options = DADB.GetVelvitoOptions(Velvito.SELECTED_CLASS);
			_numericRounding.Value = options.RoundingDigits;
			// The stored mode is used directly as the combo index, so mode 3 selects the
			// weighted-categories entry.
			_comboGradeMode.SelectedIndex = options.GradeMode;
			_listSubjects.DataSource = DADB.GetSubjectsArrayList(Velvito.SELECTED_CLASS, false);
			LoadGradeLevels();
			_listWeights.DataSource = DADB.GetWeightsForClass(Velvito.SELECTED_CLASS, false);
			LoadBackups();
		}

		private bool ClassIsOpen()
		{
			// SELECTED_CLASS is 0 when no class is open.
			if(Velvito.SELECTED_CLASS == 0)
			{
				MessageBox.Show(this, "Please open a class before changing its options.", "No Open Class", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			return true;
		}

		private void SaveGradingClicked(object sender, System.EventArgs e)
		{
			if(!ClassIsOpen())
				return;
			// Saved to the data file first, then copied into the main window's statics so the
			// reloaded gradebook uses the new rounding and mode.
			DADB.SaveVelvitoOptions(Velvito.SELECTED_CLASS, (int)_numericRounding.Value, _comboGradeMode.SelectedIndex);
			Velvito.ROUNDING_DIGITS = (int)_numericRounding.Value;
			Velvito.GRADING_TYPE = (GRADE_DISPLAY_TYPE)_comboGradeMode.SelectedIndex;
			Velvito.mainApp.reloadGradebook();
		}

		private void SubjectSelected(object sender, System.EventArgs e)
		{
			// ListBox.Text is the selected item's SUBJECT_NAME, so picking a subject puts its name
			// in the box ready for renaming.
			_textSubject.Text = _listSubjects.Text;
		}

		private void AddSubjectClicked(object sender, System.EventArgs e)
		{
			string name = NewSubjectName();
			if(name == null)
				return;
			DADB.AddSubject(Velvito.SELECTED_CLASS, name);
			SubjectsChanged();
		}

		private void RenameSubjectClicked(object sender, System.EventArgs e)
		{
			string name = NewSubjectName();
			// The name is checked before the selection, so its messages show even with no subject
			// selected.
			if(name == null || _listSubjects.SelectedValue == null)
				return;
			// SelectedValue is the subject's SUBJECT_ID, through the list's ValueMember.
			DADB.RenameSubject((int)_listSubjects.SelectedValue, name);
			SubjectsChanged();
		}

		/// <summary>
		/// The subject name typed, or null when no class is open, it is blank, or the class
		/// already has it: each subject becomes a gradebook column, so names must not repeat.
		/// </summary>
		private string NewSubjectName()
		{
			string name = _textSubject.Text.Trim();
			if(!ClassIsOpen() || name.Length == 0)
				return null;
			// The match ignores case: with "Math" in the class, "math" is refused, and so is
			// renaming "math" to "Math".
			if(Array.Exists(DADB.GetSubjectsInClass(Velvito.SELECTED_CLASS), s => string.Compare(s, name, true) == 0))
			{
				MessageBox.Show(this, "The open class already has a subject named " + name + ".", "Subject Exists", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			return name;
		}

		private void SubjectsChanged()
		{
			_listSubjects.DataSource = DADB.GetSubjectsArrayList(Velvito.SELECTED_CLASS, false);
			// The list on this page and ALL_SUBJECTS are both refetched, with different second
			// arguments.
			Velvito.ALL_SUBJECTS = DADB.GetSubjectsArrayList(Velvito.SELECTED_CLASS, true);
			Velvito.mainApp.reloadGradeLevelsAndSubjects();
			// The gradebook names its subject columns after the subjects.
			Velvito.mainApp.reloadGradebook();
		}

		private void WeightSelected(object sender, System.EventArgs e)
		{
			// SelectedItem is null when the list is empty, and the handler then leaves the boxes
			// as they are.
			GradeWeight weight = (GradeWeight)_listWeights.SelectedItem;
			if(weight == null)
				return;
			_textWeightName.Text = weight.GradeName;
			// The percent box keeps the designer's default range of 0 to 100.
			_numericWeightPercent.Value = weight.GradePercent;
		}

		private void AddWeightClicked(object sender, System.EventArgs e)
		{
			if(!ClassIsOpen() || _textWeightName.Text.Trim().Length == 0)
				return;
			// The percent box shows no decimals, so the cast to int keeps the whole number shown.
			DADB.AddGradeWeight(Velvito.SELECTED_CLASS, _textWeightName.Text.Trim(), (int)_numericWeightPercent.Value);
			WeightsChanged();
		}

		private void ChangeWeightClicked(object sender, System.EventArgs e)
		{
			if(!ClassIsOpen() || _listWeights.SelectedValue == null || _textWeightName.Text.Trim().Length == 0)
				return;
			// SelectedValue is the weight's Id, through the list's ValueMember.
			DADB.UpdateGradeWeight((int)_listWeights.SelectedValue, _textWeightName.Text.Trim(), (int)_numericWeightPercent.Value);
			WeightsChanged();
		}

		private void RemoveWeightClicked(object sender, System.EventArgs e)
		{
			if(!ClassIsOpen() || _listWeights.SelectedValue == null)
				return;
			DADB.RemoveGradeWeight((int)_listWeights.SelectedValue);
			WeightsChanged();
		}

		private void WeightsChanged()
		{
			// Rebinding rebuilds the list from the data file, so it shows the change just saved.
			_listWeights.DataSource = DADB.GetWeightsForClass(Velvito.SELECTED_CLASS, false);
			Velvito.mainApp.reloadGradebook();
		}
		#endregion

		#region Grade levels
		/// <summary>
		/// Entry 0 of GetAllGradeLevels is the lesson plan search's "All", which is not a grade level.
		/// </summary>
		private void LoadGradeLevels()
		{
			ArrayList levels = DADB.GetAllGradeLevels();
			// Removed before binding, so row 0 of the list is the first real grade level.
			levels.RemoveAt(0);
			_listGradeLevels.DataSource = levels;
		}

		private void GradeLevelSelected(object sender, System.EventArgs e)
		{
			_textGradeLevel.Text = _listGradeLevels.Text;
		}

		private void AddGradeLevelClicked(object sender, System.EventArgs e)
		{
			// Grade level calls take no class id, so these handlers work with no class open.
			if(_textGradeLevel.Text.Trim().Length == 0)
				return;
			DADB.AddGradeLevel(_textGradeLevel.Text.Trim());
			GradeLevelsChanged();
		}

		private void RenameGradeLevelClicked(object sender, System.EventArgs e)
		{
			if(_listGradeLevels.SelectedValue == null || _textGradeLevel.Text.Trim().Length == 0)
				return;
			DADB.RenameGradeLevel((int)_listGradeLevels.SelectedValue, _textGradeLevel.Text.Trim());
			GradeLevelsChanged();
		}

		private void GradeLevelsChanged()
		{
			LoadGradeLevels();
			// Unlike a subject change, no gradebook reload follows.
			Velvito.mainApp.reloadGradeLevelsAndSubjects();
		}
		#endregion

		#region Backup
		/// <summary>
		/// The backups beside the program, newest first (their names are tick counts).
		/// </summary>
		private void LoadBackups()
		{
			// Only files directly in the program's folder with the backup extension are listed.
			FileInfo[] backups = new DirectoryInfo(Application.StartupPath).GetFiles("*" + BACKUP_EXTENSION);
			// Comparing b to a sorts names descending; tick counts of present-day dates have the
			// same number of digits, so the newest name sorts first.
			Array.Sort(backups, (a, b) => string.Compare(b.Name, a.Name));
			_listBackups.DataSource = backups;
		}

		/// <summary>
		/// Shows a backup as the date its name holds in ticks.
		/// </summary>
		private void FormatBackup(object sender, ListControlConvertEventArgs e)
		{
			long ticks;
			// A name that is not a number keeps the list's default text, the file name.
			if(long.TryParse(Path.GetFileNameWithoutExtension(((FileInfo)e.ListItem).Name), out ticks))
				e.Value = new DateTime(ticks).ToString();
		}

		private void BackupNowClicked(object sender, System.EventArgs e)
		{
			Velvito.mainApp.PerformDatafileBackup();
			// Reloaded so the new backup appears at the top.
			LoadBackups();
		}

		private void RestoreClicked(object sender, System.EventArgs e)
		{
			if(_listBackups.SelectedItem == null)
				return;
			string message = "Restoring a backup overwrites all of your current classroom data.\n\n";
			message += "Are you sure you want to restore the backup of " + _listBackups.Text + "?";
			DialogResult result = MessageBox.Show(this, message, "Confirm Restore",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if(result == DialogResult.Yes)
				RestoreBackup((FileInfo)_listBackups.SelectedItem);
		}

		/// <summary>
		/// Restores as Import does: the class is closed, the backup copied over the data file, and
		/// the main window reloads what depends on it.
		/// </summary>
		private void RestoreBackup(FileInfo backup)
		{
			Velvito.mainApp.CloseClass();
			// Overwrites the data file named DB_NAME in the program's folder.
			backup.CopyTo(Path.Combine(Application.StartupPath, Velvito.DB_NAME), true);
			Velvito.mainApp.DatabaseImportedTasks();
			// Runs the load handler again so every page shows the restored data.
			VelvitoOptions_Load(this, EventArgs.Empty);
		}
		#endregion
	}
}
