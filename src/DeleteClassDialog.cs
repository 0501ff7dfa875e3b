/*
 * Shows a fixed-size dialog that lists the classes in Velvito.ALL_CLASSES and deletes the chosen
 * one through DADB.DeleteClass after a Yes/No confirmation. The constructor binds the combo box
 * only after InitializeComponent has created it. A delete is refused for the class equal to
 * Velvito.SELECTED_CLASS and for an id of 0. Cancel closes the form, and so does a confirmed
 * delete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elvezo
{
	public class DeleteClassDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox _comboClasses;
		private System.Windows.Forms.Button _buttonDelete;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.TextBox _textDeleteClass;
		private System.Windows.Forms.ToolTip toolTip1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this._comboClasses = new System.Windows.Forms.ComboBox();
			this._buttonDelete = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this._textDeleteClass = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select a class to delete:";
			// 
			// _comboClasses
			// 
			this._comboClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboClasses.FormattingEnabled = true;
			this._comboClasses.Location = new System.Drawing.Point(12, 25);
			this._comboClasses.Name = "_comboClasses";
			this._comboClasses.Size = new System.Drawing.Size(206, 21);
			this._comboClasses.TabIndex = 1;
			this.toolTip1.SetToolTip(this._comboClasses, "Class that will be deleted.");
			// 
			// _buttonDelete
			// 
			this._buttonDelete.Location = new System.Drawing.Point(143, 117);
			this._buttonDelete.Name = "_buttonDelete";
			this._buttonDelete.Size = new System.Drawing.Size(75, 23);
			this._buttonDelete.TabIndex = 2;
			this._buttonDelete.Text = "Delete";
			this.toolTip1.SetToolTip(this._buttonDelete, "Permanently deletes the selected class.");
			this._buttonDelete.UseVisualStyleBackColor = true;
			this._buttonDelete.Click += new System.EventHandler(this.DeleteClicked);
			// 
			// _buttonCancel
			// 
			this._buttonCancel.Location = new System.Drawing.Point(62, 117);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(75, 23);
			this._buttonCancel.TabIndex = 3;
			this._buttonCancel.Text = "Cancel";
			this.toolTip1.SetToolTip(this._buttonCancel, "Closes dialog and does NOT delete the class.");
			this._buttonCancel.UseVisualStyleBackColor = true;
			this._buttonCancel.Click += new System.EventHandler(this.CancelDelete);
			// 
			// _textDeleteClass
			// 
			this._textDeleteClass.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._textDeleteClass.Location = new System.Drawing.Point(12, 52);
			this._textDeleteClass.Multiline = true;
			this._textDeleteClass.Name = "_textDeleteClass";
			this._textDeleteClass.ReadOnly = true;
			this._textDeleteClass.Size = new System.Drawing.Size(206, 59);
			this._textDeleteClass.TabIndex = 4;
			this._textDeleteClass.Text = "By deleting a class, the class, all students enrolled in the class, assignment sc" +
				"ores, and attendance will also be removed.  This cannot be undone.";
			// 
			// DeleteClassDialog
			// 
			this.AcceptButton = this._buttonCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(237, 152);
			this.Controls.Add(this._textDeleteClass);
			this.Controls.Add(this._buttonCancel);
			this.Controls.Add(this._buttonDelete);
			this.Controls.Add(this._comboClasses);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeleteClassDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Delete Class";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DeleteClassDialog()
		{
			InitializeComponent();
			// set up our data bindings
			_comboClasses.DisplayMember = "CLASS_NAME";
			_comboClasses.ValueMember = "CLASS_ID";
			// DisplayMember and ValueMember are set first, so once the source is bound
			// SelectedValue yields a CLASS_ID value, which DeleteClicked casts to int.
			_comboClasses.DataSource = Velvito.ALL_CLASSES;
		}

		private void DeleteClicked(object sender, System.EventArgs e)
		{
			// nothing selected, nothing to delete
			if( _comboClasses.SelectedValue == null )
				return;

			// see which class we want to delete
			int toDelete = (int)_comboClasses.SelectedValue;

			// now, delete the class only if it isn't the one open
			if( toDelete == Velvito.SELECTED_CLASS )
			{
				MessageBox.Show(this, "You cannot delete a class that is currently open.\n\nIf you are sure you want to delete the selected class, please close it from the File menu before proceeding.",
										"Class is Open", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// is this a class we can delete?
			if( toDelete == 0 )
				return;

			// verify the user wants to delete the class
			DialogResult dr = MessageBox.Show(this, "This will delete the selected class, including all students in the class, " +
												"assignments, and attendance.\n\nAre you sure you want to continue?",
												"OK to Delete?", MessageBoxButtons.YesNo,
												MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			// MessageBoxDefaultButton.Button2 makes No the default, so only an explicit Yes
			// reaches the delete; on No the dialog stays open for another choice.
			if( dr == DialogResult.Yes )
			{
				// OK, they really want to delete...call our DADB method to have the class removed
				DADB.DeleteClass(toDelete);
				// Close the dialog
				Close();
			}
		}

		private void CancelDelete(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
