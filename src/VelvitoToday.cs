/*
 * A user control that shows today's reminders and lesson plans in two list boxes filled from DADB,
 * with buttons that open detail dialogs or delete a reminder, above an embedded web browser with
 * back, forward and two fixed links. The constructor stores itself in the static field, builds the
 * controls, applies colour settings, and swaps in a local page when no internet connection is
 * found. The lists stay empty until DisplayReminders runs; within this control only the remove
 * handler calls it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Elvezo.Properties;

namespace Elvezo
{
    public class VelvitoToday : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set by the constructor and again by AddNewReminder; being static, one value is shared by
        /// every instance.
        /// </summary>
        public static VelvitoToday today;
        #region Controls
        private Label _labelVelvitoToday;
        private WebBrowser _webVelvitoToday;
        private ListBox _listReminders;
        private Label _labelReminders;
        private Label _labelLessonPlans;
        private ListBox _listLessonPlans;
        private Button _addReminder;
        private Button _viewReminder;
        private Button _removeReminder;
        private ToolTip _toolTipToday;
        private Button _buttonViewLessonPlan;
        private MonthCalendar monthCalendar1;
        private LinkLabel linkToVelvitoToday;
        private LinkLabel linkToHelp;
        private LinkLabel linkBack;
        private LinkLabel linkForward;
        #endregion
        private System.ComponentModel.IContainer components = null;

        public VelvitoToday()
        {
            today = this;
            // Must precede ApplySettings, which sets colours on list boxes that exist only after
            // InitializeComponent.
            InitializeComponent();
            ApplySettings();

            // Without a connection the designer-set start page is replaced by a page from the
            // startup folder.
            if (!VelvitoUtils.IsConnectedToInternet())
            {
                today.NavigateToURL(Velvito.STARTUP_PATH + "\\nocon.htm");
            }
        }

        private void AddNewReminder(object sender, EventArgs e)
        {
            // Re-points the shared static at this instance before the modal dialog opens.
            today = this;
            AddNewReminderDialog addReminder = new AddNewReminderDialog();
            addReminder.ShowDialog(this);
        }

        public void DisplayReminders()
        {
            // Each list's ValueMember is ID, which the view and remove handlers read back through
            // SelectedValue and cast to int, so each item's ID must be an int.
            ArrayList reminders = DADB.GetReminders();            
            _listLessonPlans.ClearSelected();
            _listReminders.ClearSelected();
            _listReminders.DisplayMember = "REMINDER_NAME";
            _listReminders.ValueMember = "ID";
            _listReminders.DataSource = reminders;
            _listReminders.DisplayMember = "REMINDER_NAME";
            _listReminders.ValueMember = "ID";

            ArrayList lessonPlans = DADB.GetLPReminders();
            _listLessonPlans.DisplayMember = "LP_NAME";
            _listLessonPlans.ValueMember = "ID";
            _listLessonPlans.DataSource = lessonPlans;
            _listLessonPlans.DisplayMember = "LP_NAME";
            _listLessonPlans.ValueMember = "ID";
        }

        private void ViewReminderDetails(object sender, EventArgs e)
        {
            // With nothing selected the button does nothing.
            if (_listReminders.SelectedItem != null)
            {
                int selectedId = (int)_listReminders.SelectedValue;
                ViewReminderDialog prDlg = new ViewReminderDialog(selectedId);
                prDlg.ShowDialog(this);
            }
        }

        private void ViewSelectedLessonPlan(object sender, EventArgs e)
        {
            if (_listLessonPlans.SelectedItem != null)
            {
                ViewLessonPlanReminder plan = new ViewLessonPlanReminder((int)_listLessonPlans.SelectedValue);
                plan.ShowDialog(this);
            }
        }

        /// <summary>
        /// Reads colours from the user settings, so calling it again picks up changed values.
        /// </summary>
        public void ApplySettings()
        {
            _listReminders.BackColor = Elvezo.Properties.Settings.Default.bg_lists;
            _listLessonPlans.BackColor = Elvezo.Properties.Settings.Default.bg_lists;
            this.BackColor = Elvezo.Properties.Settings.Default.bg_today;
            this.ForeColor = Elvezo.Properties.Settings.Default.fg_today;
        }

        private void _removeReminder_Click(object sender, EventArgs e)
        {
            // No selection returns silently; deletion happens only on Yes, after which both lists
            // are reloaded so the removed reminder disappears.
            if (_listReminders.SelectedItem == null)
            {
                return;
            }
            string msg = "Are you sure you want to delete this reminder?";
            DialogResult rst = MessageBox.Show(this, msg, "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (rst == DialogResult.Yes)
            {
                int selectedId = (int)_listReminders.SelectedValue;
                DADB.RemoveReminder(selectedId);
                DisplayReminders();
            }
        }

        public void NavigateToURL(string url)
        {
            _webVelvitoToday.Navigate(url);
        }

        private void linkToVelvitoToday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _webVelvitoToday.Navigate("http://www.gradebook-portal.example/today.aspx");
        }

        private void linkToHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _webVelvitoToday.Navigate("http://www.gradebook-portal.example/gw2help/index.htm");
        }

        private void linkBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no history to go back to, the browser does not navigate.
            _webVelvitoToday.GoBack();
        }

        private void linkForward_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _webVelvitoToday.GoForward();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the tooltip; the other controls are disposed
            // through the base call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _labelVelvitoToday = new Label();
            _webVelvitoToday = new WebBrowser();
            _listReminders = new ListBox();
            _labelReminders = new Label();
            _labelLessonPlans = new Label();
            _listLessonPlans = new ListBox();
            _addReminder = new Button();
            _viewReminder = new Button();
            _removeReminder = new Button();
            _toolTipToday = new ToolTip(components);
            _buttonViewLessonPlan = new Button();
            monthCalendar1 = new MonthCalendar();
            linkToVelvitoToday = new LinkLabel();
            linkToHelp = new LinkLabel();
            linkBack = new LinkLabel();
            linkForward = new LinkLabel();
            this.SuspendLayout();
            // 
            // _labelVelvitoToday
            // 
            _labelVelvitoToday.AutoSize = true;
            _labelVelvitoToday.Location = new Point(131, 189);
            _labelVelvitoToday.Name = "_labelVelvitoToday";
            _labelVelvitoToday.Size = new Size(53, 13);
            _labelVelvitoToday.TabIndex = 0;
            _labelVelvitoToday.Text = "Navigate:";
            // 
            // _webVelvitoToday
            // 
            _webVelvitoToday.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _webVelvitoToday.Location = new Point(6, 205);
            _webVelvitoToday.MinimumSize = new Size(20, 20);
            _webVelvitoToday.Name = "_webVelvitoToday";
            _webVelvitoToday.Size = new Size(858, 276);
            _webVelvitoToday.TabIndex = 1;
            _webVelvitoToday.Url = new Uri("http://www.gradebook-portal.example/today.aspx", UriKind.Absolute);
            // 
            // _listReminders
            // 
            _listReminders.FormattingEnabled = true;
            _listReminders.Location = new Point(207, 41);
            _listReminders.Name = "_listReminders";
            _listReminders.Size = new Size(302, 108);
            _listReminders.TabIndex = 2;
            _toolTipToday.SetToolTip(_listReminders, "Displays all current and overdue Reminders.");
            // 
            // _labelReminders
            // 
            _labelReminders.AutoSize = true;
            _labelReminders.Location = new Point(207, 25);
            _labelReminders.Name = "_labelReminders";
            _labelReminders.Size = new Size(97, 13);
            _labelReminders.TabIndex = 3;
            _labelReminders.Text = "Today's Reminders";
            // 
            // _labelLessonPlans
            // 
            _labelLessonPlans.AutoSize = true;
            _labelLessonPlans.Location = new Point(559, 25);
            _labelLessonPlans.Name = "_labelLessonPlans";
            _labelLessonPlans.Size = new Size(110, 13);
            _labelLessonPlans.TabIndex = 4;
            _labelLessonPlans.Text = "Today's Lesson Plans";
            // 
            // _listLessonPlans
            // 
            _listLessonPlans.FormattingEnabled = true;
            _listLessonPlans.Location = new Point(562, 41);
            _listLessonPlans.Name = "_listLessonPlans";
            _listLessonPlans.Size = new Size(302, 108);
            _listLessonPlans.TabIndex = 5;
            // 
            // _addReminder
            // 
            _addReminder.Location = new Point(352, 157);
            _addReminder.Name = "_addReminder";
            _addReminder.Size = new Size(74, 23);
            _addReminder.TabIndex = 6;
            _addReminder.Text = "Add";
            _toolTipToday.SetToolTip(_addReminder, "Click to Create a New Reminder");
            _addReminder.UseVisualStyleBackColor = true;
            _addReminder.Click += new EventHandler(AddNewReminder);
            // 
            // _viewReminder
            // 
            _viewReminder.Location = new Point(204, 157);
            _viewReminder.Name = "_viewReminder";
            _viewReminder.Size = new Size(100, 23);
            _viewReminder.TabIndex = 7;
            _viewReminder.Text = "View Reminder";
            _toolTipToday.SetToolTip(_viewReminder, "Click to View Selected Reminder");
            _viewReminder.UseVisualStyleBackColor = true;
            _viewReminder.Click += new EventHandler(ViewReminderDetails);
            // 
            // _removeReminder
            // 
            _removeReminder.Location = new Point(432, 157);
            _removeReminder.Name = "_removeReminder";
            _removeReminder.Size = new Size(74, 23);
            _removeReminder.TabIndex = 8;
            _removeReminder.Text = "Remove";
            _toolTipToday.SetToolTip(_removeReminder, "Click to Remove Selected Reminder");
            _removeReminder.UseVisualStyleBackColor = true;
            _removeReminder.Click += new EventHandler(_removeReminder_Click);
            // 
            // _buttonViewLessonPlan
            // 
            _buttonViewLessonPlan.Location = new Point(562, 157);
            _buttonViewLessonPlan.Name = "_buttonViewLessonPlan";
            _buttonViewLessonPlan.Size = new Size(105, 23);
            _buttonViewLessonPlan.TabIndex = 9;
            _buttonViewLessonPlan.Text = "View Lesson Plan";
            _toolTipToday.SetToolTip(_buttonViewLessonPlan, "Click to view the selected Lesson Plan.");
            _buttonViewLessonPlan.UseVisualStyleBackColor = true;
            _buttonViewLessonPlan.Click += new EventHandler(ViewSelectedLessonPlan);
            // 
            // monthCalendar1
            // 
            monthCalendar1.Location = new Point(6, 25);
            monthCalendar1.Name = "monthCalendar1";
            monthCalendar1.TabIndex = 10;
            // 
            // linkToVelvitoToday
            // 
            linkToVelvitoToday.AutoSize = true;
            linkToVelvitoToday.Location = new Point(334, 189);
            linkToVelvitoToday.Name = "linkToVelvitoToday";
            linkToVelvitoToday.Size = new Size(86, 13);
            linkToVelvitoToday.TabIndex = 11;
            linkToVelvitoToday.TabStop = true;
            linkToVelvitoToday.Text = "Velvito Home";
            linkToVelvitoToday.LinkClicked += new LinkLabelLinkClickedEventHandler(linkToVelvitoToday_LinkClicked);
            // 
            // linkToHelp
            // 
            linkToHelp.AutoSize = true;
            linkToHelp.Location = new Point(426, 189);
            linkToHelp.Name = "linkToHelp";
            linkToHelp.Size = new Size(80, 13);
            linkToHelp.TabIndex = 12;
            linkToHelp.TabStop = true;
            linkToHelp.Text = "Velvito Help";
            linkToHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(linkToHelp_LinkClicked);
            // 
            // linkBack
            // 
            linkBack.AutoSize = true;
            linkBack.Location = new Point(201, 189);
            linkBack.Name = "linkBack";
            linkBack.Size = new Size(41, 13);
            linkBack.TabIndex = 13;
            linkBack.TabStop = true;
            linkBack.Text = "< Back";
            linkBack.LinkClicked += new LinkLabelLinkClickedEventHandler(linkBack_LinkClicked);
            // 
            // linkForward
            // 
            linkForward.AutoSize = true;
            linkForward.Location = new Point(250, 189);
            linkForward.Name = "linkForward";
            linkForward.Size = new Size(54, 13);
            linkForward.TabIndex = 14;
            linkForward.TabStop = true;
            linkForward.Text = "Forward >";
            linkForward.LinkClicked += new LinkLabelLinkClickedEventHandler(linkForward_LinkClicked);
            // 
            // VelvitoToday
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(linkForward);
            this.Controls.Add(linkBack);
            this.Controls.Add(linkToHelp);
            this.Controls.Add(linkToVelvitoToday);
            this.Controls.Add(monthCalendar1);
            this.Controls.Add(_buttonViewLessonPlan);
            this.Controls.Add(_removeReminder);
            this.Controls.Add(_viewReminder);
            this.Controls.Add(_addReminder);
            this.Controls.Add(_listLessonPlans);
            this.Controls.Add(_labelLessonPlans);
            this.Controls.Add(_labelReminders);
            this.Controls.Add(_listReminders);
            this.Controls.Add(_webVelvitoToday);
            this.Controls.Add(_labelVelvitoToday);
            this.Name = "VelvitoToday";
            this.Size = new Size(888, 484);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
