using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Elvezo.DataObjects;
using Xunit;

namespace Elvezo.Tests
{
	/// <summary>
	/// The online jobs against the stand-in lesson service (stubs/lessonservice, built beside the
	/// tests into lessonservice/), which each test starts on 127.0.0.1 on a port of its own, with
	/// no shared plans or grades kept yet, and stops by its process id.
	/// </summary>
	public class OnlineTests : IDisposable
	{
		private const string Port = "18189";
		private static readonly string Site = Path.Combine(Application.StartupPath, "lessonservice");
		private readonly Process service;

		public OnlineTests()
		{
			foreach(string folder in new string[] { "plans", "grades" })
				if(Directory.Exists(Path.Combine(Site, "App_Data", folder)))
					Directory.Delete(Path.Combine(Site, "App_Data", folder), true);
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Site, "bin", "LessonServiceHost.exe") + "\" " + Port);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			service = Process.Start(start);
			// The first line is written once it listens.
			Assert.StartsWith("Lesson service stand-in listening", service.StandardOutput.ReadLine());
			Properties.Settings.Default["Elvezo_GWOnline_LessonService"] = "http://127.0.0.1:" + Port + "/LessonService.asmx";
		}

		public void Dispose()
		{
			Process.GetProcessById(service.Id).Kill();
			service.WaitForExit();
		}

		#region helpers
		/// <summary>
		/// A new class with Ann Lee (site name ann.lee), one score and one excused absence, and Bob
		/// Ray without a site name; open, as after choosing it in the class combo.
		/// </summary>
		private static void OpenClassWithStudents()
		{
			TestDb.Fresh();
			int classId = DADB.AddNewClass("Biology");
			TestApp.OpenClass(classId);
			TestApp.AddStudent(classId, "Ann", "Lee", "ann.lee");
			TestApp.AddStudent(classId, "Bob", "Ray", "");
			DADB.AddNewAssignment(classId, "Quiz 1", 0);
			DADB.AddStudentGrade(classId, "Ann", "Lee", "Quiz 1", "45/50");
			DADB.SaveStudentAttendance("Ann", "Lee", classId, DateTime.Today, true, false, false, false, "");
		}

		/// <summary>
		/// "Update Grades Online!" on the Online tab with this username and password; the captions of
		/// the messages it shows.
		/// </summary>
		private static string[] PublishGrades(string password)
		{
			VelvitoOnline online = new VelvitoOnline();
			TestApp.Enter(online, "_textUsername", "teacher");
			TestApp.Enter(online, "_textPassword", password);
			return TestApp.Answering(DialogResult.Yes, () => TestApp.Click(online, "SubmitGrades")).ToArray();
		}

		private static string[] KeptGradeUploads()
		{
			string folder = Path.Combine(Site, "App_Data", "grades", "teacher");
			return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
		}

		private static void PublishVersion(string version)
		{
			File.WriteAllText(Path.Combine(Site, "App_Data", "update.xml"),
				"<update><version>" + version + "</version><notes>Faster reports.</notes></update>");
		}
		#endregion

		#region jobs
		[Fact]
		public void PublishGradesWithTheRightAccountIsTransmitted()
		{
			OpenClassWithStudents();
			// Bob Ray has no site name: the program warns, and Yes goes on.
			Assert.Equal(new string[] { "Student and Markbook.example name mismatch", "Synch Completed" }, PublishGrades("velvito"));
			string upload = File.ReadAllText(Assert.Single(KeptGradeUploads()));
			Assert.Contains("<velvito_name>ann.lee</velvito_name>", upload);
			Assert.Contains("<score>45/50</score>", upload);
			Assert.Contains("<absent_excused>1</absent_excused>", upload);
			Assert.DoesNotContain("Bob", upload);
		}

		[Fact]
		public void PublishGradesWithAWrongPasswordIsNotSent()
		{
			OpenClassWithStudents();
			Assert.Equal("Synch Failed", PublishGrades("wrong")[1]);
			Assert.Empty(KeptGradeUploads());
		}

		[Fact]
		public void SharedPlanComesBackByItsIdIntoTheLocalLessonPlans()
		{
			TestDb.Fresh();
			DADB.AddNewLessonPlan("Fractions", 0, 0, 45, "pizza", "cut it", "halves", "quiz");
			DADB.AddNewLessonPlan("Leaves", 0, 0, 30, "paper", "collect", "know trees", "draw");
			// As "Share This Lesson Plan!" opens it on the viewed plan: Leaves, second by name.
			ShareLessonPlan share = new ShareLessonPlan(((LessonPlanDO)DADB.GetAllLessonPlans()[1]).LESSON_PLAN_ID);
			Assert.Equal(new string[] { "Lesson Plan Shared" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(share, "buttonShareLessonPlan_Click")));

			// The stand-in keeps the first shared plan under id 1.
			TestApp.Enter(share, "textLessonPlanNumber", "1");
			Assert.Equal(new string[] { "Success" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(share, "buttonGetLessonPlan_Click")));
			LessonPlanDO fetched = DADB.GetLessonPlan(3);
			Assert.Equal(new object[] { "Leaves", 30, "paper", "collect", "know trees", "draw" }, new object[] { fetched.LESSON_PLAN_NAME,
				fetched.MINUTES_REQUIRED, fetched.MATERIALS_REQUIRED, fetched.DETAILS, fetched.GOAL, fetched.SUGGESTIONS });
		}

		[Fact]
		public void CheckForUpdatesOffersANewerVersionAndSaysNewestForTheSame()
		{
			// Help > Check for Updates; the Updates Available dialog is a form of its own (not a message box).
			Velvito main = TestApp.MainWindow();
			PublishVersion("2.3");
			Assert.Equal(new string[] { "Velvito Updates Available" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(main, "CheckForUpdates")));
			PublishVersion("2.2");
			Assert.Equal(new string[] { "No Updates Available" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(main, "CheckForUpdates")));
		}

		[Fact]
		public void AmIConnectedAnswers()
		{
			VelvitoOnline online = new VelvitoOnline();
			Assert.Equal(new string[] { "Internet Status" }, TestApp.Answering(DialogResult.OK, () => TestApp.Call(online, "_linkToAmConnected_LinkClicked", online, null)));
		}
		#endregion

		#region error paths
		[Fact]
		public void UnknownPlanIdIsNotRetrieved()
		{
			TestDb.Fresh();
			ShareLessonPlan share = new ShareLessonPlan();
			TestApp.Enter(share, "textLessonPlanNumber", "7");
			Assert.Equal(new string[] { "No Lesson Plan" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(share, "buttonGetLessonPlan_Click")));
			Assert.Empty(DADB.GetAllLessonPlans());
		}

		[Fact]
		public void WithTheServiceDownPublishingFailsAndTheUpdateCheckSaysSo()
		{
			// Nothing listens on this port.
			Properties.Settings.Default["Elvezo_GWOnline_LessonService"] = "http://127.0.0.1:18190/LessonService.asmx";
			Velvito main = TestApp.MainWindow();
			Assert.Equal(new string[] { "Update Check Failed" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(main, "CheckForUpdates")));
			OpenClassWithStudents();
			Assert.Equal("Synch Failed", PublishGrades("velvito")[1]);
		}
		#endregion
	}
}
