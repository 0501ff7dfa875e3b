/*
 * Collects a name, subject, weight category, due date and graded flag for a new assignment in the
 * class held in Velvito.SELECTED_CLASS, and saves it through DADB. The constructor binds both
 * combo boxes before the form loads. DialogLoad then closes the dialog when no class is open.
 * AddAssignmentClicked checks the name against the class's gradebook headers, saves the
 * assignment, reloads the gradebook and closes.
 */
using System;
using System.Windows.Forms;
using Elvezo.DataObjects;

namespace Elvezo
{
	/// <summary>
	/// Adds one assignment to the open class. Its callers refresh nothing, so after saving the
	/// dialog reloads the gradebook, where the assignment becomes a column.
	/// </summary>
	public class AddNewAssignmentDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label _labelAssignmentName;
		private System.Windows.Forms.TextBox _textAssignmentName;
		private System.Windows.Forms.Label _labelSubject;
		private System.Windows.Forms.ComboBox _comboSubject;
		private System.Windows.Forms.Label _labelWeight;
		private System.Windows.Forms.ComboBox _comboWeight;
		private System.Windows.Forms.Label _labelDueDate;
		private System.Windows.Forms.DateTimePicker _dateDue;
		private System.Windows.Forms.CheckBox _checkGraded;
		private System.Windows.Forms.Button _buttonAddAssignment;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.ToolTip _toolTip;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region constructors
		public AddNewAssignmentDialog()
		{
			InitializeComponent();

			// ALL_SUBJECTS holds the open class's subjects; the weight list its grade categories.
			_comboSubject.DisplayMember = "SUBJECT_NAME";
			// With ValueMember set, SelectedValue yields the SUBJECT_ID that AddAssignmentClicked
			// unboxes to int.
			_comboSubject.ValueMember = "SUBJECT_ID";
			_comboSubject.DataSource = Velvito.ALL_SUBJECTS;
			_comboWeight.DisplayMember = "NameAndWeight";
			_comboWeight.ValueMember = "Id";
			// The list is bound during construction, so it reflects whatever class is open at that
			// moment. SelectedValue then yields the weight Id that AddAssignmentClicked unboxes to
			// int.
			_comboWeight.DataSource = DADB.GetWeightsForClass(Velvito.SELECTED_CLASS, true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._labelAssignmentName = new System.Windows.Forms.Label();
			this._textAssignmentName = new System.Windows.Forms.TextBox();
			this._labelSubject = new System.Windows.Forms.Label();
			this._comboSubject = new System.Windows.Forms.ComboBox();
			this._labelWeight = new System.Windows.Forms.Label();
			this._comboWeight = new System.Windows.Forms.ComboBox();
			this._labelDueDate = new System.Windows.Forms.Label();
			this._dateDue = new System.Windows.Forms.DateTimePicker();
			this._checkGraded = new System.Windows.Forms.CheckBox();
			this._buttonAddAssignment = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			//
			//_labelAssignmentName
			//
			this._labelAssignmentName.AutoSize = true;
			this._labelAssignmentName.Location = new System.Drawing.Point(12, 15);
			this._labelAssignmentName.Name = "_labelAssignmentName";
			this._labelAssignmentName.TabIndex = 0;
			this._labelAssignmentName.Text = "Assignment Name:";
			//
			//_textAssignmentName
			//
			this._textAssignmentName.Location = new System.Drawing.Point(120, 12);
			this._textAssignmentName.Name = "_textAssignmentName";
			this._textAssignmentName.Size = new System.Drawing.Size(200, 20);
			this._textAssignmentName.TabIndex = 1;
			this._toolTip.SetToolTip(this._textAssignmentName, "The name of the assignment, shown as a column in the gradebook.");
			//
			//_labelSubject
			//
			this._labelSubject.AutoSize = true;
			this._labelSubject.Location = new System.Drawing.Point(12, 41);
			this._labelSubject.Name = "_labelSubject";
			this._labelSubject.TabIndex = 2;
			this._labelSubject.Text = "Subject:";
			//
			//_comboSubject
			//
			this._comboSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboSubject.FormattingEnabled = true;
			this._comboSubject.Location = new System.Drawing.Point(120, 38);
			this._comboSubject.Name = "_comboSubject";
			this._comboSubject.Size = new System.Drawing.Size(200, 21);
			this._comboSubject.TabIndex = 3;
			this._toolTip.SetToolTip(this._comboSubject, "The subject this assignment counts toward.");
			//
			//_labelWeight
			//
			this._labelWeight.AutoSize = true;
			this._labelWeight.Location = new System.Drawing.Point(12, 68);
			this._labelWeight.Name = "_labelWeight";
			this._labelWeight.TabIndex = 4;
			this._labelWeight.Text = "Weight Category:";
			//
			//_comboWeight
			//
			this._comboWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboWeight.FormattingEnabled = true;
			this._comboWeight.Location = new System.Drawing.Point(120, 65);
			this._comboWeight.Name = "_comboWeight";
			this._comboWeight.Size = new System.Drawing.Size(200, 21);
			this._comboWeight.TabIndex = 5;
			this._toolTip.SetToolTip(this._comboWeight, "The weighted grade category this assignment counts toward.");
			//
			//_labelDueDate
			//
			this._labelDueDate.AutoSize = true;
			this._labelDueDate.Location = new System.Drawing.Point(12, 95);
			this._labelDueDate.Name = "_labelDueDate";
			this._labelDueDate.TabIndex = 6;
			this._labelDueDate.Text = "Due Date:";
			//
			//_dateDue
			//
			this._dateDue.Location = new System.Drawing.Point(120, 92);
			this._dateDue.Name = "_dateDue";
			this._dateDue.Size = new System.Drawing.Size(200, 20);
			this._dateDue.TabIndex = 7;
			//
			//_checkGraded
			//
			this._checkGraded.AutoSize = true;
			this._checkGraded.Checked = true;
			this._checkGraded.CheckState = System.Windows.Forms.CheckState.Checked;
			this._checkGraded.Location = new System.Drawing.Point(120, 118);
			this._checkGraded.Name = "_checkGraded";
			this._checkGraded.TabIndex = 8;
			this._checkGraded.Text = "Graded";
			this._toolTip.SetToolTip(this._checkGraded, "Clear this if the assignment is not graded.");
			this._checkGraded.UseVisualStyleBackColor = true;
			//
			//_buttonAddAssignment
			//
			this._buttonAddAssignment.Location = new System.Drawing.Point(215, 148);
			this._buttonAddAssignment.Name = "_buttonAddAssignment";
			this._buttonAddAssignment.Size = new System.Drawing.Size(105, 23);
			this._buttonAddAssignment.TabIndex = 10;
			this._buttonAddAssignment.Text = "Add Assignment!";
			this._toolTip.SetToolTip(this._buttonAddAssignment, "Add this assignment to the open class.");
			this._buttonAddAssignment.UseVisualStyleBackColor = true;
			this._buttonAddAssignment.Click += new System.EventHandler(this.AddAssignmentClicked);
			//
			//_buttonCancel
			//
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Location = new System.Drawing.Point(134, 148);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(75, 23);
			this._buttonCancel.TabIndex = 9;
			this._buttonCancel.Text = "Cancel";
			this._toolTip.SetToolTip(this._buttonCancel, "Do not add the assignment and close this window.");
			this._buttonCancel.UseVisualStyleBackColor = true;
			//
			//AddNewAssignmentDialog
			//
			this.AcceptButton = this._buttonAddAssignment;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.ClientSize = new System.Drawing.Size(334, 183);
			this.Controls.Add(this._buttonCancel);
			this.Controls.Add(this._buttonAddAssignment);
			this.Controls.Add(this._checkGraded);
			this.Controls.Add(this._dateDue);
			this.Controls.Add(this._labelDueDate);
			this.Controls.Add(this._comboWeight);
			this.Controls.Add(this._labelWeight);
			this.Controls.Add(this._comboSubject);
			this.Controls.Add(this._labelSubject);
			this.Controls.Add(this._textAssignmentName);
			this.Controls.Add(this._labelAssignmentName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddNewAssignmentDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Add New Assignment";
			this.Load += new System.EventHandler(this.DialogLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Assignments belong to a class, so with none open the dialog says so and closes.
		/// </summary>
		private void DialogLoad(object sender, EventArgs e)
		{
			if(Velvito.SELECTED_CLASS == 0)
			{
				MessageBox.Show(this, "Please open a class before adding assignments.",
					"No Open Class", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Closing from the Load handler ends the dialog before anything can be entered.
				Close();
			}
		}

		/// <summary>
		/// The name becomes a gradebook column beside "first name", "last name" and the bracketed
		/// grade columns, and a column name may not repeat, so such names are refused. Names are
		/// compared without case, as the class file does.
		/// </summary>
		private void AddAssignmentClicked(object sender, EventArgs e)
		{
			// Trimming stops surrounding spaces from making an empty name pass or from slipping
			// past the header comparison. For example, "  Quiz 1 " is checked and saved as "Quiz
			// 1".
			string name = _textAssignmentName.Text.Trim();
			// All three conditions must hold. The name must be non-empty and must not be wrapped
			// in brackets: "[Final]" fails, but "[Final" passes because only one end matches. No
			// header may equal it ignoring case, so "QUIZ 1" is refused when "Quiz 1" exists.
			bool valid = name.Length > 0 && !(name.StartsWith("[") && name.EndsWith("]")) &&
				!Array.Exists(DADB.GetGradebookHeaders(Velvito.SELECTED_CLASS),
					delegate(string column) { return String.Equals(column, name, StringComparison.OrdinalIgnoreCase); });
			if(!valid)
			{
				MessageBox.Show(this, "Please enter an assignment name that is not already in this class, is not " +
					"\"first name\" or \"last name\", and is not in [brackets].", "Invalid Assignment Name",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Nothing has been saved yet, and focus returns to the name box for correction.
				_textAssignmentName.Focus();
				return;
			}

			Assignment assignment = new Assignment();
			assignment.ClassId = Velvito.SELECTED_CLASS;
			assignment.Name = name;
			// These are unboxing casts, so each combo must hold a selection whose bound value is
			// an int.
			assignment.SubjectId = (int)_comboSubject.SelectedValue;
			assignment.WeightCategory = (int)_comboWeight.SelectedValue;
			// Only the date part is kept; the picker's time of day is dropped.
			assignment.DueDate = _dateDue.Value.Date;
			assignment.Graded = _checkGraded.Checked;
			DADB.SaveNewAssignment(assignment);

			// The callers refresh nothing, so the gradebook is rebuilt here to show the new column.
			Velvito.mainApp.reloadGradebook();
			// Close runs after the save and the reload, so an exception from either leaves the
			// dialog open.
			Close();
		}
		#endregion
	}
}
