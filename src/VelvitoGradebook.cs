/*
 * VelvitoGradebook is a WinForms control that shows the open class's gradebook in a grid bound to
 * the "gradebook" table of a DataSet, and writes cell edits back through a Gradebook object.
 * initGradebook builds that object for Velvito.SELECTED_CLASS, fills it, calculates grades and
 * binds it. After each binding, the name columns and any bracketed columns are locked and the name
 * columns are frozen. CellBeginEdit saves a cell's old text, and CellEndEdit compares the new text
 * with it to delete, update or insert the grade, then recalculates that student's row. The buttons
 * open modal dialogs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elvezo.Properties;

namespace Elvezo
{
    public class VelvitoGradebook : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Button _buttonNewAssignment;
        private Button _buttonNewStudent;
        private Label _labelGradebook;
        private ToolTip _toolTipGradebook;
        private Button buttonAddNewNote;
        private DataGridView _dataGridViewGradebook;

        /// <summary>
        /// Set in the constructor to the most recently created instance, so other code can reach
        /// the control without holding a reference.
        /// </summary>
        public static VelvitoGradebook gradebook;

        private DataObjects.Gradebook _grades;
        /// <summary>
        /// Set by CellBeginEdit to the cell's text before editing, or to an empty string for DBNull
        /// or "". CellEndEdit reads it, so it depends on CellBeginEdit running first.
        /// </summary>
        private string _editingCellCurrentValue;

        public VelvitoGradebook()
        {
            gradebook = this;
            InitializeComponent();
            // Must follow InitializeComponent, because it sets styles on _dataGridViewGradebook,
            // which is null until then.
            ApplySettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region -- Designer --

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._buttonNewAssignment = new System.Windows.Forms.Button();
            this._buttonNewStudent = new System.Windows.Forms.Button();
            this._labelGradebook = new System.Windows.Forms.Label();
            this._dataGridViewGradebook = new System.Windows.Forms.DataGridView();
            this._toolTipGradebook = new System.Windows.Forms.ToolTip(this.components);
            this.buttonAddNewNote = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewGradebook)).BeginInit();
            this.SuspendLayout();
            // 
            // _buttonNewAssignment
            // 
            this._buttonNewAssignment.Location = new System.Drawing.Point(6, 3);
            this._buttonNewAssignment.Name = "_buttonNewAssignment";
            this._buttonNewAssignment.Size = new System.Drawing.Size(133, 23);
            this._buttonNewAssignment.TabIndex = 2;
            this._buttonNewAssignment.Text = "Add New Assignment";
            this._toolTipGradebook.SetToolTip(this._buttonNewAssignment, "Add a new assignment to this class.");
            this._buttonNewAssignment.UseVisualStyleBackColor = true;
            this._buttonNewAssignment.Click += new System.EventHandler(this.AddAssignmentClicked);
            // 
            // _buttonNewStudent
            // 
            this._buttonNewStudent.Location = new System.Drawing.Point(145, 3);
            this._buttonNewStudent.Name = "_buttonNewStudent";
            this._buttonNewStudent.Size = new System.Drawing.Size(130, 23);
            this._buttonNewStudent.TabIndex = 3;
            this._buttonNewStudent.Text = "Add New Student";
            this._toolTipGradebook.SetToolTip(this._buttonNewStudent, "Add a new student to this class.");
            this._buttonNewStudent.UseVisualStyleBackColor = true;
            this._buttonNewStudent.Click += new System.EventHandler(this.AddStudentClicked);
            // 
            // _labelGradebook
            // 
            this._labelGradebook.AutoSize = true;
            this._labelGradebook.Location = new System.Drawing.Point(3, 41);
            this._labelGradebook.Name = "_labelGradebook";
            this._labelGradebook.Size = new System.Drawing.Size(88, 13);
            this._labelGradebook.TabIndex = 5;
            this._labelGradebook.Text = "Class Gradebook";
            // 
            // _dataGridViewGradebook
            // 
            this._dataGridViewGradebook.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._dataGridViewGradebook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dataGridViewGradebook.Location = new System.Drawing.Point(6, 57);
            this._dataGridViewGradebook.Name = "_dataGridViewGradebook";
            this._dataGridViewGradebook.Size = new System.Drawing.Size(613, 359);
            this._dataGridViewGradebook.TabIndex = 6;
            this._dataGridViewGradebook.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this._dataGridViewGradebook_CellBeginEdit);
            this._dataGridViewGradebook.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._dataGridViewGradebook_CellEndEdit);
            this._dataGridViewGradebook.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this._dataGridViewGradebook_DataBindingComplete);
            // 
            // buttonAddNewNote
            // 
            this.buttonAddNewNote.Location = new System.Drawing.Point(281, 3);
            this.buttonAddNewNote.Name = "buttonAddNewNote";
            this.buttonAddNewNote.Size = new System.Drawing.Size(130, 23);
            this.buttonAddNewNote.TabIndex = 7;
            this.buttonAddNewNote.Text = "Add/View Notes";
            this._toolTipGradebook.SetToolTip(this.buttonAddNewNote, "Add a new note to a student or entire class.");
            this.buttonAddNewNote.UseVisualStyleBackColor = true;
            this.buttonAddNewNote.Click += new System.EventHandler(this.buttonAddNewNote_Click);
            // 
            // VelvitoGradebook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonAddNewNote);
            this.Controls.Add(this._dataGridViewGradebook);
            this.Controls.Add(this._labelGradebook);
            this.Controls.Add(this._buttonNewStudent);
            this.Controls.Add(this._buttonNewAssignment);
            this.Name = "VelvitoGradebook";
            this.Size = new System.Drawing.Size(641, 419);
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewGradebook)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public void initGradebook()
        {
            // A SELECTED_CLASS of 0 means no class is open, so nothing is built or bound.
            if (!Velvito.SELECTED_CLASS.Equals(0))
            {
                _grades = new Elvezo.DataObjects.Gradebook(Velvito.SELECTED_CLASS, Velvito.GRADING_TYPE);
                bindGradebookToDataGridView();

                // Rows come only from the gradebook table, so the grid's blank row for adding
                // entries is turned off.
                _dataGridViewGradebook.AllowUserToAddRows = false;

                _dataGridViewGradebook.Refresh();
            }
        }

        public int StudentsInGradebook
        {
            get
            {
                // Counts rows of the DataSet's first table, so _grades must first be set by
                // initGradebook.
                return _grades.FULL_CLASS_GRADEBOOK.Tables[0].Rows.Count;
            }
        }

        #region -- Data Binding --

        private void bindGradebookToDataGridView()
        {
            // The DataSet is built and grades are calculated before binding, so the grid first
            // appears with the computed values already in place.
            _grades.CreateGradebookDataSet();
            _grades.calculateGrades();

            // Mono's grid keeps the index of its first scrolled column when its columns are
            // replaced, and paints from it, which throws once there are fewer; it goes back to 0.
            typeof(DataGridView).GetField("first_col_index", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(_dataGridViewGradebook, 0);
            // DataSource is the whole DataSet and DataMember picks its "gradebook" table; setting
            // them raises DataBindingComplete, which sets up the columns.
            _dataGridViewGradebook.DataSource = _grades.FULL_CLASS_GRADEBOOK;
            _dataGridViewGradebook.DataMember = "gradebook";
        }

        /// <summary>
        /// Every binding makes new columns (Mono binds the grid again when its tab is first shown),
        /// so their settings are made each time a binding completes.
        /// </summary>
        private void _dataGridViewGradebook_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Until the "gradebook" table is bound, or once the class is closed, there are no
            // name columns to set.
            if (_dataGridViewGradebook.Columns.Contains("first name"))
            {
                // Columns whose names end in " name" are made read-only. So is any column named
                // like "[ab]", which starts with "[" and ends with "]"; "[ab" stays editable.
                for (int i = 0; i < _dataGridViewGradebook.Columns.Count; i++)
                {
                    if (_dataGridViewGradebook.Columns[i].Name.EndsWith(" name"))
                    {
                        _dataGridViewGradebook.Columns[i].ReadOnly = true;
                    }
                    if (_dataGridViewGradebook.Columns[i].Name.StartsWith("["))
                    {
                        if (_dataGridViewGradebook.Columns[i].Name.EndsWith("]"))
                        {
                            _dataGridViewGradebook.Columns[i].ReadOnly = true;
                        }
                    }
                }

                // Freezing keeps the student names in view while the assignment columns scroll
                // sideways.
                _dataGridViewGradebook.Columns["first name"].Frozen = true;
                _dataGridViewGradebook.Columns["last name"].Frozen = true;
            }
        }

        #endregion

        private void _dataGridViewGradebook_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = _dataGridViewGradebook.Rows[e.RowIndex];
            // Each grade column's name is the assignment name, and the student is found by first
            // and last name.
            string assignmentName = _dataGridViewGradebook.Columns[e.ColumnIndex].Name;
            string firstname = (string)row.Cells["first name"].Value;
            string lastname = (string)row.Cells["last name"].Value;
            string grade;
            bool gradeFound;

            // A cell left as DBNull or only whitespace is treated as clearing the grade.
            if (row.Cells[e.ColumnIndex].Value == System.DBNull.Value || ((string)row.Cells[e.ColumnIndex].Value).Trim().Length == 0)
            {
                // The shortest valid grade, "1/1", has 3 characters, so an old value shorter than
                // that has no stored grade to delete.
                if (_editingCellCurrentValue.Length >= 3)
                {
                    _grades.deleteStudentGrade(firstname, lastname, assignmentName, _editingCellCurrentValue);

                    // The row index passed is the bound DataRow's place in the table, not the grid
                    // row index, which can differ once the grid is sorted.
                    _grades.calculateGrades(firstname, lastname, _grades.FULL_CLASS_GRADEBOOK.Tables["gradebook"].Rows.IndexOf(((System.Data.DataRowView)row.DataBoundItem).Row));
                }
            }
            else
            {
                grade = ((string)row.Cells[e.ColumnIndex].Value).Trim();

                if (validGradeEntered(grade))
                {
                    // The grade cannot be empty here, since blank text took the branch above, so
                    // this test only asks whether the cell held a grade before: if it did, that
                    // record is updated.
                    if (!(grade.Equals(string.Empty) || _editingCellCurrentValue.Equals(string.Empty)))
                    {
                        _grades.updateStudentGrade(firstname, lastname, assignmentName, grade);
                    }
                    else if ((grade.Equals(string.Empty) == false) && (_editingCellCurrentValue.Equals(System.DBNull.Value) || _editingCellCurrentValue.Equals(string.Empty)))
                    {
                        // An empty cell can still have a stored grade, so the database decides
                        // between update and insert.
                        gradeFound = DADB.DoesGradeExistForStudent(firstname, lastname, assignmentName);
                        if (gradeFound)
                        {
                            _grades.updateStudentGrade(firstname, lastname, assignmentName, grade);
                        }
                        else
                        {
                            _grades.insertStudentGrade(firstname, lastname, assignmentName, grade);
                        }
                    }

                    _grades.calculateGrades(firstname, lastname, _grades.FULL_CLASS_GRADEBOOK.Tables["gradebook"].Rows.IndexOf(((System.Data.DataRowView)row.DataBoundItem).Row));
                }
                else
                {
                    MessageBox.Show(this, "You have entered an invalid grade!\n\nPlease enter grades as:  PointsEarned/PointsPossible\n\nExample:  85/100\n\nGrades can be a maximum of 32 digits.", "Incorrect Grade Entered", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // An empty old value also passes validGradeEntered and is put back as an empty
                    // string. DBNull is used only when the old text fails the pattern.
                    if (validGradeEntered(_editingCellCurrentValue))
                    {
                        row.Cells[e.ColumnIndex].Value = _editingCellCurrentValue;
                    }
                    else
                    {
                        row.Cells[e.ColumnIndex].Value = DBNull.Value;
                    }

                    // Selects the rejected cell so the user sees where the bad entry was.
                    _dataGridViewGradebook[e.ColumnIndex, e.RowIndex].Selected = true;
                }

                _dataGridViewGradebook.Refresh();
            }
        }

        /// <summary>
        /// Empty counts as valid so a cleared cell is accepted; otherwise at most 32 characters,
        /// all of them points earned, a slash and points possible, so "85/100" and "8.5/10" pass
        /// and "x1/2y" does not.
        /// </summary>
        private bool validGradeEntered(string grade)
        {
            if (grade.Equals(string.Empty) || grade.Equals(System.DBNull.Value))
            {
                return true;
            }
            else
            {
                // Text longer than 32 characters is rejected before the pattern is tried.
                if (grade.Length > 32)
                {
                    return false;
                }

                // Both parts need at least one digit before any decimal point, and no sign is
                // allowed, so ".5/1", "85/" and "-1/2" fail.
                System.Text.RegularExpressions.Regex validationPattern = new System.Text.RegularExpressions.Regex(@"^\d+(\.\d+)?/\d+(\.\d+)?$");
                if (validationPattern.IsMatch(grade))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void _dataGridViewGradebook_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewRow row = _dataGridViewGradebook.Rows[e.RowIndex];

            if (row.Cells[e.ColumnIndex].Value != System.DBNull.Value && !row.Cells[e.ColumnIndex].Value.Equals(""))
            {
                // Assumes grade cells hold strings, as the cast requires.
                _editingCellCurrentValue = (string)row.Cells[e.ColumnIndex].Value;
            }
            else
            {
                _editingCellCurrentValue = string.Empty;
            }
        }

        /// <summary>
        /// Triggers the AddNewAssignmentDialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddAssignmentClicked(object sender, EventArgs e)
        {
            AddNewAssignmentDialog AddNewAssignment = new AddNewAssignmentDialog();

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once it returns.
            AddNewAssignment.ShowDialog(this);
            AddNewAssignment.Dispose();
        }

        /// <summary>
        /// Triggers the AddNewStudentDialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddStudentClicked(object sender, EventArgs e)
        {
            AddNewStudentDialog AddNewStudent = new AddNewStudentDialog();

            // Disposed after the modal dialog returns, for the same reason as the assignment
            // dialog.
            AddNewStudent.ShowDialog(this);
            AddNewStudent.Dispose();
        }

        /// <summary>
        /// Public so the colours can be applied again; it reads four colours from Settings.Default
        /// for the control and the grid's normal and alternating rows.
        /// </summary>
        public void ApplySettings()
        {
            BackColor = Settings.Default.bg_gradebook;
            ForeColor = Settings.Default.fg_gradebook;
            _dataGridViewGradebook.DefaultCellStyle.BackColor = Settings.Default.bg_grid;
            _dataGridViewGradebook.AlternatingRowsDefaultCellStyle.BackColor = Settings.Default.bg_gridalt;
        }

        public void CloseGradebook()
        {
            // An empty Gradebook replaces the class's data, and clearing DataSource removes the
            // grid's columns.
            _grades = new DataObjects.Gradebook();
            // Mono's grid goes back to its first column, as in bindGradebookToDataGridView.
            typeof(DataGridView).GetField("first_col_index", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(_dataGridViewGradebook, 0);
            _dataGridViewGradebook.DataSource = null;
            _dataGridViewGradebook.Refresh();
        }

        private void buttonAddNewNote_Click(object sender, EventArgs e)
        {
            if (Velvito.SELECTED_CLASS.Equals(0))
            {
                MessageBox.Show(this, "Please open a class before adding notes.", "No Open Class", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The notes table is created on first use, before the notes dialog opens.
                if(DADB.DoesTableExist("notes") == false)
                {
                    DADB.CreateStudentClassNotesTable();
                }
                AddQuickNoteDialog AddNote = new AddQuickNoteDialog();
                AddNote.ShowDialog(this);
                AddNote.Dispose();
            }
        }
    }
}
