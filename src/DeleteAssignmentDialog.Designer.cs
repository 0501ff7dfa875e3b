namespace Elvezo
{
    partial class DeleteAssignmentDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this._comboClasses = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this._comboAssignments = new System.Windows.Forms.ComboBox();
            this._buttonDelete = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._textDeleteAssignment = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select class to delete assignment from:";
            // 
            // _comboClasses
            // 
            this._comboClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboClasses.FormattingEnabled = true;
            this._comboClasses.Location = new System.Drawing.Point(15, 25);
            this._comboClasses.Name = "_comboClasses";
            this._comboClasses.Size = new System.Drawing.Size(187, 21);
            this._comboClasses.TabIndex = 1;
            this._comboClasses.SelectedIndexChanged += ClassChanged;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Select assignment to delete:";
            // 
            // _comboAssignments
            // 
            this._comboAssignments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboAssignments.FormattingEnabled = true;
            this._comboAssignments.Location = new System.Drawing.Point(15, 65);
            this._comboAssignments.Name = "_comboAssignments";
            this._comboAssignments.Size = new System.Drawing.Size(187, 21);
            this._comboAssignments.TabIndex = 3;
            // 
            // _buttonDelete
            // 
            this._buttonDelete.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonDelete.Location = new System.Drawing.Point(127, 148);
            this._buttonDelete.Name = "_buttonDelete";
            this._buttonDelete.Size = new System.Drawing.Size(75, 23);
            this._buttonDelete.TabIndex = 4;
            this._buttonDelete.Text = "Delete";
            this._buttonDelete.UseVisualStyleBackColor = true;
            this._buttonDelete.Click += DeleteAssignmentClick;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(46, 148);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 5;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            this._buttonCancel.Click += CancelClicked;
            // 
            // _textDeleteAssignment
            // 
            this._textDeleteAssignment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._textDeleteAssignment.Location = new System.Drawing.Point(15, 92);
            this._textDeleteAssignment.Multiline = true;
            this._textDeleteAssignment.Name = "_textDeleteAssignment";
            this._textDeleteAssignment.ReadOnly = true;
            this._textDeleteAssignment.Size = new System.Drawing.Size(199, 40);
            this._textDeleteAssignment.TabIndex = 6;
            this._textDeleteAssignment.Text = "By clicking Delete, you will delete the assignment and all student scores for the" +
                " assignment.  This cannot be undone.";
            // 
            // DeleteAssignmentDialog
            // 
            this.AcceptButton = this._buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(236, 183);
            this.Controls.Add(this._textDeleteAssignment);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonDelete);
            this.Controls.Add(this._comboAssignments);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._comboClasses);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteAssignmentDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Delete Assignment";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _comboClasses;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox _comboAssignments;
        private System.Windows.Forms.Button _buttonDelete;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.TextBox _textDeleteAssignment;
    }
}
