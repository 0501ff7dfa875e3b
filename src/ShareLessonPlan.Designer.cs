namespace Elvezo
{
    partial class ShareLessonPlan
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareLessonPlan));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelOptionalName = new System.Windows.Forms.Label();
            this.comboLessonPlanName = new System.Windows.Forms.ComboBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.buttonShareLessonPlan = new System.Windows.Forms.Button();
            this.textAuthor = new System.Windows.Forms.TextBox();
            this.labelSubmitterName = new System.Windows.Forms.Label();
            this.labelLessonPlanToShare = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.buttonGetLessonPlan = new System.Windows.Forms.Button();
            this.textLessonPlanNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.linkToFindLessonPlans = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelOptionalName);
            this.groupBox1.Controls.Add(this.comboLessonPlanName);
            this.groupBox1.Controls.Add(this.textBox3);
            this.groupBox1.Controls.Add(this.buttonShareLessonPlan);
            this.groupBox1.Controls.Add(this.textAuthor);
            this.groupBox1.Controls.Add(this.labelSubmitterName);
            this.groupBox1.Controls.Add(this.labelLessonPlanToShare);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(503, 181);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Share Your Lesson Plan";
            // 
            // labelOptionalName
            // 
            this.labelOptionalName.AutoSize = true;
            this.labelOptionalName.Location = new System.Drawing.Point(297, 120);
            this.labelOptionalName.Name = "labelOptionalName";
            this.labelOptionalName.Size = new System.Drawing.Size(190, 13);
            this.labelOptionalName.TabIndex = 12;
            this.labelOptionalName.Text = "(Optional, used only to give you credit!)";
            // 
            // comboLessonPlanName
            // 
            this.comboLessonPlanName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLessonPlanName.FormattingEnabled = true;
            this.comboLessonPlanName.Location = new System.Drawing.Point(127, 68);
            this.comboLessonPlanName.Name = "comboLessonPlanName";
            this.comboLessonPlanName.Size = new System.Drawing.Size(360, 21);
            this.comboLessonPlanName.TabIndex = 8;
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(9, 19);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(478, 46);
            this.textBox3.TabIndex = 7;
            this.textBox3.Text = resources.GetString("textBox3.Text");
            // 
            // buttonShareLessonPlan
            // 
            this.buttonShareLessonPlan.Location = new System.Drawing.Point(345, 146);
            this.buttonShareLessonPlan.Name = "buttonShareLessonPlan";
            this.buttonShareLessonPlan.Size = new System.Drawing.Size(142, 23);
            this.buttonShareLessonPlan.TabIndex = 6;
            this.buttonShareLessonPlan.Text = "Share Lesson Plan!";
            this.buttonShareLessonPlan.UseVisualStyleBackColor = true;
            this.buttonShareLessonPlan.Click += new System.EventHandler(this.buttonShareLessonPlan_Click);
            // 
            // textAuthor
            // 
            this.textAuthor.Location = new System.Drawing.Point(190, 97);
            this.textAuthor.Name = "textAuthor";
            this.textAuthor.Size = new System.Drawing.Size(297, 20);
            this.textAuthor.TabIndex = 3;
            // 
            // labelSubmitterName
            // 
            this.labelSubmitterName.AutoSize = true;
            this.labelSubmitterName.Location = new System.Drawing.Point(6, 97);
            this.labelSubmitterName.Name = "labelSubmitterName";
            this.labelSubmitterName.Size = new System.Drawing.Size(185, 13);
            this.labelSubmitterName.TabIndex = 2;
            this.labelSubmitterName.Text = "Author name or Velvito.com name:";
            // 
            // labelLessonPlanToShare
            // 
            this.labelLessonPlanToShare.AutoSize = true;
            this.labelLessonPlanToShare.Location = new System.Drawing.Point(6, 68);
            this.labelLessonPlanToShare.Name = "labelLessonPlanToShare";
            this.labelLessonPlanToShare.Size = new System.Drawing.Size(115, 13);
            this.labelLessonPlanToShare.TabIndex = 0;
            this.labelLessonPlanToShare.Text = "Lesson Plan To Share:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.linkToFindLessonPlans);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.buttonGetLessonPlan);
            this.groupBox2.Controls.Add(this.textLessonPlanNumber);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(12, 199);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(503, 151);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Get a Shared Lesson Plan";
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(9, 19);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(478, 76);
            this.textBox2.TabIndex = 3;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            // 
            // buttonGetLessonPlan
            // 
            this.buttonGetLessonPlan.Location = new System.Drawing.Point(358, 101);
            this.buttonGetLessonPlan.Name = "buttonGetLessonPlan";
            this.buttonGetLessonPlan.Size = new System.Drawing.Size(107, 23);
            this.buttonGetLessonPlan.TabIndex = 2;
            this.buttonGetLessonPlan.Text = "Get Lesson Plan!";
            this.buttonGetLessonPlan.UseVisualStyleBackColor = true;
            this.buttonGetLessonPlan.Click += new System.EventHandler(this.buttonGetLessonPlan_Click);
            // 
            // textLessonPlanNumber
            // 
            this.textLessonPlanNumber.Location = new System.Drawing.Point(219, 101);
            this.textLessonPlanNumber.Name = "textLessonPlanNumber";
            this.textLessonPlanNumber.Size = new System.Drawing.Size(44, 20);
            this.textLessonPlanNumber.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(207, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Enter Lesson Plan ID from Velvito.com:";
            // 
            // linkToFindLessonPlans
            // 
            this.linkToFindLessonPlans.AutoSize = true;
            this.linkToFindLessonPlans.Location = new System.Drawing.Point(6, 122);
            this.linkToFindLessonPlans.Name = "linkToFindLessonPlans";
            this.linkToFindLessonPlans.Size = new System.Drawing.Size(111, 13);
            this.linkToFindLessonPlans.TabIndex = 4;
            this.linkToFindLessonPlans.TabStop = true;
            this.linkToFindLessonPlans.Text = "Find a Lesson Plan ID";
            this.linkToFindLessonPlans.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkToFindLessonPlans_LinkClicked);
            // 
            // ShareLessonPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 365);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShareLessonPlan";
            this.ShowInTaskbar = false;
            this.Text = "Velvito Lesson Plan Sharing";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelLessonPlanToShare;
        private System.Windows.Forms.Button buttonShareLessonPlan;
        private System.Windows.Forms.TextBox textAuthor;
        private System.Windows.Forms.Label labelSubmitterName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button buttonGetLessonPlan;
        private System.Windows.Forms.TextBox textLessonPlanNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.ComboBox comboLessonPlanName;
        private System.Windows.Forms.Label labelOptionalName;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.LinkLabel linkToFindLessonPlans;



    }
}
