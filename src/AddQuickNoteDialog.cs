/*
 * Lets the user write a note for one student of the selected class or for the whole class, and
 * shows the note history below. Id 0 has two roles: class notes are saved and loaded under 0, and
 * a 0 entry in the combo box means no student is chosen. Changing the radio buttons or the chosen
 * student reloads the history through UpdateAllQuickNotes. Saving writes through DADB and then
 * reloads the same history. Printing sends the history pane to the print document page by page,
 * with checkPrint carrying the character position between PrintPage events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Elvezo
{
    /// <summary>
    /// Dialog to add a QuickNote to either a student or entire
    /// class.  Can save QuickNotes for a student from this
    /// dialog also.
    /// </summary>
    public class AddQuickNoteDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.RadioButton radioClassNote;
        private System.Windows.Forms.RadioButton radioStudentNote;
        private System.Windows.Forms.ComboBox comboSelectStudent;
        private RichTextBoxPrintCtrl richTextAllNotes;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelEnterNote;
        private System.Windows.Forms.Button buttonSaveNewNote;
        private System.Windows.Forms.TextBox textNewNote;
        private System.Windows.Forms.Label labelAllNotes;
        private System.Windows.Forms.Button buttonCloseDialog;
        private System.Windows.Forms.Button buttonPrintNotes;
        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Label label1;

        // Position in the text reached by the print job
        private int checkPrint;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructors
            /// <summary>
            /// Standard requirement for Form.
            /// </summary>
            public AddQuickNoteDialog()
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // Must run after InitializeComponent, which creates the combo box it fills.
                PopulateStudentDialog();
            }
        #endregion

        #region Methods

            /// <summary>
            /// Clean up any resources being used.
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
            /// Fill the ComboBox with all students.
            /// </summary>
            private void PopulateStudentDialog()

            {
                // The list comes from the class held in Velvito.SELECTED_CLASS when the dialog is
                // built. Nothing in this form refreshes it afterwards.
                ArrayList arrayStudents = DADB.GetStudentNamesAndIDs(Velvito.SELECTED_CLASS);
                // Each list item must expose FULL_NAME and ID. ID must be an int, because the
                // handlers cast SelectedValue straight to int.
                comboSelectStudent.DisplayMember = "FULL_NAME";
                comboSelectStudent.ValueMember = "ID";
                comboSelectStudent.DataSource = arrayStudents;
            }
            
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioClassNote = new System.Windows.Forms.RadioButton();
            this.radioStudentNote = new System.Windows.Forms.RadioButton();
            this.comboSelectStudent = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textNewNote = new System.Windows.Forms.TextBox();
            this.buttonSaveNewNote = new System.Windows.Forms.Button();
            this.labelEnterNote = new System.Windows.Forms.Label();
            this.labelAllNotes = new System.Windows.Forms.Label();
            this.buttonCloseDialog = new System.Windows.Forms.Button();
            this.buttonPrintNotes = new System.Windows.Forms.Button();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.richTextAllNotes = new RichTextBoxPrintCtrl();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioClassNote
            // 
            this.radioClassNote.AutoSize = true;
            this.radioClassNote.Location = new System.Drawing.Point(9, 69);
            this.radioClassNote.Name = "radioClassNote";
            this.radioClassNote.Size = new System.Drawing.Size(129, 17);
            this.radioClassNote.TabIndex = 0;
            this.radioClassNote.Text = "Note is for entire class";
            this.radioClassNote.UseVisualStyleBackColor = true;
            this.radioClassNote.CheckedChanged += new System.EventHandler(this.radioClassNote_CheckedChanged);
            // 
            // radioStudentNote
            // 
            this.radioStudentNote.AutoSize = true;
            this.radioStudentNote.Checked = true;
            this.radioStudentNote.Location = new System.Drawing.Point(9, 46);
            this.radioStudentNote.Name = "radioStudentNote";
            this.radioStudentNote.Size = new System.Drawing.Size(161, 17);
            this.radioStudentNote.TabIndex = 1;
            this.radioStudentNote.TabStop = true;
            this.radioStudentNote.Text = "Note is for Individual Student";
            this.radioStudentNote.UseVisualStyleBackColor = true;
            // 
            // comboSelectStudent
            // 
            this.comboSelectStudent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSelectStudent.FormattingEnabled = true;
            this.comboSelectStudent.Location = new System.Drawing.Point(176, 45);
            this.comboSelectStudent.Name = "comboSelectStudent";
            this.comboSelectStudent.Size = new System.Drawing.Size(194, 21);
            this.comboSelectStudent.TabIndex = 2;
            this.comboSelectStudent.SelectedIndexChanged += new System.EventHandler(this.comboSelectStudent_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelEnterNote);
            this.panel1.Controls.Add(this.buttonSaveNewNote);
            this.panel1.Controls.Add(this.textNewNote);
            this.panel1.Location = new System.Drawing.Point(9, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(535, 39);
            this.panel1.TabIndex = 4;
            // 
            // textNewNote
            // 
            this.textNewNote.Location = new System.Drawing.Point(70, 7);
            this.textNewNote.Name = "textNewNote";
            this.textNewNote.Size = new System.Drawing.Size(381, 20);
            this.textNewNote.TabIndex = 0;
            // 
            // buttonSaveNewNote
            // 
            this.buttonSaveNewNote.Location = new System.Drawing.Point(457, 5);
            this.buttonSaveNewNote.Name = "buttonSaveNewNote";
            this.buttonSaveNewNote.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveNewNote.TabIndex = 1;
            this.buttonSaveNewNote.Text = "Save";
            this.buttonSaveNewNote.UseVisualStyleBackColor = true;
            this.buttonSaveNewNote.Click += new System.EventHandler(this.buttonSaveNewNote_Click);
            // 
            // labelEnterNote
            // 
            this.labelEnterNote.AutoSize = true;
            this.labelEnterNote.Location = new System.Drawing.Point(3, 7);
            this.labelEnterNote.Name = "labelEnterNote";
            this.labelEnterNote.Size = new System.Drawing.Size(61, 13);
            this.labelEnterNote.TabIndex = 5;
            this.labelEnterNote.Text = "Enter Note:";
            // 
            // labelAllNotes
            // 
            this.labelAllNotes.AutoSize = true;
            this.labelAllNotes.Location = new System.Drawing.Point(12, 132);
            this.labelAllNotes.Name = "labelAllNotes";
            this.labelAllNotes.Size = new System.Drawing.Size(68, 13);
            this.labelAllNotes.TabIndex = 5;
            this.labelAllNotes.Text = "Note History:";
            // 
            // buttonCloseDialog
            // 
            this.buttonCloseDialog.Location = new System.Drawing.Point(469, 352);
            this.buttonCloseDialog.Name = "buttonCloseDialog";
            this.buttonCloseDialog.Size = new System.Drawing.Size(75, 23);
            this.buttonCloseDialog.TabIndex = 6;
            this.buttonCloseDialog.Text = "Close";
            this.buttonCloseDialog.UseVisualStyleBackColor = true;
            this.buttonCloseDialog.Click += new System.EventHandler(this.buttonCloseDialog_Click);
            // 
            // buttonPrintNotes
            // 
            this.buttonPrintNotes.Location = new System.Drawing.Point(367, 352);
            this.buttonPrintNotes.Name = "buttonPrintNotes";
            this.buttonPrintNotes.Size = new System.Drawing.Size(75, 23);
            this.buttonPrintNotes.TabIndex = 7;
            this.buttonPrintNotes.Text = "Print";
            this.buttonPrintNotes.UseVisualStyleBackColor = true;
            this.buttonPrintNotes.Click += new System.EventHandler(this.buttonPrintNotes_Click);
            // 
            // textDescription
            // 
            this.textDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textDescription.Location = new System.Drawing.Point(9, 12);
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            this.textDescription.Size = new System.Drawing.Size(532, 13);
            this.textDescription.TabIndex = 8;
            this.textDescription.Text = "Add a QuickNote to either an individual student or entire class.  Timestamps will" +
                " to added automatically.";
            this.textDescription.WordWrap = false;
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            // 
            // richTextAllNotes
            // 
            this.richTextAllNotes.Location = new System.Drawing.Point(12, 148);
            this.richTextAllNotes.Name = "richTextAllNotes";
            this.richTextAllNotes.Size = new System.Drawing.Size(535, 198);
            this.richTextAllNotes.TabIndex = 3;
            this.richTextAllNotes.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 349);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 9;
            // 
            // AddQuickNoteDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 381);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.buttonPrintNotes);
            this.Controls.Add(this.buttonCloseDialog);
            this.Controls.Add(this.labelAllNotes);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.richTextAllNotes);
            this.Controls.Add(this.comboSelectStudent);
            this.Controls.Add(this.radioStudentNote);
            this.Controls.Add(this.radioClassNote);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddQuickNoteDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Quick Note";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
		
        #region EventHandlers
            /// <summary>
            /// When a student is selected in the ComboBox,
            /// update the panel with their past QuickNotes.
            /// </summary>

            private void comboSelectStudent_SelectedIndexChanged(object sender, EventArgs e)
            {
                // If the entire class is selected, show the notes of the entire class
                if (radioClassNote.Checked)
                {
                    // Class notes share id 0, so the class history is fetched with 0.
                    UpdateAllQuickNotes(0);
                    return;
                }

                // Not entire class, so student is specifically selected
                if (radioStudentNote.Checked)
                {
                    // A combo value of 0 means no student is chosen, so the pane is emptied rather
                    // than showing the class notes that also use id 0.
                    if ((int)comboSelectStudent.SelectedValue == 0)
                    {
                        richTextAllNotes.Clear();
                    }
                    else
                    {
                        UpdateAllQuickNotes((int)comboSelectStudent.SelectedValue);
                    }
                }
            }

            /// <summary>
            /// Clicking this event runs method to save
            /// the new QuickNote for the selected student.
            /// </summary>
            private void buttonSaveNewNote_Click(object sender, EventArgs e)
            {
                // Check whether the user selected one student or the entire class before saving

                if (radioStudentNote.Checked && (int)comboSelectStudent.SelectedValue == 0)
                {
                    // Saving with the 0 entry in student mode is refused, because that id would
                    // silently file the note as a class note.
                    MessageBox.Show(this, "Please select a student for this QuickNote, or assign it to the class.",
                                     "No Student Selected", MessageBoxButtons.OK);
                    return;
                }

                // Check whether they forgot to put in note to save
                string mynote = textNewNote.Text.Trim();
                // The text is trimmed first, so a note of only spaces counts as empty: "   "
                // becomes length 0 and is rejected.
                if (mynote.Length == 0)
                {
                    MessageBox.Show(this, "Please enter the message for this QuickNote.",
                                     "No Note Entered", MessageBoxButtons.OK);
                    return;
                }

                // Save the QuickNote for whatever student was selected, but first
                // check whether it is for the entire class
                int studentId = (int)(comboSelectStudent.SelectedValue ?? 0);

                // The class radio button overrides any student still showing in the disabled combo
                // box, so the note is stored under 0.
                if (radioClassNote.Checked)
                {
                    studentId = 0;
                }

                // The trimmed text is saved, not the raw contents of the box.
                DADB.SaveQuickNote(studentId, mynote);
                textNewNote.Clear();
                
                // Reloading the same id right after saving makes the new note appear at once, and
                // the input box is already cleared for the next note.
                UpdateAllQuickNotes(studentId);
            }
                        
            /// <summary>
			/// Method to update and display all the 
			/// QuickNotes for a student
			/// </summary>
            internal void UpdateAllQuickNotes(int studentId)
            {
                // The DataSet must contain a table named notes with datestamp and note columns.
                // Rows are shown in the order they are returned.
                DataSet dataNotes = DADB.GetQuickNotes(studentId);

                // Populate the notes string
                StringBuilder notes = new StringBuilder();

                foreach (DataRow row in dataNotes.Tables["notes"].Rows)
                {
                    // Each row becomes "datestamp - note" followed by a blank line. For example, a
                    // note "Late" appears as its stamp, " - Late", then an empty line.
                    notes.Append(row["datestamp"].ToString() + " - " + row["note"].ToString() + System.Environment.NewLine  + System.Environment.NewLine);
                }

                // Text is replaced, not appended, so the pane holds only the notes for the current
                // id.
                richTextAllNotes.Text = notes.ToString();

            }
                        
            /// <summary>
            /// Close the dialog!
            /// </summary>
            private void buttonCloseDialog_Click(object sender, EventArgs e)
            {
                this.Close();
            }

            /// <summary>
            /// Enable the student ComboBox when the class
            /// radiobutton is unchecked, or vice versa.
            /// </summary>
            private void radioClassNote_CheckedChanged(object sender, EventArgs e)
            {
                // The pane is emptied first, so notes from the previous choice never linger when
                // no student is selected.
                richTextAllNotes.Clear();

                // Only this radio button has the handler, but it fires on both check and uncheck,
                // so it covers switching in either direction.
                if (radioClassNote.Checked)
                {
                    // Disabling the combo box stops the student choice from changing while the
                    // note is meant for the class.
                    comboSelectStudent.Enabled = false;
                    UpdateAllQuickNotes(0);
                    return;
                }
                else
                {
                    comboSelectStudent.Enabled = true;
                    // Returning to student mode shows the history of whatever student the combo
                    // box still holds, or nothing for the 0 entry.
                    int studentId = (int)comboSelectStudent.SelectedValue;

                    if (studentId ==0)
                        richTextAllNotes.Clear();
                    else
                        UpdateAllQuickNotes(studentId);
                    
                }
            }

            private void buttonPrintNotes_Click(object sender, EventArgs e)
            {
                // The dialog's Document is printDocument1, so the printer chosen there is the one
                // used by Print.
                DialogResult result = printDialog1.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    printDocument1.Print();
                    printDialog1.Dispose();
                }
                else
                {
                    printDialog1.Dispose();
                }

            }
            private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
            {
                // Print the content of RichTextBox. Store the return value and  
                // increment the checkPrint variable each time the page is printed.
                checkPrint = richTextAllNotes.Print(checkPrint, richTextAllNotes.TextLength, e);

                // Pages keep coming while the returned position is below TextLength. For example,
                // with 5000 characters and 3000 fitting on page one, checkPrint becomes 3000 and a
                // second page is requested.
                if (checkPrint < richTextAllNotes.TextLength)
                    e.HasMorePages = true;
                else
                    e.HasMorePages = false;
            }

            /// <summary>
            /// Resetting to 0 before each job makes a repeated print start from the first
            /// character, not where the last job ended.
            /// </summary>
            private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
            {
                // Start at the beginning of the text
                checkPrint = 0;
            }
        #endregion

    }
}
