/*
 * Shows one day's attendance for the selected class in an editable grid. The static attendance
 * field points to the instance built most recently. Picking a date calls InitAttendance, which
 * builds an Attendance for Velvito.SELECTED_CLASS and binds its "attendance" table. After each
 * binding the name columns are frozen. After each finished cell edit the whole row is read back
 * and saved through Attendance.UpdateStudentAttendance. CloseAttendance drops the binding, and the
 * colours come from the application settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elvezo
{
    public class VelvitoAttendance : UserControl
    {
        public static VelvitoAttendance attendance;
        private Attendance _attendance;
        private System.Windows.Forms.Label _labelSelectDate;
        private System.Windows.Forms.DateTimePicker _dateTimePickerAttendanceSheet;
        private System.Windows.Forms.DataGridView _dataGridViewAttendance;
        private System.Windows.Forms.Label _labelAttendance;
        private System.Windows.Forms.ToolTip _toolTipAttendance;
        private System.ComponentModel.IContainer components = null;
        
        #region constructors
        public VelvitoAttendance()
        {
            // Set before InitializeComponent, so a later instance replaces this one as the shared
            // reference.
            attendance = this;
            InitializeComponent();
            ApplySettings();
        }
        #endregion

        #region interface/data methods

        public void InitAttendance()
        {
            // A class id of 0 loads nothing, and the grid keeps whatever it was bound to before.
            if (Velvito.SELECTED_CLASS != 0)
            {
                DateTime attendDate = _dateTimePickerAttendanceSheet.Value;
                _attendance = new Attendance(Velvito.SELECTED_CLASS, attendDate);
                // The name columns are read-only in the data, as the row is saved under these
                // names; so the grid's columns are, after every binding (Mono binds the grid again
                // when the tab is first shown, which drops settings made on the grid's columns).
                _attendance.FullAttendance.Tables["attendance"].Columns["first name"].ReadOnly = true;
                _attendance.FullAttendance.Tables["attendance"].Columns["last name"].ReadOnly = true;
                // DataSource is the whole set and DataMember picks its "attendance" table, which
                // is what creates the grid's columns and raises DataBindingComplete.
                _dataGridViewAttendance.DataSource = _attendance.FullAttendance;
                _dataGridViewAttendance.DataMember = "attendance";
            }
        }

        /// <summary>
        /// Every binding makes new columns, so they are frozen each time a binding completes.
        /// </summary>
        private void FreezeNameColumns(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Until the "attendance" table is bound, or once the class is closed, there are no
            // name columns.
            if (_dataGridViewAttendance.Columns.Contains("first name"))
            {
                _dataGridViewAttendance.Columns["first name"].Frozen = true;
                _dataGridViewAttendance.Columns["last name"].Frozen = true;
            }
        }

        /// <summary>
        /// Triggers the update methods for student cells.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs.</param>
        private void UpdateStudentAttendance(object sender, DataGridViewCellEventArgs e)
        {
            // The row comes from CellEndEdit, so every flag and note in the row is sent again, not
            // only the edited cell, keyed by the student's first and last name.
            DataGridViewRow row = _dataGridViewAttendance.Rows[e.RowIndex];
            string firstName = (string)row.Cells["first name"].Value;
            string lastName = (string)row.Cells["last name"].Value;
            // A check cell holding DBNull, such as one never ticked for this date, counts as
            // false.
            bool absentExcused = (row.Cells["absent - excused"].Value == DBNull.Value) ? false : (bool)row.Cells["absent - excused"].Value;
            bool absentUnexcused = (row.Cells["absent - unexcused"].Value == DBNull.Value) ? false : (bool)row.Cells["absent - unexcused"].Value;
            bool tardyExcused = (row.Cells["tardy - excused"].Value == DBNull.Value) ? false : (bool)row.Cells["tardy - excused"].Value;
            bool tardyUnexcused = (row.Cells["tardy - unexcused"].Value == DBNull.Value) ? false : (bool)row.Cells["tardy - unexcused"].Value;
            DateTime attendDate = _dateTimePickerAttendanceSheet.Value;
            string notes = (row.Cells["notes"].Value == DBNull.Value) ? string.Empty : (string)row.Cells["notes"].Value;
            // Notes longer than 255 characters are not saved: the cell is blanked and the stored
            // row stays unchanged.
            if (notes.Length > 255)
            {
                MessageBox.Show(this, 
                    "Attendance notes can be a maximum of 255 characters.\n\nPlease edit the notes and try again.", 
                    "Notes Too Long", MessageBoxButtons.OK, MessageBoxIcon.Information);
                row.Cells["notes"].Value = String.Empty;
            }
            else _attendance.UpdateStudentAttendance(firstName, lastName, 
                absentExcused, absentUnexcused, 
                tardyExcused, tardyUnexcused, 
                attendDate, notes);
        }

        /// <summary>
        /// Handles the picker's ValueChanged, so each new date rebuilds the sheet from the data.
        /// </summary>
        private void GetAttendanceForDate(object sender, EventArgs e)
        {
            InitAttendance();
        }
        #endregion

        /// <summary>
        /// Reads four colours from the settings; calling it again applies any settings changed
        /// since.
        /// </summary>
        public void ApplySettings()
        {
            this.BackColor = Properties.Settings.Default.bg_attendance;
            this.ForeColor = Properties.Settings.Default.fg_attendance;
            this._dataGridViewAttendance.DefaultCellStyle.BackColor = Properties.Settings.Default.bg_grid;
            this._dataGridViewAttendance.AlternatingRowsDefaultCellStyle.BackColor = Properties.Settings.Default.bg_gridalt;
        }

        public void CloseAttendance()
        {
            // Swaps in an empty Attendance and unbinds the grid, so its columns go and
            // FreezeNameColumns finds no name columns.
            _attendance = new Attendance();
            _dataGridViewAttendance.DataSource = null;
            Refresh();
        }

        #region dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tool tip, so disposing it releases the tool tip as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Wires the picker's ValueChanged to GetAttendanceForDate, CellEndEdit to
        /// UpdateStudentAttendance and DataBindingComplete to FreezeNameColumns. Adding rows is
        /// turned off, so the grid shows only the rows the bound table holds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._labelSelectDate = new System.Windows.Forms.Label();
            this._dateTimePickerAttendanceSheet = new System.Windows.Forms.DateTimePicker();
            this._dataGridViewAttendance = new System.Windows.Forms.DataGridView();
            this._labelAttendance = new System.Windows.Forms.Label();
            this._toolTipAttendance = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewAttendance)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelSelectDate
            // 
            this._labelSelectDate.AutoSize = true;
            this._labelSelectDate.Location = new System.Drawing.Point(3, 10);
            this._labelSelectDate.Name = "_labelSelectDate";
            this._labelSelectDate.Size = new System.Drawing.Size(227, 13);
            this._labelSelectDate.TabIndex = 0;
            this._labelSelectDate.Text = "Select a date to review and modify attendance";
            // 
            // _dateTimePickerAttendanceSheet
            // 
            this._dateTimePickerAttendanceSheet.Location = new System.Drawing.Point(3, 26);
            this._dateTimePickerAttendanceSheet.Name = "_dateTimePickerAttendanceSheet";
            this._dateTimePickerAttendanceSheet.Size = new System.Drawing.Size(224, 20);
            this._dateTimePickerAttendanceSheet.TabIndex = 1;
            this._toolTipAttendance.SetToolTip(this._dateTimePickerAttendanceSheet, "Select the day to display and edit your attendance sheet.");
            this._dateTimePickerAttendanceSheet.ValueChanged += new System.EventHandler(this.GetAttendanceForDate);
            // 
            // _dataGridViewAttendance
            // 
            this._dataGridViewAttendance.AllowUserToAddRows = false;
            this._dataGridViewAttendance.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dataGridViewAttendance.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._dataGridViewAttendance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dataGridViewAttendance.Location = new System.Drawing.Point(6, 75);
            this._dataGridViewAttendance.Name = "_dataGridViewAttendance";
            this._dataGridViewAttendance.Size = new System.Drawing.Size(665, 357);
            this._dataGridViewAttendance.TabIndex = 2;
            this._dataGridViewAttendance.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.UpdateStudentAttendance);
            this._dataGridViewAttendance.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.FreezeNameColumns);
            // 
            // _labelAttendance
            // 
            this._labelAttendance.AutoSize = true;
            this._labelAttendance.Location = new System.Drawing.Point(3, 59);
            this._labelAttendance.Name = "_labelAttendance";
            this._labelAttendance.Size = new System.Drawing.Size(107, 13);
            this._labelAttendance.TabIndex = 3;
            this._labelAttendance.Text = "Attendance Tracking";
            // 
            // VelvitoAttendance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelAttendance);
            this.Controls.Add(this._dataGridViewAttendance);
            this.Controls.Add(this._dateTimePickerAttendanceSheet);
            this.Controls.Add(this._labelSelectDate);
            this.Name = "VelvitoAttendance";
            this.Size = new System.Drawing.Size(700, 435);
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewAttendance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
