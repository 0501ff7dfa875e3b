/*
 * Main window of a classroom application. On construction it checks that the classroom data file
 * sits beside the executable; only then does it build the tabbed interface, ensure report data
 * exists, bind the class dropdown, apply saved settings and load icons. Picking a class in the
 * toolbar dropdown drives most of the work: UpdateSelectedClass stores the class id and per-class
 * options in public static fields, then reinitialises gradebook, attendance and lesson plans. Most
 * menu handlers open a modal dialog and dispose it afterwards. When the form closes, the data file
 * is copied to a tick-stamped backup, first pruning the oldest backup once the limit is reached.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using Elvezo.GWOnline;

namespace Elvezo
{
	public class  Velvito : System.Windows.Forms.Form
	{
		#region constant fields
		/// <summary>
		/// Compared for exact equality and ordering against the float returned by the update check
		/// in CheckForNewerVersion.
		/// </summary>
		public static float VERSION = 2.2F;
		/// <summary>
		/// File name relative to Application.StartupPath. The constructor checks that it exists,
		/// and PerformDatafileBackup copies it.
		/// </summary>
		public static string DB_NAME = "class.data";
		/// <summary>
		/// When the startup folder holds this many backup files or more, PerformDatafileBackup
		/// deletes exactly one (the lowest-numbered) before adding a new one. With 10 present, the
		/// count goes 10 → 9 → 10.
		/// </summary>
		public const int MAX_BACKUPS = 10;
		/// <summary>
		/// Page template whose HTML comment markers TITLE, BODY, ADDITIONAL_NOTES and SIGNATURE are
		/// placeholders in the markup.
		/// </summary>
		public static string HTML_DOC = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\"><html><head><title>Velvito Report</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=iso-8859-1\"></head><body><center><!--TITLE--></center><BR><BR><!--BODY--><BR><BR><!--ADDITIONAL_NOTES--><BR><BR><!--SIGNATURE--></body></html>";	
		#endregion

		#region Control members
		private System.Windows.Forms.TabPage _tabVelvitoToday;
		private System.Windows.Forms.TabPage _tabGradebook;
		private System.Windows.Forms.TabPage _tabAttendance;
		private System.Windows.Forms.TabPage _tabLessonPlans;
		private VelvitoToday velvitoToday1;

		private System.Windows.Forms.MenuStrip menuMainMenu;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private VelvitoAttendance velvitoAttendance1;
		private VelvitoLessonPlans velvitoLessonPlans1;
		private System.Windows.Forms.TabPage _tabReports;
		private System.Windows.Forms.TabPage _tabOnlineClassbook;
		private System.Windows.Forms.ToolStripMenuItem classToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem studentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem assignmentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem requestAFeatureToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem visitVelvitocomToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutVelvitoToolStripMenuItem;
		/// <summary>
		/// Data-bound to ALL_CLASSES with CLASS_NAME shown and CLASS_ID as value. A change of
		/// selection runs UpdateSelectedClass, and closing the drop-down runs ClassDropDownClosed.
		/// </summary>
		public System.Windows.Forms.ToolStripComboBox _ComboGlobalOpenClass;
		private System.Windows.Forms.ToolStripMenuItem exportClassroomDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private VelvitoOnline velvitoOnline1;
		private System.Windows.Forms.ToolStripMenuItem classTermSemesterQuarterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lessonPlanToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuFileDeleteClass;
		private System.Windows.Forms.ToolStripMenuItem menuFileDeleteAssignment;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menuOptions;
		private System.Windows.Forms.ToolStripMenuItem viewUpdateStudentToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem helpTopicsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		internal System.Windows.Forms.TabControl _tabMainControl;
		private System.Windows.Forms.ToolStripMenuItem donateToVelvitoToolStripMenuItem;
		private VelvitoGradebook velvitoGradebook1;
		private System.Windows.Forms.ToolStripMenuItem shareLessonPlansToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reportManagerToolStripMenuItem;
		internal VelvitoReports velvitoReports1;
		private System.Windows.Forms.ToolStripMenuItem menuOptionsAddViewQuickNotesToolStripMenuItem;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region static members
		/// <summary>
		/// Set to this instance in the constructor, giving static access to the form.
		/// </summary>
		public static Velvito mainApp;
		public static string STARTUP_PATH;
		public static string REPORT_PATH;
		public static GRADE_DISPLAY_TYPE GRADING_TYPE;
		public static int ROUNDING_DIGITS;
		/// <summary>
		/// Holds the list returned by DADB.GetClasses and serves as the dropdown's data source, so
		/// reassigning it must be followed by rebinding the combo.
		/// </summary>
		public static ArrayList ALL_CLASSES;
		/// <summary>
		/// CLASS_ID of the class picked in the dropdown. A value of 0 is treated as "no class open"
		/// in UpdateSelectedClass.
		/// </summary>
		public static int SELECTED_CLASS;	
		public static ArrayList ALL_SUBJECTS;
		private System.Windows.Forms.ImageList images;
		public static bool CLASS_LOADING;
		/// <summary>
		/// True only while UpdateSelectedClass is loading a class and recalculating grades.
		/// </summary>
		public static bool UPDATING_GRADES;
		public static bool GRADEBOOK_UPDATE_NEEDED;
		#endregion

		#region instance fields
		/// <summary>
		/// True when the data file was not found. In that case InitializeComponent never runs, so
		/// none of the controls exist.
		/// </summary>
		public bool exitNow;
		#endregion 
            

		#region Constructor & Destructor
		
		// BEGIN CONSTRUCTOR
		public Velvito()
		{
			CLASS_LOADING = false;
			UPDATING_GRADES = false;
			GRADING_TYPE = GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS;
			STARTUP_PATH = Application.StartupPath;
			REPORT_PATH = STARTUP_PATH + "\\reports\\";
			mainApp = this;

			// initialize class fields
			GRADING_TYPE = GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS;
			STARTUP_PATH = Application.StartupPath;
			REPORT_PATH = STARTUP_PATH + "\\reports\\";
			GRADEBOOK_UPDATE_NEEDED = false;

			// The rest of startup depends on the data file, so its absence skips every control,
			// menu and image setup step below.
			bool worked = File.Exists(Application.StartupPath + "\\" + DB_NAME);
			if(!worked)
			{	
				exitNow = true;

				string warning = string.Empty;
				warning += "Velvito Teacher's Suite was unable to find";
				warning += "\nyour classroom file, class.data, in the installation";
				warning += "\ndirectory.  If you have recently Upgraded your Software";
				warning += "\nplease ensure you have installed the Upgrade to the same ";
				warning += "\ndirectory as your previous installation.";
				warning += "\n\nIf you do not have a previous classroom data file ";
				warning += "\nplease reinstall Velvito Teacher's Suite and select ";
				warning += "\nthe New Installation option.";

				MessageBox.Show(this,
							warning,
							"Clasroom Data Not Found", 
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error);
			}
			else
			{
				exitNow = false;
				// Runs before InitializeComponent, so this step completes before any tab control
				// is constructed.
				UpgradeChecks.AddWeightedGrades();
				
				InitializeComponent();
				// Reports
				worked = DADB.HasVersion21Reports();
				// When the version-2.1 report data is missing it is created, and the reports tab
				// reloads its option list to pick up the new entries.
				if(!worked)
				{
					DADB.CreateNewVersion2Reports();
					velvitoReports1.populateReportOptions();
				}
				// The argument is a CLASS_ID value, not an index. Binding the combo can raise
				// SelectedIndexChanged and so run UpdateSelectedClass during startup.
				PopulateClassesDropdown(0);
				velvitoToday1.DisplayReminders();
				VelvitoOptions options = new VelvitoOptions();
				options.ApplySettings();
			
				// LoadImages must run before the ImageKey and Image assignments below, because
				// those look up keys it adds. A missing PNG makes Image.FromFile throw and aborts
				// the constructor.
				LoadImages();
				_tabMainControl.ImageList = images;

				// Each key must match a key added in LoadImages.
				this._tabOnlineClassbook.ImageKey = "online";
				this._tabGradebook.ImageKey="book";
				this._tabReports.ImageKey = "report";
				this._tabVelvitoToday.ImageKey = "today";
				this._tabAttendance.ImageKey = "attend";
				this._tabLessonPlans.ImageKey = "lplan";
				
				menuOptions.Image = images.Images["wrench"];
				requestAFeatureToolStripMenuItem.Image = images.Images["comment"];
				studentToolStripMenuItem.Image = images.Images["student"];
				checkForUpdatesToolStripMenuItem2.Image = images.Images["updates"];
				viewUpdateStudentToolStripMenuItem.Image = images.Images["studentupdate"];
				exitToolStripMenuItem.Image = images.Images["cancel"];
				newToolStripMenuItem.Image = images.Images["add_new"];
				deleteToolStripMenuItem.Image = images.Images["remove"];
				exportClassroomDataToolStripMenuItem.Image = images.Images["import"];
				helpTopicsToolStripMenuItem.Image = images.Images["help"];

				//get the embeded icon resource from the executed assembly
				Assembly thisExe;
				thisExe = System.Reflection.Assembly.GetExecutingAssembly();
				System.IO.Stream imageStream;
				// The icon is read from a resource embedded in the executing assembly under this
				// exact manifest name.
				imageStream = thisExe.GetManifestResourceStream("Elvezo.gw2s.ico");
				System.Drawing.Icon extractedIcon;
				extractedIcon = new System.Drawing.Icon(imageStream); 
				this.Icon = extractedIcon;				
			}
		}
		
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}



		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates every tab, menu item, the class combo and the status bar, and wires their
		/// events, including FormClosed to Velvito_FormClosed. Layout is suspended until all
		/// children are added and then resumed once.
		/// </summary>
		private void InitializeComponent()
		{
			this._tabMainControl = new System.Windows.Forms.TabControl();
			this._tabVelvitoToday = new System.Windows.Forms.TabPage();
			this.velvitoToday1 = new VelvitoToday();
			this._tabGradebook = new System.Windows.Forms.TabPage();
			this.velvitoGradebook1 = new VelvitoGradebook();
			this._tabAttendance = new System.Windows.Forms.TabPage();
			this.velvitoAttendance1 = new VelvitoAttendance();
			this._tabLessonPlans = new System.Windows.Forms.TabPage();
			this.velvitoLessonPlans1 = new VelvitoLessonPlans();
			this._tabReports = new System.Windows.Forms.TabPage();
			this.velvitoReports1 = new VelvitoReports();
			this._tabOnlineClassbook = new System.Windows.Forms.TabPage();
			this.velvitoOnline1 = new VelvitoOnline();
			this.menuMainMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.classToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.studentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.assignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.classTermSemesterQuarterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lessonPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileDeleteClass = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileDeleteAssignment = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.exportClassroomDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewUpdateStudentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.shareLessonPlansToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForUpdatesToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.reportManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOptionsAddViewQuickNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpTopicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.requestAFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.visitVelvitocomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.donateToVelvitoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutVelvitoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._ComboGlobalOpenClass = new System.Windows.Forms.ToolStripComboBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this._tabMainControl.SuspendLayout();
			this._tabVelvitoToday.SuspendLayout();
			this._tabGradebook.SuspendLayout();
			this._tabAttendance.SuspendLayout();
			this._tabLessonPlans.SuspendLayout();
			this._tabReports.SuspendLayout();
			this._tabOnlineClassbook.SuspendLayout();
			this.menuMainMenu.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tabMainControl
			// 
			this._tabMainControl.Controls.Add(this._tabVelvitoToday);
			this._tabMainControl.Controls.Add(this._tabGradebook);
			this._tabMainControl.Controls.Add(this._tabAttendance);
			this._tabMainControl.Controls.Add(this._tabLessonPlans);
			this._tabMainControl.Controls.Add(this._tabReports);
			this._tabMainControl.Controls.Add(this._tabOnlineClassbook);
			this._tabMainControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tabMainControl.HotTrack = true;
			this._tabMainControl.Location = new System.Drawing.Point(0, 25);
			this._tabMainControl.Multiline = true;
			this._tabMainControl.Name = "_tabMainControl";
			this._tabMainControl.SelectedIndex = 0;
			this._tabMainControl.Size = new System.Drawing.Size(723, 484);
			this._tabMainControl.TabIndex = 0;
			// 
			// _tabVelvitoToday
			// 
			this._tabVelvitoToday.Controls.Add(this.velvitoToday1);
			this._tabVelvitoToday.Location = new System.Drawing.Point(4, 22);
			this._tabVelvitoToday.Name = "_tabVelvitoToday";
			this._tabVelvitoToday.Padding = new System.Windows.Forms.Padding(3);
			this._tabVelvitoToday.Size = new System.Drawing.Size(715, 458);
			this._tabVelvitoToday.TabIndex = 0;
			this._tabVelvitoToday.Text = "Velvito Today";
			this._tabVelvitoToday.UseVisualStyleBackColor = true;
			// 
			// velvitoToday1
			// 
			this.velvitoToday1.AutoScroll = true;
			this.velvitoToday1.BackColor = System.Drawing.SystemColors.Control;
			this.velvitoToday1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.velvitoToday1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.velvitoToday1.Location = new System.Drawing.Point(3, 3);
			this.velvitoToday1.Name = "velvitoToday1";
			this.velvitoToday1.Size = new System.Drawing.Size(709, 452);
			this.velvitoToday1.TabIndex = 0;
			// 
			// _tabGradebook
			// 
			this._tabGradebook.Controls.Add(this.velvitoGradebook1);
			this._tabGradebook.Location = new System.Drawing.Point(4, 22);
			this._tabGradebook.Name = "_tabGradebook";
			this._tabGradebook.Padding = new System.Windows.Forms.Padding(3);
			this._tabGradebook.Size = new System.Drawing.Size(715, 458);
			this._tabGradebook.TabIndex = 1;
			this._tabGradebook.Text = "Gradebook";
			this._tabGradebook.UseVisualStyleBackColor = true;
			// 
			// velvitoGradebook1
			// 
			this.velvitoGradebook1.BackColor = System.Drawing.SystemColors.Control;
			this.velvitoGradebook1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.velvitoGradebook1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.velvitoGradebook1.Location = new System.Drawing.Point(3, 3);
			this.velvitoGradebook1.Name = "velvitoGradebook1";
			this.velvitoGradebook1.Size = new System.Drawing.Size(709, 452);
			this.velvitoGradebook1.TabIndex = 0;
			// 
			// _tabAttendance
			// 
			this._tabAttendance.Controls.Add(this.velvitoAttendance1);
			this._tabAttendance.Location = new System.Drawing.Point(4, 22);
			this._tabAttendance.Name = "_tabAttendance";
			this._tabAttendance.Padding = new System.Windows.Forms.Padding(3);
			this._tabAttendance.Size = new System.Drawing.Size(715, 458);
			this._tabAttendance.TabIndex = 2;
			this._tabAttendance.Text = "Attendance";
			this._tabAttendance.UseVisualStyleBackColor = true;
			// 
			// velvitoAttendance1
			// 
			this.velvitoAttendance1.BackColor = System.Drawing.SystemColors.Control;
			this.velvitoAttendance1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.velvitoAttendance1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.velvitoAttendance1.Location = new System.Drawing.Point(3, 3);
			this.velvitoAttendance1.Name = "velvitoAttendance1";
			this.velvitoAttendance1.Size = new System.Drawing.Size(709, 452);
			this.velvitoAttendance1.TabIndex = 0;
			// 
			// _tabLessonPlans
			// 
			this._tabLessonPlans.Controls.Add(this.velvitoLessonPlans1);
			this._tabLessonPlans.Location = new System.Drawing.Point(4, 22);
			this._tabLessonPlans.Name = "_tabLessonPlans";
			this._tabLessonPlans.Padding = new System.Windows.Forms.Padding(3);
			this._tabLessonPlans.Size = new System.Drawing.Size(715, 458);
			this._tabLessonPlans.TabIndex = 3;
			this._tabLessonPlans.Text = "Lesson Plans";
			this._tabLessonPlans.UseVisualStyleBackColor = true;
			// 
			// velvitoLessonPlans1
			// 
			this.velvitoLessonPlans1.AutoScroll = true;
			this.velvitoLessonPlans1.BackColor = System.Drawing.SystemColors.Control;
			this.velvitoLessonPlans1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.velvitoLessonPlans1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.velvitoLessonPlans1.Location = new System.Drawing.Point(3, 3);
			this.velvitoLessonPlans1.Name = "velvitoLessonPlans1";
			this.velvitoLessonPlans1.Size = new System.Drawing.Size(709, 452);
			this.velvitoLessonPlans1.TabIndex = 0;
			// 
			// _tabReports
			// 
			this._tabReports.Controls.Add(this.velvitoReports1);
			this._tabReports.Location = new System.Drawing.Point(4, 22);
			this._tabReports.Name = "_tabReports";
			this._tabReports.Padding = new System.Windows.Forms.Padding(3);
			this._tabReports.Size = new System.Drawing.Size(715, 458);
			this._tabReports.TabIndex = 5;
			this._tabReports.Text = "Reports";
			this._tabReports.UseVisualStyleBackColor = true;
			// 
			// velvitoReports1
			// 
			this.velvitoReports1.AutoScroll = true;
			this.velvitoReports1.BackColor = System.Drawing.SystemColors.Control;
			this.velvitoReports1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.velvitoReports1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.velvitoReports1.Location = new System.Drawing.Point(3, 3);
			this.velvitoReports1.Name = "velvitoReports1";
			this.velvitoReports1.Size = new System.Drawing.Size(709, 452);
			this.velvitoReports1.TabIndex = 0;
			// 
			// _tabOnlineClassbook
			// 
			this._tabOnlineClassbook.Controls.Add(this.velvitoOnline1);
			this._tabOnlineClassbook.Location = new System.Drawing.Point(4, 22);
			this._tabOnlineClassbook.Name = "_tabOnlineClassbook";
			this._tabOnlineClassbook.Padding = new System.Windows.Forms.Padding(3);
			this._tabOnlineClassbook.Size = new System.Drawing.Size(715, 458);
			this._tabOnlineClassbook.TabIndex = 6;
			this._tabOnlineClassbook.Text = "Velvito Online";
			this._tabOnlineClassbook.UseVisualStyleBackColor = true;
			// 
			// velvitoOnline1
			// 
			this.velvitoOnline1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.velvitoOnline1.BackColor = System.Drawing.SystemColors.Control;
			this.velvitoOnline1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.velvitoOnline1.Location = new System.Drawing.Point(3, 3);
			this.velvitoOnline1.Name = "velvitoOnline1";
			this.velvitoOnline1.Size = new System.Drawing.Size(704, 449);
			this.velvitoOnline1.TabIndex = 0;
			// 
			// menuMainMenu
			// 
			this.menuMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.optionsToolStripMenuItem,
				this.helpToolStripMenuItem,
				this._ComboGlobalOpenClass});
			this.menuMainMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.menuMainMenu.Location = new System.Drawing.Point(0, 0);
			this.menuMainMenu.Name = "menuMainMenu";
			this.menuMainMenu.Size = new System.Drawing.Size(723, 25);
			this.menuMainMenu.TabIndex = 1;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newToolStripMenuItem,
				this.deleteToolStripMenuItem,
				this.openToolStripMenuItem,
				this.closeToolStripMenuItem,
				this.toolStripMenuItem1,
				this.exportClassroomDataToolStripMenuItem,
				this.toolStripSeparator1,
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 21);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.classToolStripMenuItem,
				this.studentToolStripMenuItem,
				this.assignmentToolStripMenuItem,
				this.classTermSemesterQuarterToolStripMenuItem,
				this.lessonPlanToolStripMenuItem});
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
			this.newToolStripMenuItem.Text = "&New";
			// 
			// classToolStripMenuItem
			// 
			this.classToolStripMenuItem.Name = "classToolStripMenuItem";
			this.classToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
			this.classToolStripMenuItem.Text = "&Class...";
			this.classToolStripMenuItem.Click += new System.EventHandler(this.classToolStripMenuItem_Click);
			// 
			// studentToolStripMenuItem
			// 
			this.studentToolStripMenuItem.Name = "studentToolStripMenuItem";
			this.studentToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
			this.studentToolStripMenuItem.Text = "&Student";
			this.studentToolStripMenuItem.Click += new System.EventHandler(this.AddNewStudentClicked);
			// 
			// assignmentToolStripMenuItem
			// 
			this.assignmentToolStripMenuItem.Name = "assignmentToolStripMenuItem";
			this.assignmentToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
			this.assignmentToolStripMenuItem.Text = "&Assignment";
			this.assignmentToolStripMenuItem.Click += new System.EventHandler(this.NewAssignmentClicked);
			// 
			// classTermSemesterQuarterToolStripMenuItem
			// 
			this.classTermSemesterQuarterToolStripMenuItem.Name = "classTermSemesterQuarterToolStripMenuItem";
			this.classTermSemesterQuarterToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
			this.classTermSemesterQuarterToolStripMenuItem.Text = "Class &Term (Semester, Quarter)";
			this.classTermSemesterQuarterToolStripMenuItem.Click += new System.EventHandler(this.NewClassTerm);
			// 
			// lessonPlanToolStripMenuItem
			// 
			this.lessonPlanToolStripMenuItem.Name = "lessonPlanToolStripMenuItem";
			this.lessonPlanToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
			this.lessonPlanToolStripMenuItem.Text = "&Lesson Plan";
			this.lessonPlanToolStripMenuItem.Click += new System.EventHandler(this.NewLessonPlan);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuFileDeleteClass,
				this.menuFileDeleteAssignment});
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
			this.deleteToolStripMenuItem.Text = "&Delete";
			// 
			// menuFileDeleteClass
			// 
			this.menuFileDeleteClass.Name = "menuFileDeleteClass";
			this.menuFileDeleteClass.Size = new System.Drawing.Size(152, 22);
			this.menuFileDeleteClass.Text = "&Class...";
			this.menuFileDeleteClass.Click += new System.EventHandler(this.DeleteClassClicked);
			// 
			// menuFileDeleteAssignment
			// 
			this.menuFileDeleteAssignment.Name = "menuFileDeleteAssignment";
			this.menuFileDeleteAssignment.Size = new System.Drawing.Size(152, 22);
			this.menuFileDeleteAssignment.Text = "&Assignment...";
			this.menuFileDeleteAssignment.Click += new System.EventHandler(this.menuFileDeleteAssignment_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
			this.openToolStripMenuItem.Text = "&Open Class";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
			this.closeToolStripMenuItem.Text = "&Close Class";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.CloseClass);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(240, 6);
			// 
			// exportClassroomDataToolStripMenuItem
			// 
			this.exportClassroomDataToolStripMenuItem.Name = "exportClassroomDataToolStripMenuItem";
			this.exportClassroomDataToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
			this.exportClassroomDataToolStripMenuItem.Text = "&Import/Export Classroom Data...";
			this.exportClassroomDataToolStripMenuItem.Click += new System.EventHandler(this.ImportExportClassFile);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(240, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitVelvito);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.viewUpdateStudentToolStripMenuItem,
				this.shareLessonPlansToolStripMenuItem,
				this.toolStripSeparator3,
				this.backupToolStripMenuItem,
				this.checkForUpdatesToolStripMenuItem2,
				this.toolStripSeparator2,
				this.reportManagerToolStripMenuItem,
				this.menuOptionsAddViewQuickNotesToolStripMenuItem,
				this.menuOptions});
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(56, 21);
			this.optionsToolStripMenuItem.Text = "&Options";
			// 
			// viewUpdateStudentToolStripMenuItem
			// 
			this.viewUpdateStudentToolStripMenuItem.Name = "viewUpdateStudentToolStripMenuItem";
			this.viewUpdateStudentToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.viewUpdateStudentToolStripMenuItem.Text = "View/Update Student";
			this.viewUpdateStudentToolStripMenuItem.Click += new System.EventHandler(this.viewUpdateStudentToolStripMenuItem_Click);
			// 
			// shareLessonPlansToolStripMenuItem
			// 
			this.shareLessonPlansToolStripMenuItem.Name = "shareLessonPlansToolStripMenuItem";
			this.shareLessonPlansToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.shareLessonPlansToolStripMenuItem.Text = "Share Lesson Plans";
			this.shareLessonPlansToolStripMenuItem.Click += new System.EventHandler(this.shareLessonPlansToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(184, 6);
			// 
			// backupToolStripMenuItem
			// 
			this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
			this.backupToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.backupToolStripMenuItem.Text = "&Backup...";
			this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
			// 
			// checkForUpdatesToolStripMenuItem2
			// 
			this.checkForUpdatesToolStripMenuItem2.Name = "checkForUpdatesToolStripMenuItem2";
			this.checkForUpdatesToolStripMenuItem2.Size = new System.Drawing.Size(187, 22);
			this.checkForUpdatesToolStripMenuItem2.Text = "&Check for Updates...";
			this.checkForUpdatesToolStripMenuItem2.Click += new System.EventHandler(this.CheckForUpdates);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(184, 6);
			// 
			// reportManagerToolStripMenuItem
			// 
			this.reportManagerToolStripMenuItem.Name = "reportManagerToolStripMenuItem";
			this.reportManagerToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.reportManagerToolStripMenuItem.Text = "Report Manager";
			this.reportManagerToolStripMenuItem.Click += new System.EventHandler(this.reportManagerToolStripMenuItem_Click);
			// 
			// menuOptionsAddViewQuickNotesToolStripMenuItem
			// 
			this.menuOptionsAddViewQuickNotesToolStripMenuItem.Name = "menuOptionsAddViewQuickNotesToolStripMenuItem";
			this.menuOptionsAddViewQuickNotesToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.menuOptionsAddViewQuickNotesToolStripMenuItem.Text = "Add/View QuickNotes";
			this.menuOptionsAddViewQuickNotesToolStripMenuItem.ToolTipText = "View and Add new QuickNotes to the open class or its students.";
			this.menuOptionsAddViewQuickNotesToolStripMenuItem.Click += new System.EventHandler(this.addViewQuickNotesToolStripMenuItem_Click);
			// 
			// menuOptions
			// 
			this.menuOptions.Name = "menuOptions";
			this.menuOptions.Size = new System.Drawing.Size(187, 22);
			this.menuOptions.Text = "Pr&eferences...";
			this.menuOptions.Click += new System.EventHandler(this.menuOptions_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.helpTopicsToolStripMenuItem,
				this.requestAFeatureToolStripMenuItem,
				this.toolStripSeparator4,
				this.visitVelvitocomToolStripMenuItem,
				this.donateToVelvitoToolStripMenuItem,
				this.aboutVelvitoToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 21);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// helpTopicsToolStripMenuItem
			// 
			this.helpTopicsToolStripMenuItem.Name = "helpTopicsToolStripMenuItem";
			this.helpTopicsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.helpTopicsToolStripMenuItem.Text = "Help Topics...";
			this.helpTopicsToolStripMenuItem.Click += new System.EventHandler(this.helpTopicsToolStripMenuItem_Click);
			// 
			// requestAFeatureToolStripMenuItem
			// 
			this.requestAFeatureToolStripMenuItem.Name = "requestAFeatureToolStripMenuItem";
			this.requestAFeatureToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.requestAFeatureToolStripMenuItem.Text = "Velvito &Feedback";
			this.requestAFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestAFeatureToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(182, 6);
			// 
			// visitVelvitocomToolStripMenuItem
			// 
			this.visitVelvitocomToolStripMenuItem.Name = "visitVelvitocomToolStripMenuItem";
			this.visitVelvitocomToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.visitVelvitocomToolStripMenuItem.Text = "&Visit Velvito.com";
			this.visitVelvitocomToolStripMenuItem.Click += new System.EventHandler(this.visitVelvitocomToolStripMenuItem_Click);
			// 
			// donateToVelvitoToolStripMenuItem
			// 
			this.donateToVelvitoToolStripMenuItem.Name = "donateToVelvitoToolStripMenuItem";
			this.donateToVelvitoToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.donateToVelvitoToolStripMenuItem.Text = "Donate to Velvito";
			this.donateToVelvitoToolStripMenuItem.Click += new System.EventHandler(this.donateToVelvitoToolStripMenuItem_Click);
			// 
			// aboutVelvitoToolStripMenuItem
			// 
			this.aboutVelvitoToolStripMenuItem.Name = "aboutVelvitoToolStripMenuItem";
			this.aboutVelvitoToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.aboutVelvitoToolStripMenuItem.Text = "&About Velvito";
			this.aboutVelvitoToolStripMenuItem.Click += new System.EventHandler(this.aboutVelvitoToolStripMenuItem_Click);
			// 
			// _ComboGlobalOpenClass
			// 
			this._ComboGlobalOpenClass.BackColor = System.Drawing.SystemColors.Window;
			this._ComboGlobalOpenClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._ComboGlobalOpenClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._ComboGlobalOpenClass.MaxDropDownItems = 24;
			this._ComboGlobalOpenClass.Name = "_ComboGlobalOpenClass";
			this._ComboGlobalOpenClass.Size = new System.Drawing.Size(200, 21);
			this._ComboGlobalOpenClass.DropDownClosed += new System.EventHandler(this.ClassDropDownClosed);
			this._ComboGlobalOpenClass.SelectedIndexChanged += new System.EventHandler(this.UpdateSelectedClass);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 509);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(723, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(38, 17);
			this.toolStripStatusLabel1.Text = "Ready";
			// 
			// Velvito
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(723, 531);
			this.Controls.Add(this._tabMainControl);
			this.Controls.Add(this.menuMainMenu);
			this.Controls.Add(this.statusStrip1);
			this.MainMenuStrip = this.menuMainMenu;
			this.Name = "Velvito";
			this.Text = "Velvito Teacher's Suite";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Velvito_FormClosed);
			this._tabMainControl.ResumeLayout(false);
			this._tabVelvitoToday.ResumeLayout(false);
			this._tabGradebook.ResumeLayout(false);
			this._tabAttendance.ResumeLayout(false);
			this._tabLessonPlans.ResumeLayout(false);
			this._tabReports.ResumeLayout(false);
			this._tabOnlineClassbook.ResumeLayout(false);
			this.menuMainMenu.ResumeLayout(false);
			this.menuMainMenu.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds a fresh ImageList from PNG files in the gfx folder under the startup path,
		/// storing each under a string key. The constructor then uses those keys for tab ImageKey
		/// values and menu item images.
		/// </summary>
		private void LoadImages()
		{
			images = new ImageList();
			_tabMainControl.ImageList = images;

			Image online = Image.FromFile(Application.StartupPath 
				+ "/gfx/online.png");
			images.Images.Add("online", online);

			Image printer = Image.FromFile(Application.StartupPath 
				+ "/gfx/print.png");
			images.Images.Add("printer", printer);

			Image book = Image.FromFile(Application.StartupPath 
				+ "/gfx/book.png" );
			images.Images.Add("book", book);

			Image chart = Image.FromFile(Application.StartupPath 
				+ "/gfx/chart.png");
			images.Images.Add("report", chart);

			Image today = Image.FromFile(Application.StartupPath 
				+ "/gfx/today.png");
			images.Images.Add("today", today);

			Image options = Image.FromFile(Application.StartupPath 
				+ "/gfx/wrench.png");
			images.Images.Add("wrench", options);
			
			Image attendance = Image.FromFile(Application.StartupPath 
				+ "/gfx/script.png");
			images.Images.Add("attend", attendance);

			Image lplans = Image.FromFile(Application.StartupPath 
				+ "/gfx/lplan.png");
			images.Images.Add("lplan", lplans);
			
			Image feature = Image.FromFile(Application.StartupPath 
				+ "/gfx/comment.png");
			images.Images.Add("comment", feature);

			Image student = Image.FromFile(Application.StartupPath 
				+ "/gfx/student.png");
			images.Images.Add("student", student);

			Image studentUpdate = Image.FromFile(Application.StartupPath 
				+ "/gfx/studentupdate.png");
			images.Images.Add("studentupdate", studentUpdate);

			Image updates = Image.FromFile(Application.StartupPath 
				+ "/gfx/updates.png");
			images.Images.Add("updates", updates);

			Image cancel = Image.FromFile(Application.StartupPath 
				+ "/gfx/cancel.png");
			images.Images.Add("cancel",cancel);

			Image add_new = Image.FromFile(Application.StartupPath 
				+ "/gfx/add_new.png");
			images.Images.Add("add_new",add_new);

			Image remove = Image.FromFile(Application.StartupPath 
				+ "/gfx/remove.png");
			images.Images.Add("remove",remove);

			Image import = Image.FromFile(Application.StartupPath 
				+ "/gfx/import.png");
			images.Images.Add("import", import);

			Image help = Image.FromFile(Application.StartupPath 
				+ "/gfx/help.png");
			images.Images.Add("help",help);
		}

		/// <summary>
		/// Reloads the class list from the database and rebinds the dropdown. DisplayMember and
		/// ValueMember are set before DataSource, so the binding uses them from the start. The
		/// argument is matched against CLASS_ID, so 0 selects the entry whose id is 0.
		/// </summary>
		internal void PopulateClassesDropdown(int selected)
		{
			ALL_CLASSES = DADB.GetClasses();
			// Uses SELECTED_CLASS as it stands before any new selection is made here.
			// UpdateSelectedClass reloads the subjects for the newly chosen class.
			ALL_SUBJECTS = DADB.GetSubjectsArrayList(SELECTED_CLASS,true);
			_ComboGlobalOpenClass.ComboBox.DisplayMember="CLASS_NAME";
			_ComboGlobalOpenClass.ComboBox.ValueMember="CLASS_ID";
			_ComboGlobalOpenClass.ComboBox.DataSource=ALL_CLASSES;
			_ComboGlobalOpenClass.ComboBox.SelectedValue=selected;
		}

		private void classToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AddNewClassDialog dlog = new AddNewClassDialog();
			dlog.ShowDialog(this);
			dlog.Dispose();
		}

		/// <summary>
		/// Takes a position in the combo's item list, unlike PopulateClassesDropdown, which takes a
		/// CLASS_ID. Changing the index raises SelectedIndexChanged and loads the class.
		/// </summary>
		public  void OpenClass(int classIndex)
		{
			_ComboGlobalOpenClass.SelectedIndex = classIndex;
		}

		/// <summary>
		/// Handler for a change of dropdown selection. It records the chosen class, loads its
		/// subjects and per-class rounding and grade-display options into the static fields,
		/// refreshes reminders, then either builds the class views or closes them for the no-class
		/// entry.
		/// </summary>
		private  void UpdateSelectedClass(object sender, EventArgs e)
		{
			UPDATING_GRADES = true;
			// The wait dialog is shown modelessly. Because the loading runs on the UI thread, the
			// Refresh calls between steps are what keep the dialog repainted.
			PleaseWaitDialog loading = new PleaseWaitDialog("Loading class...",
				"Loading class and calculating grades.  Please wait...");
			loading.Show();
			loading.Refresh();

			// Expects a selected item. The list holds ClassDO objects bound from DADB.GetClasses.
			SELECTED_CLASS = ((ClassDO)_ComboGlobalOpenClass.ComboBox.SelectedItem).CLASS_ID;	
			ALL_SUBJECTS = DADB.GetSubjectsArrayList(SELECTED_CLASS,true);
			loading.Refresh();

			// Rounding digits and grade display mode are stored per class, so they are re-read on
			// every class change.
			OptionsValues op = DADB.GetVelvitoOptions(SELECTED_CLASS);
			ROUNDING_DIGITS = op.RoundingDigits;
			GRADING_TYPE = (GRADE_DISPLAY_TYPE)op.GradeMode;
			loading.Refresh();

			velvitoToday1.DisplayReminders();
		
			// CLASS_ID 0 is the no-class entry. Any other id builds the gradebook first, because
			// the student count checked below comes from it.
			if(SELECTED_CLASS!=0)
			{
				menuOptionsAddViewQuickNotesToolStripMenuItem.Enabled = true;
				//-- does all the important stuff
				velvitoGradebook1.initGradebook();
				velvitoAttendance1.InitAttendance();
				reloadGradeLevelsAndSubjects();
		
				// An open class with no students triggers a prompt; answering Yes opens the
				// add-student dialog straight away.
				if(velvitoGradebook1.StudentsInGradebook == 0)
				{
					string newStudent = "The open class you opened does not have any students ";
					newStudent += "enrolled in it.  Would you like to add students now?";
					DialogResult addStudent = MessageBox.Show( this, newStudent,
						"No Students In Class", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					
					if(addStudent == DialogResult.Yes)
					{
						AddNewStudentDialog ansd = new AddNewStudentDialog();
						ansd.ShowDialog(this);
						ansd.Dispose();
					}
				}
			}
			else // the no class option was selected
			{
				// CloseClass also closes the gradebook and attendance views. QuickNotes is
				// disabled because it needs an open class.
				CloseClass();
				menuOptionsAddViewQuickNotesToolStripMenuItem.Enabled = false;
			}
			loading.Close();
			UPDATING_GRADES = false;
		} // end UpdateSelectedClass

		private void AddNewStudentClicked(object sender, System.EventArgs e)
		{
			AddNewStudentDialog function = new AddNewStudentDialog();
			function.ShowDialog(this);
			function.Dispose();
		}

		private void ViewStudentInfo(object sender, System.EventArgs e)
		{
			AddNewStudentDialog anew = new AddNewStudentDialog(0);
			anew.ShowDialog(this);
			anew.Dispose();
		}

		private void DisplayVelvitoOptions(object sender, System.EventArgs e)
		{
			VelvitoOptions go = new VelvitoOptions();
			go.ShowDialog(this);
			go.Dispose();
		}

		private void ImportExportClassFile(object sender, System.EventArgs e)
		{
			ImportExportClass ie = new ImportExportClass();
			ie.ShowDialog(this);
			ie.Dispose();
		}

		private void CloseClass(object sender, EventArgs e)
		{
			CloseClass();
		}
		/// <summary>
		/// Returns the dropdown to its first entry, which raises SelectedIndexChanged if the index
		/// changes. It then closes the gradebook and attendance through their static instances.
		/// </summary>
		public  void CloseClass()
		{
			// Setting SelectedIndex to 0 on an empty list would throw ArgumentOutOfRangeException,
			// so the reset is skipped when there are no items.
			if(_ComboGlobalOpenClass.Items.Count>0)
			{
				_ComboGlobalOpenClass.SelectedIndex = 0;
			}
			VelvitoGradebook.gradebook.CloseGradebook();
			VelvitoAttendance.attendance.CloseAttendance();
		}

		/// <summary>
		/// After an imported data file replaces the data, this reloads classes and subjects,
		/// rebinds the combo, resets to the first entry, and refreshes reminders and lesson-plan
		/// options.
		/// </summary>
		public void DatabaseImportedTasks()
		{
			ALL_CLASSES = DADB.GetClasses();
			ALL_SUBJECTS = DADB.GetSubjectsArrayList(SELECTED_CLASS,true);
			_ComboGlobalOpenClass.ComboBox.DataSource=ALL_CLASSES;
			_ComboGlobalOpenClass.ComboBox.DisplayMember="CLASS_NAME";
			_ComboGlobalOpenClass.ComboBox.ValueMember="CLASS_ID";
			_ComboGlobalOpenClass.SelectedIndex = 0;

			velvitoToday1.DisplayReminders();

			reloadGradeLevelsAndSubjects();
		}

		private void NewClassTerm(object sender, EventArgs e)
		{
			CreateNewClassTerm();
		}

		private void CreateNewClassTerm()
		{
			ClassTermSplitter cts = new ClassTermSplitter();
			cts.ShowDialog(this);
			cts.Dispose();
		}
		/// <summary>
		/// With no saved classes it offers to create one. Otherwise it highlights the dropdown in
		/// yellow and opens it, and ClassDropDownClosed restores the colour when the list closes.
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ArrayList ac = DADB.GetClasses();
			if(ac.Count == 0)
			{
				DialogResult noClasses = MessageBox.Show(this, 
                    "You do not have any classes saved.\n\nWould you like to create a new class?",
					"No Existing Classes", MessageBoxButtons.YesNo);
				if(noClasses == DialogResult.Yes)
				{
					AddNewClassDialog dlog = new AddNewClassDialog();
					dlog.ShowDialog(this);
					dlog.Dispose();
				}
			}
			else
			{
				_ComboGlobalOpenClass.BackColor = Color.Yellow;
				_ComboGlobalOpenClass.DroppedDown = true;
				_ComboGlobalOpenClass.Focus();
				_ComboGlobalOpenClass.ComboBox.Refresh();
			}
		}

		private void ClassDropDownClosed(object sender, System.EventArgs e)
		{
			// Resets the highlight set by openToolStripMenuItem_Click, using a named system
			// colour.
			_ComboGlobalOpenClass.BackColor = System.Drawing.Color.FromName("ControlLightLight");

		}

		/// <summary>
		/// Closing the form raises FormClosed, which runs PerformDatafileBackup and so calls
		/// CloseClass a second time.
		/// </summary>
		private void ExitVelvito(object sender, System.EventArgs e)
		{
			CloseClass();
			Close();
		}

		private void CheckForUpdates(object sender, System.EventArgs e)
		{		
			if(VelvitoUtils.IsConnectedToInternet())
			{
				CheckForNewerVersion();
			}
			else
			{
				MessageBox.Show(this, "You must be connected to the internet to check for updates.\nPlease connect to the internet and try again.",
					"Not Connected", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Asks the server for the latest version, which also fills download_url through the ref
		/// argument. Equal means up to date, higher opens the update dialog with that URL, and
		/// lower reports a newer-than-public build.
		/// </summary>
		private void CheckForNewerVersion()
		{
			if(!VelvitoUtils.IsConnectedToInternet())
			{
				MessageBox.Show(this, "You must be connected to the internet to check for updates.",
					"No internet connection detected.", MessageBoxButtons.OK, MessageBoxIcon.Information);		
			}
			else
			{	
				VelvitoSynch sc = new VelvitoSynch();
				string download_url = string.Empty;
				// The result is cast to float, so the comparisons below run at the same float
				// precision as VERSION.
				float webVersion = (float)sc.GetLatestVersion(ref download_url, VERSION);

				if(webVersion == VERSION)
				{
					MessageBox.Show(this, "You are using the newest version!",
						"No Updates Available", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else if (webVersion > VERSION)
				{
					UpdatesAvailableDialog update = new UpdatesAvailableDialog(download_url);
					update.ShowDialog(this);
					update.Dispose();
				}
				else if (webVersion < VERSION)
				{
					MessageBox.Show(this, "You are using a newer version than is publically available!",
						"TEST VERSION IN USE");
				}
			}
		} // end checkForNewerVersion();

		private void DeleteClassClicked(object sender, System.EventArgs e)
		{
			DeleteClass();
		}

		/// <summary>
		/// Rebinds the dropdown after the dialog closes whatever the dialog returned, so a deleted
		/// class leaves the list.
		/// </summary>
		private void DeleteClass()
		{
			DeleteClassDialog deleter = new DeleteClassDialog();
			deleter.ShowDialog(this);
			deleter.Dispose();

			ALL_CLASSES = DADB.GetClasses();
			_ComboGlobalOpenClass.ComboBox.DisplayMember="CLASS_NAME";
			_ComboGlobalOpenClass.ComboBox.ValueMember="CLASS_ID";
			_ComboGlobalOpenClass.ComboBox.DataSource=ALL_CLASSES;
		}

		private void menuFileDeleteAssignment_Click(object sender, System.EventArgs e)
		{
			DeleteAssignment();
		}

		/// <summary>
		/// The gradebook is rebuilt only when the dialog returns OK.
		/// </summary>
		private void DeleteAssignment()
		{
			DeleteAssignmentDialog delete = new DeleteAssignmentDialog();
			DialogResult result = delete.ShowDialog(this);
			delete.Dispose();

			if(result == DialogResult.OK)
			{
				velvitoGradebook1.initGradebook();
			}
		}

		private void NewAssignmentClicked(object sender, System.EventArgs e)
		{
			AddNewAssignmentDialog add = new AddNewAssignmentDialog();
			add.ShowDialog(this);
			add.Dispose();
		}

		private void NewLessonPlan(object sender, System.EventArgs e)
		{
			LessonPlanEditWizard lpe = new LessonPlanEditWizard();
			lpe.ShowDialog(this);
			lpe.Dispose();
		}

		private void menuOptions_Click(object sender, System.EventArgs e)
		{
			VelvitoOptions options = new VelvitoOptions();
			options.ShowDialog(this);
			options.Dispose();
		}
		
		/// <summary>
		/// Only the lesson-plans tab reloads here; it is called after a class change and after a
		/// data import.
		/// </summary>
		public void reloadGradeLevelsAndSubjects()
		{
			velvitoLessonPlans1.ReloadOptions();
		}

		private void viewUpdateStudentToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AddNewStudentDialog aniew = new AddNewStudentDialog(0);
			aniew.ShowDialog(this);
			aniew.Dispose();
		}



		/// <summary>
		/// Every close of the main form, including Exit, produces a backup of the data file.
		/// </summary>
		private void Velvito_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			PerformDatafileBackup();
		}
		
		/// <summary>
		/// Backups live in the startup folder and are named by the DateTime.Now.Ticks value at
		/// creation plus BACKUP_EXTENSION. Because later backups get larger numbers, the smallest
		/// parsed number identifies the oldest one.
		/// </summary>
		internal void PerformDatafileBackup()
		{
			//Directory
			DirectoryInfo di = new DirectoryInfo(Application.StartupPath);
			FileInfo[] backups = di.GetFiles("*" + VelvitoOptions.BACKUP_EXTENSION);
			
			long[] backupNumbers = new long[backups.Length];
			for(int i = 0; i < backups.Length; i++)
			{
				string file = backups[i].Name;
				try
				{
					// The name minus its last six characters is parsed as the tick number. For
					// example, "638000000000000000" followed by a six-character extension parses
					// to 638000000000000000.
					backupNumbers[i] = long.Parse(backups[i].Name.Substring(0,file.Length-6));
				}
				catch
				{
					// A name that does not parse is never taken for the oldest backup.
					backupNumbers[i] = long.MaxValue;
				}
			}
			// Picks the minimum number. For example, with backups numbered 100, 200 and 300, file
			// 100 is deleted.
			if(backups.Length >= MAX_BACKUPS)
			{
				long oldest = backupNumbers[0];
				for(int i = 0; i < backupNumbers.Length; i++)
				{
					if(backupNumbers[i] < oldest)
					{
						oldest = backupNumbers[i];
					}
				}
				// The path is rebuilt from the parsed number, so it matches a file only when its
				// name is exactly that number followed by the extension.
				FileInfo fi = new FileInfo(Application.StartupPath + "\\" + oldest + VelvitoOptions.BACKUP_EXTENSION );
				fi.Delete();
			}

			// The open class is closed before the data file is copied.
			this.CloseClass();

			string database = Application.StartupPath + "\\" + DB_NAME;
			// The new name uses the current tick count, so it sorts after all earlier backups in
			// the oldest search above.
			File.Copy(database ,Application.StartupPath + "\\" + DateTime.Now.Ticks + VelvitoOptions.BACKUP_EXTENSION);
		}

		public void reloadGradebook()
		{
			velvitoGradebook1.initGradebook();
		}

		private void backupToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			VelvitoOptions go = new VelvitoOptions(5);
			go.ShowDialog(this);
			go.Dispose();
		}
		private void visitVelvitocomToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Process.Start on a URL opens it with the system's default handler.
			Process.Start("http://www.teachersuite.example");
		}
		private void aboutVelvitoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutVelvito ag = new AboutVelvito();
			ag.ShowDialog(this);
			ag.Dispose();
		}
		private void helpTopicsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opens the local help page from the help folder under the startup path.
			Process.Start(STARTUP_PATH + "\\help\\index.htm");
		}
		private void requestAFeatureToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Process.Start("http://www.teachersuite.example/contactus.aspx");
		}

		private void donateToVelvitoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string message = "Thank you for your interest and for using Velvito Teacher's Suite!\n";
			message += "If you'd like to make a donation of any amount, click the Yes button to\n";
			message += "be redirected to the Velvito Donations site.\n\nYou may also visit the site"; 
			message += " by navigating to:\nwww.teachersuite.example/donate/";

			DialogResult dr = MessageBox.Show(this, message, 
				"Donate to Velvito", MessageBoxButtons.YesNo, MessageBoxIcon.None);
			
			if(dr == DialogResult.Yes)
			{
				Process.Start("http://www.teachersuite.example/donate/");
			}
		}

		private void shareLessonPlansToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ShareLessonPlan slp = new ShareLessonPlan();
			slp.ShowDialog(this);
			slp.Dispose();
		}

		private void reportManagerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			NewReport nw = new NewReport();
			nw.ShowDialog(this);
			nw.Dispose();
		}

		private void addViewQuickNotesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The notes table is created on first use, so the QuickNotes dialog always finds it.
			if(!DADB.DoesTableExist("notes"))
			{
				DADB.CreateStudentClassNotesTable();
			}
			AddQuickNoteDialog dialog = new AddQuickNoteDialog();
			dialog.ShowDialog(this);
			dialog.Dispose();
		}
		#endregion


	} // end


}
