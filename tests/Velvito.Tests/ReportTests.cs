using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class ReportTests
	{
		/// <summary>
		/// The first start adds the default reports once: the weighted grade report, which the
		/// upgrade adds first, does not count as them, and a second start adds nothing.
		/// </summary>
		[Fact]
		public void FirstStartAddsTheDefaultReportsOnce()
		{
			TestDb.Fresh();
			Assert.Empty(DADB.GetReports(false));
			TestApp.Start();
			TestApp.Start();
			Assert.True(DADB.HasVersion21Reports());
			Assert.Equal(new[] { "Absence Notice", "Class Grade Summary", "Missing Assignments", "Student Progress Report", "Weighted Grade Report" }, ReportNames(false));

			TestDb.Fresh();
			TestApp.Upgrade();
			Assert.Equal(new[] { "Weighted Grade Report" }, ReportNames(false));
			Assert.False(DADB.HasVersion21Reports());
		}

		/// <summary>
		/// Each default report made on the Reports tab for a class with a student, a weighted and
		/// scored assignment, a missing one and an absence: its one page has every marker replaced.
		/// </summary>
		[Theory]
		[InlineData("Student Progress Report", "<b>Overall Grade:</b> 75% (15/20)<BR>")]
		[InlineData("Missing Assignments", "Ann Lee has not turned in:<br/>Homework")]
		[InlineData("Absence Notice", "Ann Lee was absent from Math 7 on ")]
		[InlineData("Class Grade Summary", "Quiz 1:&nbsp;&nbsp;</b>  75%")]
		[InlineData("Weighted Grade Report", "<b>Weighted Grade:</b> 75%<br/><table><tr><td><b>Weight Name</b></td><td><b>Percentage of Grade</b></td></tr><tr><td>Tests</td><td>100%")]
		public void DefaultReportReplacesItsMarkers(string report, string expected)
		{
			int classId = TestApp.StartWith("Math 7")[0];
			TestApp.AddStudent(classId, "Ann", "Lee");
			DADB.AddSubject(classId, "Algebra");
			DADB.AddGradeWeight(classId, "Tests", 100);
			int algebra = TestApp.SubjectId(classId, 0);
			TestApp.AddAssignment(classId, "Quiz 1", algebra, TestApp.WeightId(classId, 0));
			DADB.AddNewAssignment(classId, "Homework", algebra);
			DADB.AddStudentGrade(classId, "Ann", "Lee", "Quiz 1", "15/20");
			DADB.SaveStudentAttendance("Ann", "Lee", classId, DateTime.Now, true, false, false, false, "");

			Assert.Contains(expected, MakeReport(report));
		}

		/// <summary>
		/// The Class Grade Summary of a class that File > New > Class Term made with the overall
		/// grades copied: its student, who has only the copied non-graded final, is shown as having
		/// no graded assignments.
		/// </summary>
		[Fact]
		public void ClassGradeSummaryOfACopiedTerm()
		{
			TestApp.MainWindow();
			int fall = DADB.AddNewClass("Math Fall");
			TestApp.AddStudent(fall, "Ann", "Lee");
			DADB.AddNewAssignment(fall, "Quiz 1", 0);
			DADB.AddStudentGrade(fall, "Ann", "Lee", "Quiz 1", "15/20");
			TestApp.ReloadClasses();
			Velvito.GRADING_TYPE = GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS;
			TestApp.Click(TestApp.Splitter(fall, "Math Spring", true), "CopyPressed");
			TestApp.OpenClass(((ClassDO)Velvito.ALL_CLASSES[2]).CLASS_ID);

			string page = MakeReport("Class Grade Summary");
			Assert.Contains("<b>Student Grades</b><br/><b> </b>&nbsp;&nbsp;[No graded assignments!]<BR><br/>", page);
			Assert.DoesNotContain("NaN", page);
		}

		/// <summary>
		/// Makes the report for the open class on the Reports tab; returns its one page, which has
		/// every marker replaced.
		/// </summary>
		private static string MakeReport(string report)
		{
			Velvito.REPORT_PATH = Path.Combine(Application.StartupPath, "reports") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(Velvito.REPORT_PATH);

			VelvitoReports tab = new VelvitoReports();
			TestApp.Get<ComboBox>(tab, "_comboReports").SelectedIndex = Array.IndexOf(ReportNames(true), report);
			// an absence notice first asks whether to write it for the day of the last absence
			TestApp.Answering(DialogResult.Yes, () => TestApp.Click(tab, "MakeReports"));
			string page = File.ReadAllText(Path.Combine(Velvito.REPORT_PATH, "1.htm"));
			Assert.Single(Directory.GetFiles(Velvito.REPORT_PATH));
			Assert.DoesNotContain("<!--", page);
			return page;
		}

		/// <summary>
		/// In the report manager: a report saved under a new name, then loaded, changed and saved,
		/// then deleted; the Reports tab lists each change. A name in use, in any case, is refused.
		/// </summary>
		[Fact]
		public void ReportTemplateIsCreatedEditedAndDeleted()
		{
			TestDb.Fresh();
			TestApp.Start();
			// a bare main window holding its Reports tab, which the report manager refreshes
			Velvito.mainApp = (Velvito)FormatterServices.GetUninitializedObject(typeof(Velvito));
			GC.SuppressFinalize(Velvito.mainApp);
			VelvitoReports tab = new VelvitoReports();
			TestApp.Set(Velvito.mainApp, "velvitoReports1", tab);
			ComboBox listed = TestApp.Get<ComboBox>(tab, "_comboReports");

			NewReport create = new NewReport();
			TestApp.Get<RadioButton>(create, "radioCreateNewReport").Checked = true;
			TestApp.Enter(create, "textReportName", "Note home");
			TestApp.Enter(create, "textReportContent", "Dear parent of <!--StudentName-->");
			Assert.Equal(new[] { "Report Saved" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(create, "buttonSaveReport_Click")));
			Assert.True(create.ReportAdded);
			Assert.Contains("Note home", listed.Items.Cast<Report>().Select(r => r.Name));

			NewReport again = new NewReport();
			TestApp.Get<RadioButton>(again, "radioCreateNewReport").Checked = true;
			TestApp.Enter(again, "textReportName", "NOTE HOME");
			TestApp.Enter(again, "textReportContent", "Other");
			Assert.Equal(new[] { "Duplicate Report Name" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(again, "buttonSaveReport_Click")));
			Assert.False(again.ReportAdded);

			NewReport edit = new NewReport();
			TestApp.Get<ComboBox>(edit, "comboBoxExistingReports").SelectedIndex = Array.IndexOf(ReportNames(true), "Note home");
			RichTextBox text = TestApp.Get<RichTextBox>(edit, "textReportContent");
			Assert.Equal("Dear parent of <!--StudentName-->", text.Text);
			text.Text += ",";
			Assert.Equal(new[] { "Report Saved" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(edit, "buttonSaveReport_Click")));
			Assert.Equal("Dear parent of <!--StudentName-->,", DADB.GetReportTemplate((int)TestApp.Get<ComboBox>(edit, "comboBoxExistingReports").SelectedValue));

			NewReport delete = new NewReport();
			TestApp.Get<ComboBox>(delete, "comboBoxExistingReports").SelectedIndex = Array.IndexOf(ReportNames(true), "Note home");
			TestApp.Click(delete, "buttonDeleteReport_Click");
			Assert.DoesNotContain("Note home", ReportNames(true));
			Assert.DoesNotContain("Note home", listed.Items.Cast<Report>().Select(r => r.Name));
			Assert.Equal(5, ReportNames(false).Length);
			// disposed here: Mono fails disposing a form from the finalizer thread at exit
			foreach(Form form in new Form[] { create, again, edit, delete })
				form.Dispose();
		}

		private static string[] ReportNames(bool addSelectEntry)
		{
			return DADB.GetReports(addSelectEntry).Cast<Report>().Select(r => r.Name).ToArray();
		}
	}
}
