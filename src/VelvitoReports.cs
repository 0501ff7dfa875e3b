/*
 * Fills a report template chosen from a list with data for the selected class, writes one HTML
 * page per student or per absence into the report folder, and lets the user page through and print
 * those pages in an embedded browser. MakeReports empties the folder with DeleteOldReports and
 * writes files named 1.htm, 2.htm and so on. GetReportInfo then counts the folder's files and
 * resets the page to 1, and the Next and Previous links move currentReport within that count.
 * Printing blanks the page-setup header and footer in the current user's registry for the print
 * dialog and writes them back afterwards.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using Microsoft.Win32; // for printing registry stuff

namespace Elvezo
{
    public class VelvitoReports : UserControl
    {
        /// <summary>
        /// Set in the constructor before any controls are built, so it refers to the most recently
        /// constructed instance; each new control replaces it.
        /// </summary>
        public static VelvitoReports reports; // expose instance to subgroups easily

        #region Designer UI code
        private System.Windows.Forms.ToolTip _toolTipReports;
        private System.Windows.Forms.Label _labelSelectReport;
        private System.Windows.Forms.GroupBox _groupSelectReport;
        private System.Windows.Forms.ComboBox _comboReports;
        private System.Windows.Forms.Label _LabelReport;
        private System.Windows.Forms.Button _buttonMakeReport;
        private System.Windows.Forms.Label _LabelReportDescription;
        private System.Windows.Forms.WebBrowser _webBrowserReports;
        private System.Windows.Forms.LinkLabel linkPreviousReport;
        private System.Windows.Forms.LinkLabel linkNextReport;
        private System.Windows.Forms.LinkLabel linkPrintReport;
        /// <summary>
        /// The designer's component container, which owns the tooltip, is disposed only when called
        /// through Dispose() with disposing true.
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
        /// Builds and lays out the child controls. Both navigation links start disabled until
        /// MakeReports enables them. The Make Report(s) button, the report list and the three links
        /// are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._toolTipReports = new System.Windows.Forms.ToolTip(this.components);
            this._labelSelectReport = new System.Windows.Forms.Label();
            this._groupSelectReport = new System.Windows.Forms.GroupBox();
            this._LabelReportDescription = new System.Windows.Forms.Label();
            this._buttonMakeReport = new System.Windows.Forms.Button();
            this._comboReports = new System.Windows.Forms.ComboBox();
            this._LabelReport = new System.Windows.Forms.Label();
            this._webBrowserReports = new System.Windows.Forms.WebBrowser();
            this.linkPreviousReport = new System.Windows.Forms.LinkLabel();
            this.linkNextReport = new System.Windows.Forms.LinkLabel();
            this.linkPrintReport = new System.Windows.Forms.LinkLabel();
            this._groupSelectReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelSelectReport
            // 
            this._labelSelectReport.AutoSize = true;
            this._labelSelectReport.Location = new System.Drawing.Point(6, 27);
            this._labelSelectReport.Name = "_labelSelectReport";
            this._labelSelectReport.Size = new System.Drawing.Size(102, 13);
            this._labelSelectReport.TabIndex = 0;
            this._labelSelectReport.Text = "Select Report Type:";
            // 
            // _groupSelectReport
            // 
            this._groupSelectReport.Controls.Add(this._LabelReportDescription);
            this._groupSelectReport.Controls.Add(this._buttonMakeReport);
            this._groupSelectReport.Controls.Add(this._comboReports);
            this._groupSelectReport.Controls.Add(this._labelSelectReport);
            this._groupSelectReport.Location = new System.Drawing.Point(3, 15);
            this._groupSelectReport.Name = "_groupSelectReport";
            this._groupSelectReport.Size = new System.Drawing.Size(589, 91);
            this._groupSelectReport.TabIndex = 1;
            this._groupSelectReport.TabStop = false;
            this._groupSelectReport.Text = "Create Reports";
            // 
            // _LabelReportDescription
            // 
            this._LabelReportDescription.AutoSize = true;
            this._LabelReportDescription.Location = new System.Drawing.Point(6, 74);
            this._LabelReportDescription.Name = "_LabelReportDescription";
            this._LabelReportDescription.Size = new System.Drawing.Size(0, 13);
            this._LabelReportDescription.TabIndex = 4;
            // 
            // _buttonMakeReport
            // 
            this._buttonMakeReport.Location = new System.Drawing.Point(267, 48);
            this._buttonMakeReport.Name = "_buttonMakeReport";
            this._buttonMakeReport.Size = new System.Drawing.Size(90, 23);
            this._buttonMakeReport.TabIndex = 2;
            this._buttonMakeReport.Text = "Make Report(s)";
            this._buttonMakeReport.UseVisualStyleBackColor = true;
            this._buttonMakeReport.Click += new System.EventHandler(this.MakeReports);
            // 
            // _comboReports
            // 
            this._comboReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboReports.FormattingEnabled = true;
            this._comboReports.Location = new System.Drawing.Point(9, 50);
            this._comboReports.MaxDropDownItems = 10;
            this._comboReports.Name = "_comboReports";
            this._comboReports.Size = new System.Drawing.Size(252, 21);
            this._comboReports.TabIndex = 1;
            this._comboReports.SelectedIndexChanged += new System.EventHandler(this.ReportTypeChanged);
            // 
            // _LabelReport
            // 
            this._LabelReport.AutoSize = true;
            this._LabelReport.Location = new System.Drawing.Point(9, 118);
            this._LabelReport.Name = "_LabelReport";
            this._LabelReport.Size = new System.Drawing.Size(74, 13);
            this._LabelReport.TabIndex = 3;
            this._LabelReport.Text = "Report/Letter:";
            // 
            // _webBrowserReports
            // 
            this._webBrowserReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._webBrowserReports.Location = new System.Drawing.Point(3, 145);
            this._webBrowserReports.MinimumSize = new System.Drawing.Size(20, 20);
            this._webBrowserReports.Name = "_webBrowserReports";
            this._webBrowserReports.Size = new System.Drawing.Size(589, 359);
            this._webBrowserReports.TabIndex = 4;
            // 
            // linkPreviousReport
            // 
            this.linkPreviousReport.AutoSize = true;
            this.linkPreviousReport.Enabled = false;
            this.linkPreviousReport.Location = new System.Drawing.Point(112, 129);
            this.linkPreviousReport.Name = "linkPreviousReport";
            this.linkPreviousReport.Size = new System.Drawing.Size(92, 13);
            this.linkPreviousReport.TabIndex = 5;
            this.linkPreviousReport.TabStop = true;
            this.linkPreviousReport.Text = "« Previous Report";
            this.linkPreviousReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPreviousReport_Click);
            // 
            // linkNextReport
            // 
            this.linkNextReport.AutoSize = true;
            this.linkNextReport.Enabled = false;
            this.linkNextReport.Location = new System.Drawing.Point(210, 129);
            this.linkNextReport.Name = "linkNextReport";
            this.linkNextReport.Size = new System.Drawing.Size(73, 13);
            this.linkNextReport.TabIndex = 6;
            this.linkNextReport.TabStop = true;
            this.linkNextReport.Text = "Next Report »";
            this.linkNextReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNextReport_LinkClicked);
            // 
            // linkPrintReport
            // 
            this.linkPrintReport.AutoSize = true;
            this.linkPrintReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkPrintReport.Location = new System.Drawing.Point(322, 129);
            this.linkPrintReport.Name = "linkPrintReport";
            this.linkPrintReport.Size = new System.Drawing.Size(63, 13);
            this.linkPrintReport.TabIndex = 7;
            this.linkPrintReport.TabStop = true;
            this.linkPrintReport.Text = "Print Report";
            this.linkPrintReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkPrintReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrintReport_LinkClicked);
            // 
            // VelvitoReports
            // 
            this.Controls.Add(this.linkPrintReport);
            this.Controls.Add(this.linkNextReport);
            this.Controls.Add(this.linkPreviousReport);
            this.Controls.Add(this._webBrowserReports);
            this.Controls.Add(this._LabelReport);
            this.Controls.Add(this._groupSelectReport);
            this.Name = "VelvitoReports";
            this.Size = new System.Drawing.Size(606, 507);
            this._groupSelectReport.ResumeLayout(false);
            this._groupSelectReport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.ComponentModel.IContainer components = null;
        #endregion
        public VelvitoReports()
        {
            reports = this;
            InitializeComponent();
            // The list is loaded after InitializeComponent because it binds to the combo box
            // created there, and colours are applied last, once every control exists.
            populateReportOptions();
            ApplySettings();
        }

        internal void populateReportOptions()
        {
            // This local name hides the static field of the same name, so only the combo box
            // receives the list.
            ArrayList reports = DADB.GetReports(true);

            // DisplayMember and ValueMember are set before DataSource so the binding uses them as
            // soon as the list is attached. MakeReports casts SelectedValue to int, so each item's
            // ID must be an int, and an ID of 0 is read as no report chosen.
            _comboReports.DisplayMember = "NAME";
            _comboReports.ValueMember = "ID";
            _comboReports.DataSource = reports;
        }

        /// <summary>
        /// Does nothing on a change of report type; the choice is read only when MakeReports runs.
        /// </summary>
        private void ReportTypeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// One-based number of the page now shown, matching the N in N.htm.
        /// </summary>
        private int currentReport;
        /// <summary>
        /// Number of files GetReportInfo found in the report folder; the Next link stops at this
        /// value.
        /// </summary>
        private int totalReports;
        /// <summary>
        /// Needs an open class and a chosen report, then shows a wait dialog, checks folder
        /// permissions and clears the folder. From there it takes one of two paths. A template
        /// containing the LastDayAbsent marker makes one page per absence on the class's last
        /// absence date, and any other template makes one page per student. Either path ends by
        /// counting the files, showing page 1 and setting the links.
        /// </summary>
        private void MakeReports(object sender, EventArgs e)
        {
            if (Velvito.SELECTED_CLASS == 0)
            {
                MessageBox.Show(this, "Please open the class you wish to report on.", "No Class Selected");
                return;
            }

            // A SelectedValue of 0 stands for no report type, and the handler then only shows a
            // notice.
            if ((int)_comboReports.SelectedValue == 0)
            {
                MessageBox.Show(this, "Please select the type of report you wish to create.", "No Report Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                PleaseWaitDialog _pleaseWait = new PleaseWaitDialog("Creating Reports...", "Please wait while your reports are being created...");
                // Refresh forces the dialog to paint now, since the report work that follows runs
                // in this same handler before control returns to the message loop.
                _pleaseWait.Show(); _pleaseWait.Refresh();
                linkNextReport.Enabled = true;
                linkPreviousReport.Enabled = true;
                // Checked before anything is deleted or written; on failure the wait dialog closes
                // and no files change.
                if (!VelvitoUtils.HasSufficientDirectoryPermissions(Velvito.REPORT_PATH))
                {
                    MessageBox.Show(this, "You do not have proper access to read and write files to create reports.\r\n" + "You need read/write/delete access to: " + Velvito.REPORT_PATH + " to continue.", "Insufficient Permissions");
                    _pleaseWait.Close();
                }
                else
                {
                    // The folder has to be empty before writing, because GetReportInfo counts
                    // every file in it as a report.
                    DeleteOldReports();
                    DataSet students = DADB.GetStudentsInClass(Velvito.SELECTED_CLASS);
                    int file_counter = 1;
                    ReportGenerator rg = new ReportGenerator();
                    // Markers in the template are HTML comments such as <!--StudentName-->, so any
                    // marker left unfilled stays invisible in the browser.
                    string reportTemplate = DADB.GetReportTemplate((int)_comboReports.SelectedValue);
                    // The LastDayAbsent marker alone decides the path. In such a template only
                    // LastDayAbsent, StudentName, ClassName and CurrentDate are filled, and other
                    // markers stay as they are.
                    if (reportTemplate.Contains("<!--LastDayAbsent-->"))
                    {
                        // Null when the class has no absence records; the wait dialog is closed
                        // before returning.
                        DateTime? lastAbsentDate = DADB.GetLastAbsentRecord();
                        if (!lastAbsentDate.HasValue)
                        {
                            MessageBox.Show(this, "No absent records found in this class.", "No absent records found");
                            _pleaseWait.Close();
                            return;
                        }

                        // Give the user an opportunity to create the report for a different day
                        string msg = "The last recorded absence for the class was on " + lastAbsentDate.Value.ToShortDateString();
                        msg += "\n\nDo you wish to create reports for this day?";
                        DialogResult result = MessageBox.Show(this, msg, "Confirm Date", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        // Answering No returns with the folder already emptied by DeleteOldReports
                        // and no new files written.
                        if (result == DialogResult.No)
                        {
                            _pleaseWait.Close();
                            return;
                        }

                        // Each row is one absent student on that date, read through the
                        // student_fname and student_lname columns.
                        DataSet absences = DADB.GetAbsensesForDay(Velvito.SELECTED_CLASS, lastAbsentDate.Value);

                        // counter numbers the files from 1 so they line up with currentReport;
                        // three absences give 1.htm, 2.htm and 3.htm.
                        int counter = 1;
                        foreach (DataRow absense in absences.Tables[0].Rows)
                        {
                            // Each row starts again from the unchanged template. NewLine is
                            // replaced before a bare \n, so on Windows a \r\n pair becomes one
                            // <br/> instead of leaving a stray \r. The <center>, <left> and
                            // <right> pseudo-tags become div elements with a matching align
                            // attribute.
                            string tempReportTemplate = reportTemplate.Replace(Environment.NewLine, "<br/>");
                            tempReportTemplate = tempReportTemplate.Replace("\n", "<br/>");
                            tempReportTemplate = tempReportTemplate.Replace("</center>", "</div>");
                            tempReportTemplate = tempReportTemplate.Replace("</left>", "</div>");
                            tempReportTemplate = tempReportTemplate.Replace("</right>", "</div>");
                            tempReportTemplate = tempReportTemplate.Replace("<center>", "<div align=\"center\">");
                            tempReportTemplate = tempReportTemplate.Replace("<left>", "<div align=\"left\">");
                            tempReportTemplate = tempReportTemplate.Replace("<right>", "<div align=\"right\">");
                            string fname = absense["student_fname"].ToString();
                            string lname = absense["student_lname"].ToString();
                            tempReportTemplate = tempReportTemplate.Replace("<!--LastDayAbsent-->", lastAbsentDate.Value.ToShortDateString());
                            tempReportTemplate = tempReportTemplate.Replace("<!--StudentName-->", fname + " " + lname);
                            tempReportTemplate = tempReportTemplate.Replace("<!--ClassName-->", DADB.GetClassFromId(Velvito.SELECTED_CLASS));
                            tempReportTemplate = tempReportTemplate.Replace("<!--CurrentDate-->", DateTime.Now.ToShortDateString());
                            // REPORT_PATH is joined to the number by plain concatenation, so it
                            // must end in a directory separator for the file to land inside the
                            // folder that GetReportInfo and DeleteOldReports scan. FileMode.Create
                            // overwrites any file of the same name.
                            FileStream fs = new FileStream(Velvito.REPORT_PATH + counter + ".htm", FileMode.Create, FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fs);
                            sw.Write(tempReportTemplate);
                            sw.Close(); fs.Close();
                            counter++;
                        }
                        // Counts the files just written and resets to page 1. With no absence rows
                        // the count is 0, and a message page is written as 1.htm so the browser
                        // still has something to show.
                        GetReportInfo();
                        _webBrowserReports.Navigate(Velvito.REPORT_PATH + currentReport + ".htm");
                        // With fewer than two pages there is nowhere to move, so both links are
                        // disabled; otherwise only Next is enabled, because page 1 is showing.
                        if (totalReports < 2)
                        {
                            linkPreviousReport.Enabled = false;
                            linkNextReport.Enabled = false;
                        }
                        else
                        {
                            linkPreviousReport.Enabled = false; //its the first report
                            linkNextReport.Enabled = true;
                        }
                        _pleaseWait.Close();
                    }
                    else
                    {
                        // One page per student row, read through the fname and lname columns;
                        // file_counter numbers the pages the same way counter does in the absence
                        // path.
                        foreach (DataRow student in students.Tables[0].Rows)
                        {
                            // Give the report a chance to spit out HTML
                            string tempReportTemplate = reportTemplate.Replace(Environment.NewLine, "<br/>");
                            tempReportTemplate = tempReportTemplate.Replace("\n", "<br/>");
                            tempReportTemplate = tempReportTemplate.Replace("</center>", "</div>");
                            tempReportTemplate = tempReportTemplate.Replace("</left>", "</div>");
                            tempReportTemplate = tempReportTemplate.Replace("</right>", "</div>");
                            tempReportTemplate = tempReportTemplate.Replace("<center>", "<div align=\"center\">");
                            tempReportTemplate = tempReportTemplate.Replace("<left>", "<div align=\"left\">");
                            tempReportTemplate = tempReportTemplate.Replace("<right>", "<div align=\"right\">");
                            string fname = student["fname"].ToString();
                            string lname = student["lname"].ToString();
                            // Each marker is filled only when present, so the ReportGenerator
                            // lookup behind it runs only for templates that use it. Student values
                            // are looked up by first and last name within the selected class.
                            if (tempReportTemplate.Contains("<!--ClassName-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--ClassName-->", DADB.GetClassFromId(Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--StudentName-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--StudentName-->", fname + " " + lname);
                            }

                            if (tempReportTemplate.Contains("<!--AbsentUnexcused-->"))
                            {
                                // Concatenating with an empty string turns the returned value into
                                // the text that Replace needs.
                                tempReportTemplate = tempReportTemplate.Replace("<!--AbsentUnexcused-->", "" + rg.GetUnexcusedAbsenses(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--TardyUnexcused-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--TardyUnexcused-->", "" + rg.GetUnexcusedTardies(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--OverallGrade-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--OverallGrade-->", rg.GetOverallGrade(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--CurrentDate-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--CurrentDate-->", DateTime.Now.ToShortDateString());
                            }

                            // AssignmentGrades and AssignmentGradesWithWeightName use the same
                            // grid method and differ only in the last argument, false here and
                            // true below.
                            if (tempReportTemplate.Contains("<!--AssignmentGrades-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--AssignmentGrades-->", rg.GetAssignmentGradeGrid(fname, lname, Velvito.SELECTED_CLASS, false));
                            }

                            if (tempReportTemplate.Contains("<!--SubjectGradeGrid-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--SubjectGradeGrid-->", rg.GetSubjectGradeGrid(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--AbsentExcused-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--AbsentExcused-->", "" + rg.GetExcusedAbsenses(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--TardyExcused-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--TardyExcused-->", "" + rg.GetExcusedTardies(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--MissingAssignments-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--MissingAssignments-->", rg.GetMissingAssignments(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            // The class-wide summaries take no student, so every student's page
                            // gets the same table; true and false select the version with or
                            // without student names.
                            if (tempReportTemplate.Contains("<!--StudentGradesWithNames-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--StudentGradesWithNames-->", rg.GetClassStudentSummary(true));
                            }

                            if (tempReportTemplate.Contains("<!--StudentGradesWithoutNames-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--StudentGradesWithoutNames-->", rg.GetClassStudentSummary(false));
                            }

                            if (tempReportTemplate.Contains("<!--ClassGradesBySubject-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--ClassGradesBySubject-->", rg.GetClassSubjectSummary());
                            }

                            if (tempReportTemplate.Contains("<!--ClassGradesByAssignment-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--ClassGradesByAssignment-->", rg.GetClassAssignmentSummary());
                            }

                            if (tempReportTemplate.Contains("<!--OverallWeightedGrade-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--OverallWeightedGrade-->", rg.GetOverallWeightedGrade(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--AssignmentGradesWithWeightName-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--AssignmentGradesWithWeightName-->", rg.GetAssignmentGradeGrid(fname, lname, Velvito.SELECTED_CLASS, true));
                            }

                            if (tempReportTemplate.Contains("<!--WeightAndPercentLegend-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--WeightAndPercentLegend-->", rg.GetWeightAndPercentLegend(Velvito.SELECTED_CLASS));
                            }

                            if (tempReportTemplate.Contains("<!--WeightGradeGrid-->"))
                            {
                                tempReportTemplate = tempReportTemplate.Replace("<!--WeightGradeGrid-->", rg.GetWeightGradeGrid(fname, lname, Velvito.SELECTED_CLASS));
                            }

                            // Finally, write the completed HTML to a file
                            FileStream fs = new FileStream(Velvito.REPORT_PATH + file_counter + ".htm", FileMode.Create, FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fs);
                            sw.Write(tempReportTemplate);
                            sw.Close(); fs.Close();
                            file_counter++;
                        }
                        // Same finish as the absence path: count the pages, show page 1, set the
                        // links, close the wait dialog.
                        GetReportInfo();
                        _webBrowserReports.Navigate(Velvito.REPORT_PATH + currentReport + ".htm");
                        if (totalReports < 2)
                        {
                            linkPreviousReport.Enabled = false;
                            linkNextReport.Enabled = false;
                        }
                        else
                        {
                            linkPreviousReport.Enabled = false; //its the first report
                            linkNextReport.Enabled = true;
                        }
                        _pleaseWait.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Counts every file in REPORT_PATH as one report, whatever its name, and sets the current
        /// page to 1. It runs after DeleteOldReports and the writing loop, so the count equals the
        /// number of pages just written.
        /// </summary>
        private void GetReportInfo()
        {
            DirectoryInfo rootDir = new DirectoryInfo(Velvito.REPORT_PATH);
            FileInfo[] files = rootDir.GetFiles();
            totalReports = files.Length;
            currentReport = 1;
            // If there are no reports for this, write an informative message in the browser too
            if (totalReports == 0)
            {
                String noReports = "<HTML><HEAD><TITLE>No Reports</TITLE>";
                noReports += "</HEAD><BODY>";
                noReports += "<b>There are no reports to display for your ";
                noReports += "selected criteria.</b><BR><BR>";
                noReports += "Please select another report and try again.";
                // Write out report file
                try
                {
                    // Writing 1.htm lets the caller navigate to page 1 even when nothing was
                    // produced. totalReports stays 0, so both links end up disabled.
                    FileStream fs = new FileStream(Velvito.REPORT_PATH + "1.htm", FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.Write(noReports);
                    sw.Close(); fs.Close();
                }
                catch { /* Do nothing. If there we access denied then it will catch it before */ }
            }
        }

        /// <summary>
        /// Method to delete old reports from our filesystem.
        /// </summary>
        private void DeleteOldReports()
        {
            // Deletes every file in the folder, not only .htm pages, and leaves subfolders alone.
            // A file that cannot be deleted throws out through MakeReports, since nothing here
            // catches it.
            DirectoryInfo rootDir = new DirectoryInfo(Velvito.REPORT_PATH);
            FileInfo[] files = rootDir.GetFiles();
            foreach (FileInfo file in files)
            {
                file.Delete();
            }
        }

        /// <summary>
        /// Public so the colours can be reapplied after the settings change. The control's colours
        /// come from the application's Settings, and the list uses the shared list background.
        /// </summary>
        public void ApplySettings()
        {
            this.BackColor = Elvezo.Properties.Settings.Default.bg_reports;
            this.ForeColor = Elvezo.Properties.Settings.Default.fg_reports;
            _comboReports.BackColor = Elvezo.Properties.Settings.Default.bg_lists;
        }

        /// <summary>
        /// On the last page a click only disables Next and shows nothing new. With 3 pages, two
        /// clicks move 1→2→3 and a third click disables the link. Previous is re-enabled on every
        /// click.
        /// </summary>
        private void linkNextReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (currentReport == totalReports)
            {
                linkNextReport.Enabled = false;
            }
            else
            {
                linkNextReport.Enabled = true;
                currentReport++;
                _webBrowserReports.Navigate(Velvito.REPORT_PATH + currentReport + ".htm");
            }
            linkPreviousReport.Enabled = true;
        }

        /// <summary>
        /// Mirrors the Next handler: on page 1 a click only disables Previous, otherwise it steps
        /// back one page. Next is re-enabled every time.
        /// </summary>
        private void linkPreviousReport_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (currentReport == 1)
            {
                linkPreviousReport.Enabled = false;
            }
            else
            {
                linkPreviousReport.Enabled = true;
                currentReport--;
                _webBrowserReports.Navigate(Velvito.REPORT_PATH + currentReport + ".htm");
            }
            linkNextReport.Enabled = true;
        }

        /// <summary>
        /// Blanks the page-setup header and footer, opens the browser's print dialog, then writes
        /// the saved values back. An exception from the blanking step lands in the catch, which
        /// offers to print with the settings as they are.
        /// </summary>
        private void linkPrintReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Both originals are read before the dialog so they can be restored. If a value
                // was absent, null comes back; if the page setup can't be written, the message
                // below is shown.
                object header = setPrintingRegistry("header");
                object footer = setPrintingRegistry("footer");
                // The WebBrowser control prints with Internet Explorer's page-setup header and
                // footer, which is why those values are changed around this call.
                _webBrowserReports.ShowPrintDialog();
                restorePrintingRegistry(header, "header");
                restorePrintingRegistry(footer, "footer");
            }
            catch (Exception)
            {
                string msg = "There was a problem setting parameters to print.  ";
                msg += "This is usually caused from a lack of administrator rights on your computer.\r\n";
                msg += "Please check with your system admin to verify access rights to 'Software\\Microsoft\\Internet Explorer\\PageSetup\\ \r\n\r\n";
                msg += "To try printing without changing parameters, click Yes.  (Your printed reports may appear differently than displayed.) ";
                DialogResult printAnyway = MessageBox.Show(this, msg, "Unable to update report parameters", MessageBoxButtons.YesNoCancel);

                // Yes prints without touching the registry; No and Cancel both end without
                // printing.
                if (printAnyway == DialogResult.Yes)
                {
                    _webBrowserReports.ShowPrintDialog();
                }
            }
        }

        /// <summary>
        /// Returns the previous value of the named page-setup entry (null if there was none)
        /// after setting it to an empty string. A failure is thrown to the caller.
        /// </summary>
        private object setPrintingRegistry(string keyName)
        {
            // The catch rethrows with the original stack, so any failure, including a missing key,
            // reaches the caller's catch.
            try
            {
                RegistryKey rk = Registry.CurrentUser;
                string subKey = "Software\\Microsoft\\Internet Explorer\\PageSetup\\";
                bool subKeyIsWritable = true;
                // Returns null when the key does not exist; the next line then throws, and the
                // catch passes that on.
                RegistryKey rkSubKey = rk.OpenSubKey(subKey, subKeyIsWritable);
                object oReturn = rkSubKey.GetValue(keyName);
                // An empty string is written for the duration of printing, rather than the value
                // being deleted.
                rkSubKey.SetValue(keyName, "");
                rkSubKey.Close();
                return oReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes back the saved value, or removes the entry when there was none before. Errors
        /// are swallowed, so a failed restore leaves the setting blank with no notice to the user.
        /// </summary>
        private void restorePrintingRegistry(object restoreVal, string keyName)
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser;
                string subKey = "Software\\Microsoft\\Internet Explorer\\PageSetup\\";
                bool subKeyIsWritable = true;
                // The key is opened again here because setPrintingRegistry closed its own handle.
                RegistryKey rkSubKey = rk.OpenSubKey(subKey, subKeyIsWritable);
                // A null saved value means the entry did not exist before, so it is removed;
                // passing false means a missing entry raises no error.
                if (restoreVal == null)
                    rkSubKey.DeleteValue(keyName, false);
                else
                    rkSubKey.SetValue(keyName, restoreVal);
                rkSubKey.Close();
                rk.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
