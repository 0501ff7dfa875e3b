using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Elvezo
{
	/// <summary>
	/// This class provides copy
	/// and merge functionality to take a class from a past term
	/// and allow it to persist in the current term.
	/// </summary>
	public class ClassTermSplitter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox _textCopyAndMergeText;
		private System.Windows.Forms.Label _labelSelectSourceClass;
		private System.Windows.Forms.ComboBox _comboAllExistingClasses;
		private System.Windows.Forms.Label _labelNewClassName;
		private System.Windows.Forms.TextBox _textNewClassName;
		private System.Windows.Forms.Label _labelNewClassExample;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components = null;

		public ClassTermSplitter()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();

			//
			// Populate combo box with list of classes from this database.
			//
			_comboAllExistingClasses.DisplayMember = "CLASS_NAME";
			_comboAllExistingClasses.ValueMember = "CLASS_ID";
			// DisplayMember and ValueMember are set before DataSource so the list binds to the
			// name and ID columns at once.
			_comboAllExistingClasses.DataSource = Velvito.ALL_CLASSES;
			// Leaves the read-only intro text with no highlighted selection when the dialog opens.
			_textCopyAndMergeText.Select(0,0);
			_textCopyAndMergeText.SelectionLength = 0;
		}//ClassTermSplitter()

		private void CancelPressed(object sender, EventArgs e)
		{
			Close();
		}//CancelPressed(..)

		private void CopyPressed(object sender, EventArgs e)
		{
			CopyNewClass();
		}//CopyPressed(..)

		/// <summary>
		/// Handle copying of a class to new name in new term.
		/// </summary>
		private void CopyNewClass()
		{
			// Leading and trailing spaces are trimmed before the length check, so "  ab " fails as
			// two characters.
			string sNewClassName = _textNewClassName.Text.Trim();
			if (sNewClassName.Length < 3)
			{
				MessageBox.Show(this,
					"Class names must be at least three characters long.\n\n" + 
					"Please enter the full class name and try again.",
					"Invalid Class Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}//if..

			else if (DADB.ClassExists(sNewClassName))
			{
				MessageBox.Show(this,
					"A class with this name already exists.\n\n" + 
					"Please change the name and try again.",
					"Duplicate Classname Detected", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}//else if..

			else
			{
				//				DIALOG BOX IS VALIDATED, NOW DO THE ACTUAL COPYING
				//////////////////////////////////////////////////////////////////
				// 1.  Occurs regardless -- create the new class
				// 2.  Get class from previous class
				// 3.  Copy subjects to new class from old class
				// 4.  By grading type -- Create [Final: Math 7A1] assignment in this class
				// 5.  By assignments -- Copy values from old overall grades to final assignment
				// 6.  By subjects -- Copy values from subject grades to assignment
				///////////////////////////////////////////////////////////////////////
				int nNewClass = DADB.AddNewClass(sNewClassName);
				// SelectedValue is the CLASS_ID of the chosen row. With no classes at all the list
				// is empty and nothing is chosen: the new class is made from no class (0), empty.
				int nOldClass = (int) (_comboAllExistingClasses.SelectedValue ?? 0);
				DADB.CopyClassDetails(nOldClass, nNewClass);

				//////////////////////////////////////////////////
				// COPY SUBJECTS TO NEW CLASS
				//////////////////////////////////////////////////
				string[] asList = DADB.GetSubjectsInClass(nOldClass);
				for (int i = 0; i < asList.Length; i++)
				{
					DADB.AddSubject(nNewClass, asList[i]);
				}//for..
				///////////////////////////////////////
				// COPY PREVIOUS TERM GRADES TO NEW CLASS
				//////////////////////////////////////////
				if (checkBox1.Checked && Velvito.GRADING_TYPE == GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS)
				{
					// One final assignment per old class, titled with the old class name in
					// brackets, takes every student's overall percentage.
					string asName = "[Final: " + DADB.GetClassFromId(nOldClass) + "]";
					int assignmentNum = DADB.AddNewAssignment(nNewClass, asName, 0);
					SavePreviousTermGrade(nOldClass, nNewClass, assignmentNum);
				}//if..
				else if (checkBox1.Checked && Velvito.GRADING_TYPE == GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS)
				{
					//do subjects first
					ArrayList subjectList = DADB.GetSubjectsArrayList(nOldClass, true);
					// One final assignment is made per subject of the old class, each named with
					// the old class and the subject, so subject grades stay separate in the new
					// class.
					foreach (SubjectDO subject in subjectList)
					{
						string asName = "[Final: " + DADB.GetClassFromId(nOldClass) + 
									" (" + subject.SUBJECT_NAME + ")]";
						int assignmentNum = DADB.AddNewAssignment(nNewClass, asName, 0);
						SavePreviousTermSubjectGrade(nOldClass, nNewClass, assignmentNum, subject.SUBJECT_ID);
					}
				}//else if..

				///////////////////////////////////////////////////////////
				// TIME TO RE-INITIALIZE THE PROGRAM STARTING WITH A -1 CLASS
				///////////////////////////////////////////////////////////
				Velvito.mainApp.DatabaseImportedTasks();  

				Close();
			}//else..
		}//CopyNewClass()

		public void SavePreviousTermGrade(int oldClass, int newClass, int assignmentNumber)
		{
			DataSet studentList = DADB.GetStudentsInClass(oldClass);
			double numerator = 0;
			double denominator = 0;
			
			//////////////////////////////////////////
			// FOR EACH STUDENT, RETRIEVE THIS VALUE
			//////////////////////////////////////////
			foreach (DataRow row in studentList.Tables["student_names"].Rows)
			{
				string fname = (string) row["fname"];
				string lname = (string) row["lname"];
				// Totals are reset per student so one student's points never carry into the next.
				denominator = 0;
				numerator = 0;
				// Each student is looked up by first and last name, so two students sharing both
				// names in the old class would draw the same scores.
				DataSet grades = DADB.GetOverallGradeByAssignmentForStudent(fname, lname, oldClass);
				if (grades.Tables["student_scores"].Rows.Count <= 0)
				{
					continue;
				}
				if (grades == null)
				{
					continue;
				}

				// SUMMARIZE THE SCORE VALUES AND THE ACCEPTABLE VALUES
				// MAKE SURE THAT ALL SCORE VALUES ARE NOT NULL
				for (int i = 0; i < grades.Tables["student_scores"].Rows.Count; i++)
				{
					if (grades.Tables["student_scores"].Rows[i]["score"] != DBNull.Value)
					{
						string score = (string) grades.Tables["student_scores"].Rows[i]["score"];
						if (score.IndexOf('/') >= 1)
						{
							string[] parts = score.Split('/');
							numerator += Double.Parse(parts[0]);
							denominator += Double.Parse(parts[1]);
						}//if..
					}//if..
				}//for..
				// Percent of summed points, rounded to three places. Example: 23 / 30 * 100 =
				// 76.667. If no score contained a slash the denominator stays 0: the student then
				// gets no entry, as with no scores at all.
				if (denominator == 0)
				{
					continue;
				}
				double grade = Math.Round(((numerator / denominator) * 100.0), 3);

				// CREATE/SET THE NEW GRADE IN THE NEW CLASS
				DADB.SaveNonGradedScore(newClass, fname, lname, grade + "%", assignmentNumber);
			}//foreach..
		}//SavePreviousTermGrade(..)

		private void SavePreviousTermSubjectGrade(int oldClass, int newClass, int assignmentNumber, int subjectId)
		{
			DataSet studentList = DADB.GetStudentsInClass(oldClass);

			foreach(DataRow row in studentList.Tables["student_names"].Rows)
			{
				string fname = (string) row["fname"];
				string lname = (string) row["lname"];

				DataSet scores = DADB.GetScoresByStudentAndSubject(oldClass, subjectId, fname, lname);
				// Students with no scores in this subject get no entry in the new assignment.
				if (scores.Tables["student_scores"].Rows.Count > 0)
				{
					double denom = 0.0;
					double numer = 0.0;
					foreach(DataRow scoreRow in scores.Tables["student_scores"].Rows)
					{
						// As in SavePreviousTermGrade, only "earned/possible" text is counted; a
						// null score or one without a slash is left out.
						string score = scoreRow["score"].ToString();
						if (score.IndexOf('/') < 1)
						{
							continue;
						}
						string[] parts = score.Split('/');
						numer += Double.Parse(parts[0]);
						denom += Double.Parse(parts[1]);
					}//foreach..
					// No possible points (no counted score, or only 0/0): no entry, as with no scores.
					if (denom == 0)
					{
						continue;
					}

					///////////////////
					// SAVE SCORE
					///////////////////
					double gradePercent = Math.Round((numer / denom) * 100.0, 3);
					DADB.SaveNonGradedScore(newClass, fname, lname, 
								gradePercent + "%", assignmentNumber);
				}//if..
			}//foreach..
		}//SavePreviousTermSubjectGrade(..)

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager
                (typeof(ClassTermSplitter));
            this._textCopyAndMergeText = new System.Windows.Forms.TextBox();
            this._labelSelectSourceClass = new System.Windows.Forms.Label();
            this._comboAllExistingClasses = new System.Windows.Forms.ComboBox();
            this._labelNewClassName = new System.Windows.Forms.Label();
            this._textNewClassName = new System.Windows.Forms.TextBox();
            this._labelNewClassExample = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // _textCopyAndMergeText
            // 
            this._textCopyAndMergeText.BackColor = System.Drawing.SystemColors.Control;
            this._textCopyAndMergeText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._textCopyAndMergeText.Location = new System.Drawing.Point(12, 12);
            this._textCopyAndMergeText.Multiline = true;
            this._textCopyAndMergeText.Name = "_textCopyAndMergeText";
            this._textCopyAndMergeText.ReadOnly = true;
            this._textCopyAndMergeText.Size = new System.Drawing.Size(389, 65);
            this._textCopyAndMergeText.TabIndex = 0;
            this._textCopyAndMergeText.Text = resources.GetString("_textCopyAndMergeText.Text");
            // 
            // _labelSelectSourceClass
            // 
            this._labelSelectSourceClass.AutoSize = true;
            this._labelSelectSourceClass.Location = new System.Drawing.Point(12, 97);
            this._labelSelectSourceClass.Name = "_labelSelectSourceClass";
            this._labelSelectSourceClass.Size = new System.Drawing.Size(105, 13);
            this._labelSelectSourceClass.TabIndex = 1;
            this._labelSelectSourceClass.Text = "Select class to copy:";
            // 
            // _comboAllExistingClasses
            // 
            this._comboAllExistingClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboAllExistingClasses.FormattingEnabled = true;
            this._comboAllExistingClasses.Location = new System.Drawing.Point(123, 97);
            this._comboAllExistingClasses.Name = "_comboAllExistingClasses";
            this._comboAllExistingClasses.Size = new System.Drawing.Size(174, 21);
            this._comboAllExistingClasses.TabIndex = 2;
            this.toolTip1.SetToolTip(this._comboAllExistingClasses, "Original existing class to copy from.");
            // 
            // _labelNewClassName
            // 
            this._labelNewClassName.AutoSize = true;
            this._labelNewClassName.Location = new System.Drawing.Point(12, 127);
            this._labelNewClassName.Name = "_labelNewClassName";
            this._labelNewClassName.Size = new System.Drawing.Size(103, 13);
            this._labelNewClassName.TabIndex = 3;
            this._labelNewClassName.Text = "Name of New Class:";
            // 
            // _textNewClassName
            // 
            this._textNewClassName.Location = new System.Drawing.Point(123, 127);
            this._textNewClassName.Name = "_textNewClassName";
            this._textNewClassName.Size = new System.Drawing.Size(174, 20);
            this._textNewClassName.TabIndex = 4;
            this.toolTip1.SetToolTip(this._textNewClassName, "Name of new class to copy data into.");
            // 
            // _labelNewClassExample
            // 
            this._labelNewClassExample.AutoSize = true;
            this._labelNewClassExample.Location = new System.Drawing.Point(120, 150);
            this._labelNewClassExample.Name = "_labelNewClassExample";
            this._labelNewClassExample.Size = new System.Drawing.Size(254, 13);
            this._labelNewClassExample.TabIndex = 5;
            this._labelNewClassExample.Text = "Example:  Math Class Term 2, Composition Quarter 3";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(123, 175);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(181, 17);
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "Copy overall grades to new class";
            this.toolTip1.SetToolTip(this.checkBox1, "If checked, overall grades will be listed as additional assignments.  Otherwise"
                    + ", only student data is copied to the new class.");
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(326, 206);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Copy";
            this.toolTip1.SetToolTip(this.button1, "Create new class and close this dialog.");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.CopyPressed);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(245, 206);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 8;
            this._buttonCancel.Text = "Cancel";
            this.toolTip1.SetToolTip(this._buttonCancel, "Do not create new class; close this dialog.");
            this._buttonCancel.UseVisualStyleBackColor = true;
            this._buttonCancel.Click += new System.EventHandler(this.CancelPressed);
            // 
            // ClassTermSplitter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 241);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this._labelNewClassExample);
            this.Controls.Add(this._textNewClassName);
            this.Controls.Add(this._labelNewClassName);
            this.Controls.Add(this._comboAllExistingClasses);
            this.Controls.Add(this._labelSelectSourceClass);
            this.Controls.Add(this._textCopyAndMergeText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClassTermSplitter";
            this.ShowInTaskbar = false;
            this.Text = "Copy and Merge Class";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}//class
}//namespace
