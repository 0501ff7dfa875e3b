/*
 * Provides a dialog for writing report templates as text with embedded tags, either as a new named
 * report or by overwriting one picked from a drop-down. The drop-down is bound to the list that
 * DADB.GetReports(true) returns, and choosing an entry loads that report's text into the rich text
 * editor. Option buttons insert formatting tag pairs or marker tags such as <!--StudentName--> at
 * the caret. Saving either adds a new record or replaces the selected record's text through DADB,
 * then asks the main application to reload its report options, sets ReportAdded and closes the
 * form. Deleting removes the selected report and reloads both the drop-down and the main
 * application's list.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

/*
 * @name: Create New Report Documentation
 * 
 * NewReport.cs
 *   This windows form allows the user to create a new report and/or modify
 *   an existing report.  To add functionality according to what type of
 *   window this form is opened with, please see the mainApp.
 */

namespace Elvezo
{
    /// <summary>
    /// Modal-style dialog, with a fixed border and no minimize or maximize box, whose only output
    /// besides the database writes is the ReportAdded flag read by whoever opened it.
    /// </summary>
    public class NewReport : Form
    {
        /// <summary>
        /// The name label and name box start hidden and the existing-report label starts visible,
        /// so the first layout matches the "Modify Existing Report" radio, which the designer code
        /// checks before any CheckedChanged handler is attached.
        /// </summary>
        private Label labelReportName, labelExistingReport, label2, label1;
        private TextBox textReportName;
        private Button buttonStudentName;
        private Button buttonUnexcusedAbsenses;
        private Button buttonOverallGrade;
        private Button buttonUnexcusedTardies;
        private Button buttonSaveReport;
        private Button buttonAlignLeft;
        private Button buttonAlignCenter;
        private Button buttonAlignRight;
        private Button buttonStudentAssignmentGrades;

        /// <summary>
        /// Created with the components container, so it is released when Dispose disposes that
        /// container.
        /// </summary>
        private ToolTip toolTip;

        private GroupBox groupStudentReportOptions;
        private Button buttonGradesBySubjectGrid;
        /// <summary>
        /// Holds the template being edited; every option button writes into its current selection,
        /// and its trimmed Text is what gets saved.
        /// </summary>
        private RichTextBox textReportContent;
        /// <summary>
        /// Bound to reportNames with ValueMember "ID", so SelectedValue gives the report ID that
        /// save and delete cast to int.
        /// </summary>
        private ComboBox comboBoxExistingReports;
        private Panel panelNewOrExistingReport;
        /// <summary>
        /// Both radios sit in the same panel, so checking one unchecks the other, and both raise
        /// the same CheckedChanged handler.
        /// </summary>
        private RadioButton radioCreateNewReport;
        private RadioButton radioExistingReport;
        private Button buttonBoldTags;
        private Button buttonItalicTags;
        private Button buttonExcusedTardies;
        private Button buttonExcusedAbsenses;
        private Button buttonMissingAssignments;
        private Button buttonClassGradesByAssignment, buttonClassOptionCurrentDate,
            buttonClassOptionClassName, buttonClassOptionStudentGradesWithoutNames,
            buttonClassOptionStudentGradesWithNames, buttonSubjectGradeAverages;
        private GroupBox groupClassReportOptions;
        private Button buttonCancel;
        /// <summary>
        /// Backs ReportAdded; it starts false and is set to true only after a successful save.
        /// </summary>
        private bool _added;
        private TextBox textDescription;
        /// <summary>
        /// The same list object is the drop-down's DataSource, so a drop-down index is also a valid
        /// index into this list when a report is loaded.
        /// </summary>
        private ArrayList reportNames;
        private Button buttonLastAbsense;
        /// <summary>
        /// Counts warnings that were due in radioStudentReport_CheckedChanged; only its parity is
        /// used.
        /// </summary>
        private int reportChangeCount;
        private Button buttonDeleteReport;
        private Button buttonOverallWeightedGrade;
        private Button buttonGradeGridWithWeights;
        private Button buttonPercentGradeWeight;
        private Button buttonGradesByWeights;


        /// <summary>
        /// Standard form cleanup: the container, and with it the tooltip, is disposed only on an
        /// explicit dispose and not when called from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewReport));
            this.labelReportName = new System.Windows.Forms.Label();
            this.textReportName = new System.Windows.Forms.TextBox();
            this.buttonStudentName = new System.Windows.Forms.Button();
            this.buttonUnexcusedAbsenses = new System.Windows.Forms.Button();
            this.buttonOverallGrade = new System.Windows.Forms.Button();
            this.buttonUnexcusedTardies = new System.Windows.Forms.Button();
            this.buttonSaveReport = new System.Windows.Forms.Button();
            this.buttonAlignLeft = new System.Windows.Forms.Button();
            this.buttonAlignCenter = new System.Windows.Forms.Button();
            this.buttonAlignRight = new System.Windows.Forms.Button();
            this.buttonStudentAssignmentGrades = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonBoldTags = new System.Windows.Forms.Button();
            this.buttonMissingAssignments = new System.Windows.Forms.Button();
            this.buttonExcusedTardies = new System.Windows.Forms.Button();
            this.buttonExcusedAbsenses = new System.Windows.Forms.Button();
            this.buttonGradesBySubjectGrid = new System.Windows.Forms.Button();
            this.buttonItalicTags = new System.Windows.Forms.Button();
            this.buttonOverallWeightedGrade = new System.Windows.Forms.Button();
            this.buttonGradeGridWithWeights = new System.Windows.Forms.Button();
            this.buttonPercentGradeWeight = new System.Windows.Forms.Button();
            this.groupStudentReportOptions = new System.Windows.Forms.GroupBox();
            this.buttonLastAbsense = new System.Windows.Forms.Button();
            this.textReportContent = new System.Windows.Forms.RichTextBox();
            this.labelExistingReport = new System.Windows.Forms.Label();
            this.comboBoxExistingReports = new System.Windows.Forms.ComboBox();
            this.panelNewOrExistingReport = new System.Windows.Forms.Panel();
            this.radioCreateNewReport = new System.Windows.Forms.RadioButton();
            this.radioExistingReport = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonClassGradesByAssignment = new System.Windows.Forms.Button();
            this.buttonSubjectGradeAverages = new System.Windows.Forms.Button();
            this.buttonClassOptionStudentGradesWithNames = new System.Windows.Forms.Button();
            this.buttonClassOptionStudentGradesWithoutNames = new System.Windows.Forms.Button();
            this.buttonClassOptionClassName = new System.Windows.Forms.Button();
            this.buttonClassOptionCurrentDate = new System.Windows.Forms.Button();
            this.groupClassReportOptions = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.buttonDeleteReport = new System.Windows.Forms.Button();
            this.buttonGradesByWeights = new System.Windows.Forms.Button();
            this.groupStudentReportOptions.SuspendLayout();
            this.panelNewOrExistingReport.SuspendLayout();
            this.groupClassReportOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelReportName
            // 
            this.labelReportName.AutoSize = true;
            this.labelReportName.Location = new System.Drawing.Point(8, 29);
            this.labelReportName.Name = "labelReportName";
            this.labelReportName.Size = new System.Drawing.Size(85, 13);
            this.labelReportName.TabIndex = 0;
            this.labelReportName.Text = "Name of Report:";
            this.labelReportName.Visible = false;
            // 
            // textReportName
            // 
            this.textReportName.Location = new System.Drawing.Point(101, 26);
            this.textReportName.Name = "textReportName";
            this.textReportName.Size = new System.Drawing.Size(203, 20);
            this.textReportName.TabIndex = 1;
            this.textReportName.Visible = false;
            // 
            // buttonStudentName
            // 
            this.buttonStudentName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStudentName.Location = new System.Drawing.Point(7, 16);
            this.buttonStudentName.Name = "buttonStudentName";
            this.buttonStudentName.Size = new System.Drawing.Size(125, 23);
            this.buttonStudentName.TabIndex = 5;
            this.buttonStudentName.Text = "Student Name";
            this.toolTip.SetToolTip(this.buttonStudentName, "The name of the student.");
            this.buttonStudentName.UseVisualStyleBackColor = true;
            this.buttonStudentName.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonStudentName.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonStudentName.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonUnexcusedAbsenses
            // 
            this.buttonUnexcusedAbsenses.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUnexcusedAbsenses.Location = new System.Drawing.Point(136, 16);
            this.buttonUnexcusedAbsenses.Name = "buttonUnexcusedAbsenses";
            this.buttonUnexcusedAbsenses.Size = new System.Drawing.Size(125, 24);
            this.buttonUnexcusedAbsenses.TabIndex = 7;
            this.buttonUnexcusedAbsenses.Text = "Unexcused Absences";
            this.toolTip.SetToolTip(this.buttonUnexcusedAbsenses, "Number of unexcused absences.");
            this.buttonUnexcusedAbsenses.UseVisualStyleBackColor = true;
            this.buttonUnexcusedAbsenses.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonUnexcusedAbsenses.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonUnexcusedAbsenses.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonOverallGrade
            // 
            this.buttonOverallGrade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOverallGrade.Location = new System.Drawing.Point(6, 45);
            this.buttonOverallGrade.Name = "buttonOverallGrade";
            this.buttonOverallGrade.Size = new System.Drawing.Size(125, 23);
            this.buttonOverallGrade.TabIndex = 8;
            this.buttonOverallGrade.Text = "Overall Grade";
            this.toolTip.SetToolTip(this.buttonOverallGrade, "Overall grade in the class.");
            this.buttonOverallGrade.UseVisualStyleBackColor = true;
            this.buttonOverallGrade.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonOverallGrade.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonOverallGrade.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonUnexcusedTardies
            // 
            this.buttonUnexcusedTardies.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUnexcusedTardies.Location = new System.Drawing.Point(135, 45);
            this.buttonUnexcusedTardies.Name = "buttonUnexcusedTardies";
            this.buttonUnexcusedTardies.Size = new System.Drawing.Size(125, 23);
            this.buttonUnexcusedTardies.TabIndex = 9;
            this.buttonUnexcusedTardies.Text = "Unexcused Tardies";
            this.toolTip.SetToolTip(this.buttonUnexcusedTardies, "Number of unexcused tardies.");
            this.buttonUnexcusedTardies.UseVisualStyleBackColor = true;
            this.buttonUnexcusedTardies.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonUnexcusedTardies.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonUnexcusedTardies.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonSaveReport
            // 
            this.buttonSaveReport.Location = new System.Drawing.Point(371, 535);
            this.buttonSaveReport.Name = "buttonSaveReport";
            this.buttonSaveReport.Size = new System.Drawing.Size(109, 23);
            this.buttonSaveReport.TabIndex = 10;
            this.buttonSaveReport.Text = "Save Report";
            this.buttonSaveReport.UseVisualStyleBackColor = true;
            this.buttonSaveReport.Click += new System.EventHandler(this.buttonSaveReport_Click);
            // 
            // buttonAlignLeft
            // 
            this.buttonAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAlignLeft.Location = new System.Drawing.Point(61, 330);
            this.buttonAlignLeft.Name = "buttonAlignLeft";
            this.buttonAlignLeft.Size = new System.Drawing.Size(56, 23);
            this.buttonAlignLeft.TabIndex = 12;
            this.buttonAlignLeft.Text = "Left";
            this.toolTip.SetToolTip(this.buttonAlignLeft, "Aligns the text between the tags to the left.");
            this.buttonAlignLeft.UseVisualStyleBackColor = true;
            this.buttonAlignLeft.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonAlignLeft.Click += new System.EventHandler(this.formatOptions_Clicked);
            this.buttonAlignLeft.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonAlignCenter
            // 
            this.buttonAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAlignCenter.Location = new System.Drawing.Point(123, 330);
            this.buttonAlignCenter.Name = "buttonAlignCenter";
            this.buttonAlignCenter.Size = new System.Drawing.Size(55, 23);
            this.buttonAlignCenter.TabIndex = 13;
            this.buttonAlignCenter.Text = "Center";
            this.toolTip.SetToolTip(this.buttonAlignCenter, "Aligns the text between the tags in the center.");
            this.buttonAlignCenter.UseVisualStyleBackColor = true;
            this.buttonAlignCenter.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonAlignCenter.Click += new System.EventHandler(this.formatOptions_Clicked);
            this.buttonAlignCenter.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonAlignRight
            // 
            this.buttonAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAlignRight.Location = new System.Drawing.Point(184, 330);
            this.buttonAlignRight.Name = "buttonAlignRight";
            this.buttonAlignRight.Size = new System.Drawing.Size(55, 23);
            this.buttonAlignRight.TabIndex = 14;
            this.buttonAlignRight.Text = "Right";
            this.toolTip.SetToolTip(this.buttonAlignRight, "Aligns the text between the tags to the right.");
            this.buttonAlignRight.UseVisualStyleBackColor = true;
            this.buttonAlignRight.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonAlignRight.Click += new System.EventHandler(this.formatOptions_Clicked);
            this.buttonAlignRight.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonStudentAssignmentGrades
            // 
            this.buttonStudentAssignmentGrades.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStudentAssignmentGrades.Location = new System.Drawing.Point(6, 74);
            this.buttonStudentAssignmentGrades.Name = "buttonStudentAssignmentGrades";
            this.buttonStudentAssignmentGrades.Size = new System.Drawing.Size(125, 23);
            this.buttonStudentAssignmentGrades.TabIndex = 10;
            this.buttonStudentAssignmentGrades.Text = "Full Assignment Grid";
            this.toolTip.SetToolTip(this.buttonStudentAssignmentGrades, "All the grades by assignment and subject.");
            this.buttonStudentAssignmentGrades.UseVisualStyleBackColor = true;
            this.buttonStudentAssignmentGrades.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonStudentAssignmentGrades.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonStudentAssignmentGrades.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonBoldTags
            // 
            this.buttonBoldTags.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBoldTags.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBoldTags.Location = new System.Drawing.Point(290, 330);
            this.buttonBoldTags.Name = "buttonBoldTags";
            this.buttonBoldTags.Size = new System.Drawing.Size(56, 23);
            this.buttonBoldTags.TabIndex = 15;
            this.buttonBoldTags.Text = "Bold";
            this.toolTip.SetToolTip(this.buttonBoldTags, "Sets text between the tags to bold.");
            this.buttonBoldTags.UseVisualStyleBackColor = true;
            this.buttonBoldTags.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonBoldTags.Click += new System.EventHandler(this.formatOptions_Clicked);
            this.buttonBoldTags.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonMissingAssignments
            // 
            this.buttonMissingAssignments.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMissingAssignments.Location = new System.Drawing.Point(7, 133);
            this.buttonMissingAssignments.Name = "buttonMissingAssignments";
            this.buttonMissingAssignments.Size = new System.Drawing.Size(124, 23);
            this.buttonMissingAssignments.TabIndex = 15;
            this.buttonMissingAssignments.Text = "Missing Assignments";
            this.toolTip.SetToolTip(this.buttonMissingAssignments, "Displays a listing of assignments that are not turned in (missing grades.)");
            this.buttonMissingAssignments.UseVisualStyleBackColor = true;
            this.buttonMissingAssignments.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonMissingAssignments.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonMissingAssignments.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonExcusedTardies
            // 
            this.buttonExcusedTardies.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExcusedTardies.Location = new System.Drawing.Point(136, 104);
            this.buttonExcusedTardies.Name = "buttonExcusedTardies";
            this.buttonExcusedTardies.Size = new System.Drawing.Size(124, 23);
            this.buttonExcusedTardies.TabIndex = 14;
            this.buttonExcusedTardies.Text = "Excused Tardies";
            this.toolTip.SetToolTip(this.buttonExcusedTardies, "Displays the total number of excused tardies for the student.");
            this.buttonExcusedTardies.UseVisualStyleBackColor = true;
            this.buttonExcusedTardies.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonExcusedTardies.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonExcusedTardies.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonExcusedAbsenses
            // 
            this.buttonExcusedAbsenses.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExcusedAbsenses.Location = new System.Drawing.Point(136, 74);
            this.buttonExcusedAbsenses.Name = "buttonExcusedAbsenses";
            this.buttonExcusedAbsenses.Size = new System.Drawing.Size(124, 23);
            this.buttonExcusedAbsenses.TabIndex = 13;
            this.buttonExcusedAbsenses.Text = "Excused Absences";
            this.toolTip.SetToolTip(this.buttonExcusedAbsenses, "Displays total number of excused absences for the student.");
            this.buttonExcusedAbsenses.UseVisualStyleBackColor = true;
            this.buttonExcusedAbsenses.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonExcusedAbsenses.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonExcusedAbsenses.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonGradesBySubjectGrid
            // 
            this.buttonGradesBySubjectGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGradesBySubjectGrid.Location = new System.Drawing.Point(6, 104);
            this.buttonGradesBySubjectGrid.Name = "buttonGradesBySubjectGrid";
            this.buttonGradesBySubjectGrid.Size = new System.Drawing.Size(125, 23);
            this.buttonGradesBySubjectGrid.TabIndex = 12;
            this.buttonGradesBySubjectGrid.Text = "Subjects Grade Grid";
            this.toolTip.SetToolTip(this.buttonGradesBySubjectGrid, "Displays an overall grade for each subject that assignments are assigned to.");
            this.buttonGradesBySubjectGrid.UseVisualStyleBackColor = true;
            this.buttonGradesBySubjectGrid.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonGradesBySubjectGrid.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonGradesBySubjectGrid.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonItalicTags
            // 
            this.buttonItalicTags.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonItalicTags.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonItalicTags.Location = new System.Drawing.Point(352, 330);
            this.buttonItalicTags.Name = "buttonItalicTags";
            this.buttonItalicTags.Size = new System.Drawing.Size(54, 23);
            this.buttonItalicTags.TabIndex = 18;
            this.buttonItalicTags.Text = "Italic";
            this.toolTip.SetToolTip(this.buttonItalicTags, "Sets text between the tags to italic.");
            this.buttonItalicTags.UseVisualStyleBackColor = true;
            this.buttonItalicTags.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonItalicTags.Click += new System.EventHandler(this.formatOptions_Clicked);
            this.buttonItalicTags.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonOverallWeightedGrade
            // 
            this.buttonOverallWeightedGrade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOverallWeightedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOverallWeightedGrade.Location = new System.Drawing.Point(7, 162);
            this.buttonOverallWeightedGrade.Name = "buttonOverallWeightedGrade";
            this.buttonOverallWeightedGrade.Size = new System.Drawing.Size(124, 23);
            this.buttonOverallWeightedGrade.TabIndex = 17;
            this.buttonOverallWeightedGrade.Text = "Weighted Grade";
            this.toolTip.SetToolTip(this.buttonOverallWeightedGrade, "Overall weighted grade, if using Grade Weights.");
            this.buttonOverallWeightedGrade.UseVisualStyleBackColor = true;
            this.buttonOverallWeightedGrade.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonOverallWeightedGrade.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonOverallWeightedGrade.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonGradeGridWithWeights
            // 
            this.buttonGradeGridWithWeights.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGradeGridWithWeights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGradeGridWithWeights.Location = new System.Drawing.Point(137, 162);
            this.buttonGradeGridWithWeights.Name = "buttonGradeGridWithWeights";
            this.buttonGradeGridWithWeights.Size = new System.Drawing.Size(124, 23);
            this.buttonGradeGridWithWeights.TabIndex = 18;
            this.buttonGradeGridWithWeights.Text = "Grade Grid (Weights)";
            this.toolTip.SetToolTip(this.buttonGradeGridWithWeights, "Grade grid, with grade weights displayed.");
            this.buttonGradeGridWithWeights.UseVisualStyleBackColor = true;
            this.buttonGradeGridWithWeights.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonGradeGridWithWeights.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonGradeGridWithWeights.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonPercentGradeWeight
            // 
            this.buttonPercentGradeWeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPercentGradeWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPercentGradeWeight.Location = new System.Drawing.Point(8, 191);
            this.buttonPercentGradeWeight.Name = "buttonPercentGradeWeight";
            this.buttonPercentGradeWeight.Size = new System.Drawing.Size(124, 23);
            this.buttonPercentGradeWeight.TabIndex = 19;
            this.buttonPercentGradeWeight.Text = "Grade Weight %\'s";
            this.toolTip.SetToolTip(this.buttonPercentGradeWeight, "Percent each grade weight is worth.");
            this.buttonPercentGradeWeight.UseVisualStyleBackColor = true;
            this.buttonPercentGradeWeight.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonPercentGradeWeight.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonPercentGradeWeight.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // groupStudentReportOptions
            // 
            this.groupStudentReportOptions.Controls.Add(this.buttonGradesByWeights);
            this.groupStudentReportOptions.Controls.Add(this.buttonPercentGradeWeight);
            this.groupStudentReportOptions.Controls.Add(this.buttonGradeGridWithWeights);
            this.groupStudentReportOptions.Controls.Add(this.buttonOverallWeightedGrade);
            this.groupStudentReportOptions.Controls.Add(this.buttonLastAbsense);
            this.groupStudentReportOptions.Controls.Add(this.buttonMissingAssignments);
            this.groupStudentReportOptions.Controls.Add(this.buttonExcusedTardies);
            this.groupStudentReportOptions.Controls.Add(this.buttonExcusedAbsenses);
            this.groupStudentReportOptions.Controls.Add(this.buttonGradesBySubjectGrid);
            this.groupStudentReportOptions.Controls.Add(this.buttonOverallGrade);
            this.groupStudentReportOptions.Controls.Add(this.buttonStudentAssignmentGrades);
            this.groupStudentReportOptions.Controls.Add(this.buttonStudentName);
            this.groupStudentReportOptions.Controls.Add(this.buttonUnexcusedAbsenses);
            this.groupStudentReportOptions.Controls.Add(this.buttonUnexcusedTardies);
            this.groupStudentReportOptions.Location = new System.Drawing.Point(7, 102);
            this.groupStudentReportOptions.Name = "groupStudentReportOptions";
            this.groupStudentReportOptions.Size = new System.Drawing.Size(277, 222);
            this.groupStudentReportOptions.TabIndex = 19;
            this.groupStudentReportOptions.TabStop = false;
            this.groupStudentReportOptions.Text = "Report Options";
            // 
            // buttonLastAbsense
            // 
            this.buttonLastAbsense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLastAbsense.Location = new System.Drawing.Point(136, 133);
            this.buttonLastAbsense.Name = "buttonLastAbsense";
            this.buttonLastAbsense.Size = new System.Drawing.Size(124, 23);
            this.buttonLastAbsense.TabIndex = 16;
            this.buttonLastAbsense.Text = "Missed Class Date";
            this.buttonLastAbsense.UseVisualStyleBackColor = true;
            this.buttonLastAbsense.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonLastAbsense.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonLastAbsense.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // textReportContent
            // 
            this.textReportContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textReportContent.Location = new System.Drawing.Point(14, 359);
            this.textReportContent.Name = "textReportContent";
            this.textReportContent.Size = new System.Drawing.Size(466, 170);
            this.textReportContent.TabIndex = 20;
            this.textReportContent.Text = "";
            // 
            // labelExistingReport
            // 
            this.labelExistingReport.AutoSize = true;
            this.labelExistingReport.Location = new System.Drawing.Point(8, 29);
            this.labelExistingReport.Name = "labelExistingReport";
            this.labelExistingReport.Size = new System.Drawing.Size(81, 13);
            this.labelExistingReport.TabIndex = 21;
            this.labelExistingReport.Text = "Existing Report:";
            // 
            // comboBoxExistingReports
            // 
            this.comboBoxExistingReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExistingReports.FormattingEnabled = true;
            this.comboBoxExistingReports.Location = new System.Drawing.Point(101, 26);
            this.comboBoxExistingReports.Name = "comboBoxExistingReports";
            this.comboBoxExistingReports.Size = new System.Drawing.Size(245, 21);
            this.comboBoxExistingReports.TabIndex = 22;
            this.comboBoxExistingReports.SelectedIndexChanged += new System.EventHandler(this.comboBoxExistingReports_SelectedIndexChanged);
            // 
            // panelNewOrExistingReport
            // 
            this.panelNewOrExistingReport.Controls.Add(this.radioCreateNewReport);
            this.panelNewOrExistingReport.Controls.Add(this.radioExistingReport);
            this.panelNewOrExistingReport.Location = new System.Drawing.Point(3, 3);
            this.panelNewOrExistingReport.Name = "panelNewOrExistingReport";
            this.panelNewOrExistingReport.Size = new System.Drawing.Size(301, 23);
            this.panelNewOrExistingReport.TabIndex = 13;
            // 
            // radioCreateNewReport
            // 
            this.radioCreateNewReport.AutoSize = true;
            this.radioCreateNewReport.Location = new System.Drawing.Point(140, 4);
            this.radioCreateNewReport.Name = "radioCreateNewReport";
            this.radioCreateNewReport.Size = new System.Drawing.Size(116, 17);
            this.radioCreateNewReport.TabIndex = 1;
            this.radioCreateNewReport.Text = "Create New Report";
            this.radioCreateNewReport.UseVisualStyleBackColor = true;
            this.radioCreateNewReport.CheckedChanged += new System.EventHandler(this.radioExistingReport_CheckedChanged);
            // 
            // radioExistingReport
            // 
            this.radioExistingReport.AutoSize = true;
            this.radioExistingReport.Checked = true;
            this.radioExistingReport.Location = new System.Drawing.Point(4, 4);
            this.radioExistingReport.Name = "radioExistingReport";
            this.radioExistingReport.Size = new System.Drawing.Size(130, 17);
            this.radioExistingReport.TabIndex = 0;
            this.radioExistingReport.TabStop = true;
            this.radioExistingReport.Text = "Modify Existing Report";
            this.radioExistingReport.UseVisualStyleBackColor = true;
            this.radioExistingReport.CheckedChanged += new System.EventHandler(this.radioExistingReport_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(251, 330);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Style:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 330);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Position:";
            // 
            // buttonClassGradesByAssignment
            // 
            this.buttonClassGradesByAssignment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClassGradesByAssignment.Location = new System.Drawing.Point(6, 49);
            this.buttonClassGradesByAssignment.Name = "buttonClassGradesByAssignment";
            this.buttonClassGradesByAssignment.Size = new System.Drawing.Size(169, 23);
            this.buttonClassGradesByAssignment.TabIndex = 0;
            this.buttonClassGradesByAssignment.Text = "Assignment Grade Averages";
            this.buttonClassGradesByAssignment.UseVisualStyleBackColor = true;
            this.buttonClassGradesByAssignment.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonClassGradesByAssignment.Click += new System.EventHandler(this.classReportDataOptions_Clicked);
            this.buttonClassGradesByAssignment.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonSubjectGradeAverages
            // 
            this.buttonSubjectGradeAverages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSubjectGradeAverages.Location = new System.Drawing.Point(6, 79);
            this.buttonSubjectGradeAverages.Name = "buttonSubjectGradeAverages";
            this.buttonSubjectGradeAverages.Size = new System.Drawing.Size(169, 23);
            this.buttonSubjectGradeAverages.TabIndex = 1;
            this.buttonSubjectGradeAverages.Text = "Subject Grade Averages";
            this.buttonSubjectGradeAverages.UseVisualStyleBackColor = true;
            this.buttonSubjectGradeAverages.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonSubjectGradeAverages.Click += new System.EventHandler(this.classReportDataOptions_Clicked);
            this.buttonSubjectGradeAverages.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonClassOptionStudentGradesWithNames
            // 
            this.buttonClassOptionStudentGradesWithNames.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClassOptionStudentGradesWithNames.Location = new System.Drawing.Point(6, 108);
            this.buttonClassOptionStudentGradesWithNames.Name = "buttonClassOptionStudentGradesWithNames";
            this.buttonClassOptionStudentGradesWithNames.Size = new System.Drawing.Size(169, 23);
            this.buttonClassOptionStudentGradesWithNames.TabIndex = 2;
            this.buttonClassOptionStudentGradesWithNames.Text = "Student Grades (With Names)";
            this.buttonClassOptionStudentGradesWithNames.UseVisualStyleBackColor = true;
            this.buttonClassOptionStudentGradesWithNames.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonClassOptionStudentGradesWithNames.Click += new System.EventHandler(this.classReportDataOptions_Clicked);
            this.buttonClassOptionStudentGradesWithNames.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonClassOptionStudentGradesWithoutNames
            // 
            this.buttonClassOptionStudentGradesWithoutNames.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClassOptionStudentGradesWithoutNames.Location = new System.Drawing.Point(6, 138);
            this.buttonClassOptionStudentGradesWithoutNames.Name = "buttonClassOptionStudentGradesWithoutNames";
            this.buttonClassOptionStudentGradesWithoutNames.Size = new System.Drawing.Size(169, 23);
            this.buttonClassOptionStudentGradesWithoutNames.TabIndex = 3;
            this.buttonClassOptionStudentGradesWithoutNames.Text = "Student Grades (No names)";
            this.buttonClassOptionStudentGradesWithoutNames.UseVisualStyleBackColor = true;
            this.buttonClassOptionStudentGradesWithoutNames.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonClassOptionStudentGradesWithoutNames.Click += new System.EventHandler(this.classReportDataOptions_Clicked);
            this.buttonClassOptionStudentGradesWithoutNames.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonClassOptionClassName
            // 
            this.buttonClassOptionClassName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClassOptionClassName.Location = new System.Drawing.Point(6, 19);
            this.buttonClassOptionClassName.Name = "buttonClassOptionClassName";
            this.buttonClassOptionClassName.Size = new System.Drawing.Size(82, 23);
            this.buttonClassOptionClassName.TabIndex = 4;
            this.buttonClassOptionClassName.Text = "Class Name";
            this.buttonClassOptionClassName.UseVisualStyleBackColor = true;
            this.buttonClassOptionClassName.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonClassOptionClassName.Click += new System.EventHandler(this.classReportDataOptions_Clicked);
            this.buttonClassOptionClassName.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // buttonClassOptionCurrentDate
            // 
            this.buttonClassOptionCurrentDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClassOptionCurrentDate.Location = new System.Drawing.Point(94, 19);
            this.buttonClassOptionCurrentDate.Name = "buttonClassOptionCurrentDate";
            this.buttonClassOptionCurrentDate.Size = new System.Drawing.Size(81, 23);
            this.buttonClassOptionCurrentDate.TabIndex = 5;
            this.buttonClassOptionCurrentDate.Text = "Current Date";
            this.buttonClassOptionCurrentDate.UseVisualStyleBackColor = true;
            this.buttonClassOptionCurrentDate.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonClassOptionCurrentDate.Click += new System.EventHandler(this.classReportDataOptions_Clicked);
            this.buttonClassOptionCurrentDate.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // groupClassReportOptions
            // 
            this.groupClassReportOptions.Controls.Add(this.buttonClassOptionCurrentDate);
            this.groupClassReportOptions.Controls.Add(this.buttonClassOptionClassName);
            this.groupClassReportOptions.Controls.Add(this.buttonClassGradesByAssignment);
            this.groupClassReportOptions.Controls.Add(this.buttonClassOptionStudentGradesWithoutNames);
            this.groupClassReportOptions.Controls.Add(this.buttonSubjectGradeAverages);
            this.groupClassReportOptions.Controls.Add(this.buttonClassOptionStudentGradesWithNames);
            this.groupClassReportOptions.Location = new System.Drawing.Point(290, 102);
            this.groupClassReportOptions.Name = "groupClassReportOptions";
            this.groupClassReportOptions.Size = new System.Drawing.Size(190, 222);
            this.groupClassReportOptions.TabIndex = 25;
            this.groupClassReportOptions.TabStop = false;
            this.groupClassReportOptions.Text = "Class Report Options";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(290, 535);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 24;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textDescription
            // 
            this.textDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textDescription.Location = new System.Drawing.Point(7, 53);
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            this.textDescription.Size = new System.Drawing.Size(543, 43);
            this.textDescription.TabIndex = 26;
            this.textDescription.Text = resources.GetString("textDescription.Text");
            // 
            // buttonDeleteReport
            // 
            this.buttonDeleteReport.Location = new System.Drawing.Point(408, 24);
            this.buttonDeleteReport.Name = "buttonDeleteReport";
            this.buttonDeleteReport.Size = new System.Drawing.Size(142, 23);
            this.buttonDeleteReport.TabIndex = 27;
            this.buttonDeleteReport.Text = "Delete Selected Report";
            this.buttonDeleteReport.UseVisualStyleBackColor = true;
            this.buttonDeleteReport.Click += new System.EventHandler(this.buttonDeleteReport_Click);
            // 
            // buttonGradesByWeights
            // 
            this.buttonGradesByWeights.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGradesByWeights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGradesByWeights.Location = new System.Drawing.Point(138, 191);
            this.buttonGradesByWeights.Name = "buttonGradesByWeights";
            this.buttonGradesByWeights.Size = new System.Drawing.Size(124, 23);
            this.buttonGradesByWeights.TabIndex = 20;
            this.buttonGradesByWeights.Text = "Grades by Weights";
            this.toolTip.SetToolTip(this.buttonGradesByWeights, "Grades broken into each grade weight category.");
            this.buttonGradesByWeights.UseVisualStyleBackColor = true;
            this.buttonGradesByWeights.MouseLeave += new System.EventHandler(this.MouseLeaveButton);
            this.buttonGradesByWeights.Click += new System.EventHandler(this.reportDataOptions_Clicked);
            this.buttonGradesByWeights.MouseEnter += new System.EventHandler(this.MouseEnterButton);
            // 
            // NewReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 570);
            this.Controls.Add(this.buttonDeleteReport);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.buttonItalicTags);
            this.Controls.Add(this.groupClassReportOptions);
            this.Controls.Add(this.buttonBoldTags);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonAlignRight);
            this.Controls.Add(this.buttonAlignCenter);
            this.Controls.Add(this.buttonAlignLeft);
            this.Controls.Add(this.comboBoxExistingReports);
            this.Controls.Add(this.textReportName);
            this.Controls.Add(this.labelExistingReport);
            this.Controls.Add(this.labelReportName);
            this.Controls.Add(this.panelNewOrExistingReport);
            this.Controls.Add(this.textReportContent);
            this.Controls.Add(this.groupStudentReportOptions);
            this.Controls.Add(this.buttonSaveReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewReport";
            this.ShowInTaskbar = false;
            this.Text = "Create and View Reports";
            this.groupStudentReportOptions.ResumeLayout(false);
            this.panelNewOrExistingReport.ResumeLayout(false);
            this.panelNewOrExistingReport.PerformLayout();
            this.groupClassReportOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Container that owns non-control components such as the tooltip; it stays null until
        /// InitializeComponent creates it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public NewReport()
        {
            // Nothing has been saved yet, so a caller that reads ReportAdded after Cancel sees
            // false.
            _added = false;
            reportChangeCount = 0;
            // Must run before PopulateReportDropdown, because the drop-down it binds is created
            // here.
            InitializeComponent();
            //fill in the existing reports for the drop down combobox
            PopulateReportDropdown();
        }

        // <summary>
        // This function populates the report names drop down with
        // every available report. Since we only want to show a report
        // that has data to report, we need to populate this while 
        // other communications are open.
        // </summary>
        private void PopulateReportDropdown()
        {
            //get the list of available reports
            reportNames = DADB.GetReports(true);

            //change the available reports in the drop down menu
            comboBoxExistingReports.ValueMember = "ID";
            // Set before DataSource so the list shows each report's Name from the first binding.
            comboBoxExistingReports.DisplayMember = "Name";
            // Binding the list can change the selection and raise SelectedIndexChanged, which runs
            // UpdateReportTextbox and replaces the editor's text with the selected report. Delete
            // calls this again, so the editor then reloads from the new list.
            comboBoxExistingReports.DataSource = reportNames;
        }

        // <summary>
        // This function handles the formatting options for the report.
        // This allows you to format with things like bold, italic, align 
        // to the left, center, and right.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void formatOptions_Clicked(object sender, EventArgs e)
        {
            //was the align center button clicked?
            if (sender.Equals(buttonAlignCenter))
            {
                // Using += reads the current selection, appends the tag pair and writes the result
                // back, so selected text is kept and the empty tags follow it. Selecting "Hi" and
                // clicking Center gives "Hi <center> </center> "; with nothing selected the pair
                // is inserted at the caret.
                textReportContent.SelectedText += " <center> </center> ";
            }
            //was the align left button clicked?
            else if (sender.Equals(buttonAlignLeft))
            {
                // Same append-after-selection behaviour as the center tags.
                textReportContent.SelectedText += " <left> </left> ";
            }
            //was the align right button clicked?
            else if (sender.Equals(buttonAlignRight))
            {
                // Same append-after-selection behaviour as the center tags.
                textReportContent.SelectedText += " <right> </right> ";
            }
            //was the bold tags button clicked?
            else if (sender.Equals(buttonBoldTags))
            {
                // Selecting "Hi" and clicking Bold gives "Hi <b> </b> ", so the user types inside
                // the pair rather than the selection being wrapped.
                textReportContent.SelectedText += " <b> </b> ";
            }
            //was the italic tags button clicked?
            else if (sender.Equals(buttonItalicTags))
            {
                // Same append-after-selection behaviour as the bold tags.
                textReportContent.SelectedText += " <i> </i> ";
            }
        }

        // <summary>
        // This function handles the report data options butons being clicked.
        // Certain data fields can appear on both report types and some data
        // fields that can be found only on report types.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void reportDataOptions_Clicked(object sender, EventArgs e)
        {
            //was the student name option clicked?
            if (sender.Equals(buttonStudentName))
            {
                // Plain assignment replaces any selection with the marker: selecting "Hi" and
                // clicking gives " <!--StudentName--> " where "Hi" was. Every student option in
                // this method behaves this way.
                textReportContent.SelectedText = " <!--StudentName--> ";
            }
            //was the unexcused absences option clicked?
            else if (sender.Equals(buttonUnexcusedAbsenses))
            {
                // Each marker is padded with a space on both sides, so inserting it next to a word
                // does not merge the two.
                textReportContent.SelectedText = " <!--AbsentUnexcused--> ";
            }
            //was the overall grade option clicked?
            else if (sender.Equals(buttonOverallGrade))
            {
                textReportContent.SelectedText = " <!--OverallGrade--> ";
            }
            //was the unexcused tardies option clicked?
            else if (sender.Equals(buttonUnexcusedTardies))
            {
                textReportContent.SelectedText = " <!--TardyUnexcused--> ";
            }
            //was the assignment grades grid option clicked?
            else if (sender.Equals(buttonStudentAssignmentGrades))
            {
                textReportContent.SelectedText = " <!--AssignmentGrades--> ";
            }
            //was the grades by subject grid option clicked?
            else if (sender.Equals(buttonGradesBySubjectGrid))
            {
                textReportContent.SelectedText = " <!--SubjectGradeGrid--> ";
            }
            //was the excused absences option clicked?
            else if (sender.Equals(buttonExcusedAbsenses))
            {
                textReportContent.SelectedText = " <!--AbsentExcused--> ";
            }
            //was the excused tardies option clicked?
            else if (sender.Equals(buttonExcusedTardies))
            {
                textReportContent.SelectedText = " <!--TardyExcused--> ";
            }
            //was the missing assignments option clicked?
            else if (sender.Equals(buttonMissingAssignments))
            {
                // Adds the missing-assignments marker; the same replacement rule applies.
                textReportContent.SelectedText = " <!--MissingAssignments--> ";
            }
            //was the missing class date option clicked?
            else if (sender.Equals(buttonLastAbsense))
            {
                //related elements dictate that we must warn the user this must be done
                DialogResult mixOfTags = MessageBox.Show(this,
                    "Selecting 'Missing Class Date' will prevent other report elements from appearing on this report.\n" +
                    "Only Class Name, Student Name, and Date can appear on the same report.\n\n" +
                    "Are you sure you want to add this report element?", "Confirm Report Element",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                // The default button is No (Button2), so pressing Enter declines and the editor is
                // left unchanged.
                if (mixOfTags == DialogResult.Yes)
                {
                    textReportContent.SelectedText = " <!--LastDayAbsent--> ";
                }
            }
            //was the grade weight option clicked?
            else if (sender.Equals(buttonOverallWeightedGrade))
            {
                // The weighted-grade markers below are inserted with no confirmation, unlike the
                // missing class date marker.
                textReportContent.SelectedText = " <!--OverallWeightedGrade--> ";
            }
            //was the assignments and grade weight option clicked?
            else if (sender.Equals(buttonGradeGridWithWeights))
            {
                textReportContent.SelectedText = " <!--AssignmentGradesWithWeightName--> ";
            }
            //was the percentage of total option clicked?
            else if (sender.Equals(buttonPercentGradeWeight))
            {
                textReportContent.SelectedText = " <!--WeightAndPercentLegend--> ";
            }
            //was the grades by weight type option clicked?
            else if (sender.Equals(buttonGradesByWeights))
            {
                // Clicks from senders not matched above fall through and do nothing.
                textReportContent.SelectedText = " <!--WeightGradeGrid--> ";
            }
        }

        // <summary>
        // This function handles the save report event.  It checks to see
        // if we are creating a new report or modifying an existing report.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void buttonSaveReport_Click(object sender, EventArgs e)
        {
            // Trimmed so that a name made only of spaces counts as empty and fails the check
            // below.
            String reportName = textReportName.Text.Trim();
            // Leading and trailing whitespace in the template is dropped before it is stored.
            String reportText = textReportContent.Text.Trim();
            // False means "overwrite the report chosen in the drop-down".
            bool createNew = radioCreateNewReport.Checked;

            // The user forgot to enter a name for this new report.
            if (createNew && reportName.Length < 1)
            {
                // Only new reports need a name; in modify mode the name box is hidden and ignored.
                MessageBox.Show(this, "Please enter a name for this report.", "Missing Report Name",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Returns without closing, so the user can type a name and save again.
                return;
            }

            // Check if the report name of a new report already exists.  If so,
            // ask the user to correct it (otherwise, let the user
            // save the report as new, or modify existing)
            if (!createNew || !DADB.ReportNameExists(reportName))
            {
                // True here means a new record is inserted under reportName. False means the
                // selected report's text is replaced by its ID; the hidden name box is not read
                // then.
                if (createNew)
                {
                    // Save as new report
                    DADB.AddNewReport(reportName, reportText);
                }
                else
                {
                    // Modify existing
                    DADB.SaveReportText((int)comboBoxExistingReports.SelectedValue, reportText);
                }

                // Reload our report structure in Velvito with
                // the new report data.
                Velvito.mainApp.velvitoReports1.populateReportOptions();
                // The main application's report options are reloaded before this confirmation, so
                // they already include the change when the user sees it.
                MessageBox.Show(this, "Report has been saved!", "Report Saved");
                // Set before Close so the opener can read it once the dialog has closed.
                ReportAdded = true;
                Close();
            }
            else // report name was found in database
            {
                // Reached only when creating a new report whose trimmed name DADB.ReportNameExists
                // reports as taken; in modify mode short-circuit evaluation skips that lookup. The
                // form stays open for a rename.
                MessageBox.Show(this, "This report name already exists." +
                    "\n\nPlease enter a different name and try again.",
                    "Duplicate Report Name", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// True after a successful save; cancelling or deleting a report leaves it unchanged. The
        /// setter is public, so the opener can also reset it.
        /// </summary>
        public bool ReportAdded
        {
            get { return _added; }
            set { _added = value; }
        }

        // <summary>
        // This function handles the determination of which report data
        // options to show based on if the user is creating or modifying a report.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void radioStudentReport_CheckedChanged(object sender, EventArgs e)
        {
            //if there is something placed in the report content box,
            //then warn the user that some report data options may not
            //work properly depending on what is in the text box since
            //it might be from another document type
            if (textReportContent.Text.Trim().Length > 0)
            {
                //increment the show count and make sure we show evey other time
                reportChangeCount++;
                // The warning appears on odd counts only: the 1st and 3rd changes with content
                // show it, the 2nd and 4th do not. Changes made while the editor is empty don't
                // advance the count.
                if (reportChangeCount % 2 != 0)
                {
                    // Built in pieces and shown as a single message in the dialog below.
                    string warnMixTypes = "It is not recommended to mix certain Class Report and Student Report elements ";
                    warnMixTypes += "into a single report, and Student identities may be revealed in the report option. ";
                    warnMixTypes += "Please review any reports with mixed Class and Student elements to ensure personal ";
                    warnMixTypes += "student information is not made available to other students.";
                    MessageBox.Show(this, warnMixTypes, "Mixing Report Types",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        // <summary>
        // This function handles if we are creating a new report
        // or modifying an existing one.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void radioExistingReport_CheckedChanged(object sender, EventArgs e)
        {
            //if we are modifying a report, show a drop down box otherwise we need to name it
            if (radioExistingReport.Checked)
            {
                // Modify mode: the drop-down chooses the target, so the name fields are hidden.
                comboBoxExistingReports.Visible = true;
                labelExistingReport.Visible = true;
                labelReportName.Visible = false;
                textReportName.Visible = false;
            }
            else
            {
                // Create mode: the report is identified by the typed name instead of the
                // drop-down.
                comboBoxExistingReports.Visible = false;
                labelExistingReport.Visible = false;
                labelReportName.Visible = true;
                textReportName.Visible = true;
            }

            //if we are modifying an existing report, we should a delete button for the report
            //as well.  Then we disable that when we are in the "create new report" option.
            if (comboBoxExistingReports.Visible)
            {
                // Delete acts on the drop-down's selection, so it is shown only when the drop-down
                // is visible.
                buttonDeleteReport.Visible = true;
            }
            else
            {
                // Hidden in create mode, so a delete cannot target a report the user cannot see
                // selected.
                buttonDeleteReport.Visible = false;
            }
        }

        // <summary>
        // This function handles when the existing reports drop down is changed.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void comboBoxExistingReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            //whenever the drop down menu chnages, we need to update the
            //report text area with that current reports content
            UpdateReportTextbox();
        }

        // <summary>
        // This function is called when we need to update the report content
        // section.
        // </summary>
        private void UpdateReportTextbox()
        {
            //if the null or the "add new type" isnt selected, then populate
            //the text box with the report that has been selected
            Report thisReport;
            // Index into the drop-down, which matches the position in reportNames because that
            // list is its DataSource.
            int selected = comboBoxExistingReports.SelectedIndex;

            // The first entry of the list is treated as a blank slot: the editor is cleared
            // instead of being loaded from a report.
            if (selected == 0) //if the null or "add new type" is selected, blank out the text box
            {
                textReportContent.Text = String.Empty;
                return;
            }

            //now, make sure the text box shows what the report stands for.
            thisReport = (Report)reportNames[comboBoxExistingReports.SelectedIndex];
            // Overwrites the editor, including any unsaved edits; for example, picking index 2
            // shows reportNames[2].Text.
            textReportContent.Text = thisReport.Text;
        }

        // <summary>
        // This function handles the mouse hover over the option buttons.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void MouseEnterButton(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = System.Drawing.Color.LightGreen;
        }

        // <summary>
        // This function handles the mouse leave event from the option buttons.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void MouseLeaveButton(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = System.Drawing.Color.Transparent;
        }

        // <summary>
        // This function handles the custom class report event.
        // </summary>
        // <param name="sender"> The object sending the event. </param>
        // <param name="e"> The event that was sent. </param>
        private void classReportDataOptions_Clicked(object sender, EventArgs e)
        {
            //was the class name option button clicked?
            if (sender.Equals(buttonClassOptionClassName))
            {
                // Like the formatting buttons, the class options use +=, so any selected text is
                // kept and the marker is appended after it rather than replacing it.
                textReportContent.SelectedText += " <!--ClassName--> ";
            }
            //was the current date option button clicked?
            else if (sender.Equals(buttonClassOptionCurrentDate))
            {
                // Appends the current-date marker after the selection.
                textReportContent.SelectedText += " <!--CurrentDate--> ";
            }
            //was the class grades by assignment option button clicked?
            else if (sender.Equals(buttonClassGradesByAssignment))
            {
                textReportContent.SelectedText += " <!--ClassGradesByAssignment--> ";
            }
            //was the student grades with names option button clicked?
            else if (sender.Equals(buttonClassOptionStudentGradesWithNames))
            {
                // Inserts the student-grades marker that includes names; the other student-grades
                // button inserts the version without names.
                textReportContent.SelectedText += " <!--StudentGradesWithNames--> ";
            }
            //was the student grades without names option button clicked?
            else if (sender.Equals(buttonClassOptionStudentGradesWithoutNames))
            {
                textReportContent.SelectedText += " <!--StudentGradesWithoutNames--> ";
            }
            //was the grade averages by subjects option button clicked?
            else if (sender.Equals(buttonSubjectGradeAverages))
            {
                // Appends the class-by-subject marker; senders not matched above do nothing.
                textReportContent.SelectedText += " <!--ClassGradesBySubject--> ";
            }
        }

        /// <summary>
        /// This function handles the button cancel click option.
        /// </summary>
        /// <param name="sender"> The object which sent the event. </param>
        /// <param name="e"> The event being sent to the function. </param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; nothing is written to the database, and ReportAdded keeps
            // whatever value it already had.
            Close();
        }

        /// <summary>
        /// This function handles the operation of deleting a report from
        /// the database.
        /// </summary>
        /// <param name="sender"> The object which sent the event. </param>
        /// <param name="e"> The event being sent to the function. </param>
        private void buttonDeleteReport_Click(object sender, EventArgs e)
        {
            //get the id of the report to delete
            int reportId = (int)comboBoxExistingReports.SelectedValue;
            //delete the report from the database
            DADB.DeleteReport(reportId);
            //clear and refill the report data structures
            PopulateReportDropdown();
            //clear and refill the reports data structure in memory
            Velvito.mainApp.velvitoReports1.populateReportOptions();
        }

    }

}
