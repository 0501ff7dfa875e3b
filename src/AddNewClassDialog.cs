/*
 * Shows a small fixed dialog where the user types a name for a new class, then checks the name and
 * adds it. The Add button is the form's AcceptButton, so pressing Enter runs AddNewClass. Cancel
 * is the CancelButton with DialogResult.Cancel, so Escape or clicking it closes the form without
 * adding anything. After a successful add, the handler closes any open class in the main window,
 * reloads the class dropdown, selects its last entry, and closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace Elvezo
{
    public class AddNewClassDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label _labelNameNewClass;
        private System.Windows.Forms.TextBox _textNewClassName;
        private System.Windows.Forms.TextBox _textEnterClassNameDescription;
        private System.Windows.Forms.Button _buttonAddClass;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.ToolTip _toolTip;
        //Built in methods
        public AddNewClassDialog()
        {

            InitializeComponent();

        }
        /// <summary>
        /// Disposes the components container, which owns the tooltip, only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this._labelNameNewClass = new System.Windows.Forms.Label();
			this._textNewClassName = new System.Windows.Forms.TextBox();
			this._textEnterClassNameDescription = new System.Windows.Forms.TextBox();
			this._buttonAddClass = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			//
			//_labelNameNewClass
			//
			this._labelNameNewClass.AutoSize = true;
			this._labelNameNewClass.Location = new System.Drawing.Point(12, 65);
			this._labelNameNewClass.Name = "_labelNameNewClass";
			this._labelNameNewClass.Size = new System.Drawing.Size(128, 13);
			this._labelNameNewClass.TabIndex = 0;
			this._labelNameNewClass.Text = "Name of the class to add:";
			//
			//_textNewClassName
			//
			this._textNewClassName.Location = new System.Drawing.Point(146, 65);
			this._textNewClassName.Name = "_textNewClassName";
			this._textNewClassName.Size = new System.Drawing.Size(161, 20);
			this._textNewClassName.TabIndex = 1;
			this._toolTip.SetToolTip(this._textNewClassName, "Enter the name of the class to add.");
			//
			//_textEnterClassNameDescription
			//
			this._textEnterClassNameDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._textEnterClassNameDescription.Location = new System.Drawing.Point(12, 12);
			this._textEnterClassNameDescription.Multiline = true;
			this._textEnterClassNameDescription.Name = "_textEnterClassNameDescription";
			this._textEnterClassNameDescription.ReadOnly = true;
			this._textEnterClassNameDescription.Size = new System.Drawing.Size(295, 47);
			this._textEnterClassNameDescription.TabIndex = 5;
			this._textEnterClassNameDescription.Text = "Enter the name of the new class you want to create.  This class name will appear on student reports and online reporting.";
			//
			//_buttonAddClass
			//
			this._buttonAddClass.Location = new System.Drawing.Point(232, 91);
			this._buttonAddClass.Name = "_buttonAddClass";
			this._buttonAddClass.Size = new System.Drawing.Size(75, 23);
			this._buttonAddClass.TabIndex = 5;
			this._buttonAddClass.Text = "Add Class!";
			this._toolTip.SetToolTip(this._buttonAddClass, "Add this class!");
			this._buttonAddClass.UseVisualStyleBackColor = true;
			this._buttonAddClass.Click += new System.EventHandler(this.AddNewClass);
			//
			//_buttonCancel
			//
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Location = new System.Drawing.Point(146, 91);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(75, 23);
			this._buttonCancel.TabIndex = 4;
			this._buttonCancel.Text = "Cancel";
			this._toolTip.SetToolTip(this._buttonCancel, "Do not add class and close this window.");
			this._buttonCancel.UseVisualStyleBackColor = true;
			//
			//AddNewClassDialog
			//
			this.AcceptButton = this._buttonAddClass;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.ClientSize = new System.Drawing.Size(327, 121);
			this.Controls.Add(this._buttonCancel);
			this.Controls.Add(this._buttonAddClass);
			this.Controls.Add(this._textEnterClassNameDescription);
			this.Controls.Add(this._textNewClassName);
			this.Controls.Add(this._labelNameNewClass);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddNewClassDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Add New Class";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        /// <summary>
        /// Any failed check shows a message and leaves the dialog open for editing. The checks run
        /// in order: minimum length, maximum length, then the duplicate lookup, so DADB is only
        /// queried for names of 3 to 128 characters.
        /// </summary>
        private void AddNewClass(object sender, System.EventArgs e)
        {
            // Trimming means padding spaces count toward neither limit, and the trimmed name is
            // what gets stored. For example, "  Ab  " becomes "Ab" with length 2 and is rejected.
            string className = this._textNewClassName.Text.Trim();
            bool valid = className.Length >= 3;
            if (!valid) {
                MessageBox.Show(this, "Class names must be at least three characters long.\n\n" + "Please enter the full class name and try again.", "Invalid Class Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else {
                valid = className.Length <= 128;
                if (!valid) {
                    MessageBox.Show(this, "Class names must equal to or less than 128 characters long.\n\n" + "Please enter another class name and try again.", "Invalid Class Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    //Make sure this particular classname doesn't exist already
                    valid = !DADB.ClassExists(className);
                    if (!valid) {
                        MessageBox.Show(this, "A class with this name already exists.\n\nPlease change the name and try again.", "Duplicate Classname Detected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else {
                        //Add it!
                        DADB.AddNewClass(className);
                        //Close this class if needed...
                        // Only close a class when one is open (SELECTED_CLASS above zero). This
                        // happens before the dropdown is reloaded and the new class opened.
                        if (Velvito.SELECTED_CLASS > 0)
                            Velvito.mainApp.CloseClass();
                        //Reload the class combobox
                        Velvito.mainApp.PopulateClassesDropdown(0);
                        //Open the new class...
                        Velvito.mainApp._ComboGlobalOpenClass.SelectedIndex = Velvito.mainApp._ComboGlobalOpenClass.Items.Count - 1;
                        // Switches the main window to its second tab.
                        Velvito.mainApp._tabMainControl.SelectedIndex = 1;
                        //Close self
                        Close();
                    }
                }
            }
        }
    }
}
