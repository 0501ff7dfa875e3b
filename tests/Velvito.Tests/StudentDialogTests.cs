using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class StudentDialogTests
	{
		#region helpers shared with AssignmentDialogTests
		/// <summary>
		/// A fresh class.data with the start-up upgrade run and one open class, as after opening it
		/// from the class combo: the gradebook and attendance panels of a main window are loaded.
		/// The main window is a bare instance that holds only its gradebook panel.
		/// </summary>
		internal static int OpenNewClass()
		{
			TestDb.Fresh();
			typeof(UpgradeChecks).GetMethod("AddWeightedGrades", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
			Velvito.SELECTED_CLASS = DADB.AddNewClass("Biology");
			Velvito.GRADING_TYPE = GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS;
			Velvito.ALL_SUBJECTS = DADB.GetSubjectsArrayList(Velvito.SELECTED_CLASS, true);
			Velvito.mainApp = (Velvito)FormatterServices.GetUninitializedObject(typeof(Velvito));
			GC.SuppressFinalize(Velvito.mainApp);
			Set(Velvito.mainApp, "velvitoGradebook1", new VelvitoGradebook());
			new VelvitoAttendance();
			Velvito.mainApp.reloadGradebook();
			VelvitoAttendance.attendance.InitAttendance();
			return Velvito.SELECTED_CLASS;
		}

		internal static object Get(object o, string field)
		{
			return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		internal static void Set(object o, string field, object value)
		{
			o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
		}

		internal static void Enter(Form dialog, string textBox, string text)
		{
			((TextBox)Get(dialog, textBox)).Text = text;
		}

		/// <summary>
		/// Runs the action on the dialog while a timer closes the topmost modal window (a message
		/// box) whenever one is open, and returns their captions, so a message does not block the
		/// test. The dialog is disposed afterwards: a message box it owns that is left to the
		/// finalizer would lay the dialog out on the finalizer thread, which crashes Mono.
		/// </summary>
		internal static List<string> Messages(Form dialog, Action action)
		{
			List<string> captions = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				Form top = null;
				foreach(Form f in Application.OpenForms)
					if(f.Modal)
						top = f;
				if(top != null)
				{
					captions.Add(top.Text);
					top.Close();
				}
			};
			timer.Start();
			try { action(); }
			finally
			{
				timer.Dispose();
				dialog.Dispose();
			}
			return captions;
		}

		/// <summary>
		/// Runs the dialog's private event handler as its button would, and returns the captions of
		/// the messages it showed.
		/// </summary>
		internal static List<string> Click(Form dialog, string handler)
		{
			MethodInfo method = dialog.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
			return Messages(dialog, () => method.Invoke(dialog, new object[] { dialog, EventArgs.Empty }));
		}

		internal static DataTable GradebookTable()
		{
			DataObjects.Gradebook grades = (DataObjects.Gradebook)Get(VelvitoGradebook.gradebook, "_grades");
			return grades.FULL_CLASS_GRADEBOOK.Tables["gradebook"];
		}
		#endregion

		private static int SaveStudent(int classId, string first, string last, string relationship)
		{
			StudentDO s = new StudentDO(classId);
			s.FIRST_NAME = first;
			s.LAST_NAME = last;
			int id = s.SaveStudent();
			if(relationship != null)
			{
				ParentDO p = new ParentDO(classId, id);
				p.RELATIONSHIP = relationship;
				p.SaveParent();
			}
			return id;
		}

		// File > New > Student, the Gradebook's "Add New Student" and the prompt after opening an
		// empty class all open AddNewStudentDialog().
		[Fact]
		public void AddedStudentAndParentShowInGradebookAttendanceAndOnlineCount()
		{
			int classId = OpenNewClass();
			AddNewStudentDialog dialog = new AddNewStudentDialog();
			Enter(dialog, "_textStudentFirstName", " Ada ");
			Enter(dialog, "_textStudentLastName", "Byron");
			Enter(dialog, "_textStudentVelvitoName", "ada.b");
			Enter(dialog, "_textParentFirstName", "Anne");
			Enter(dialog, "_textParentRelationship", "Mother");
			Assert.Empty(Click(dialog, "SaveClicked"));
			Assert.Equal("Ada", GradebookTable().Rows[0]["first name"]);
			Attendance attendance = (Attendance)Get(VelvitoAttendance.attendance, "_attendance");
			Assert.Equal("Byron", attendance.FullAttendance.Tables["attendance"].Rows[0]["last name"]);
			StudentDO saved = (StudentDO)DADB.GetStudentNamesAndIDs(classId)[1];
			ParentDO parent = DADB.GetParent(saved.ID);
			Assert.Equal("Anne", parent.FIRST_NAME);
			Assert.Equal("Mother", parent.RELATIONSHIP);
			int students = 0, names = 0;
			Assert.True(DADB.DoesGWNameCountMatchStudentCount(ref students, ref names));
			Assert.Equal(1, names);
		}

		// Options > View/Update Student and Online "View Student Records" open AddNewStudentDialog(0).
		[Fact]
		public void ChosenStudentIsShownChangedAndSaved()
		{
			int classId = OpenNewClass();
			int id = SaveStudent(classId, "Ada", "Byron", "Mother");
			AddNewStudentDialog dialog = new AddNewStudentDialog(0);
			Button save = (Button)Get(dialog, "_buttonSave");
			Assert.False(save.Enabled);

			((ComboBox)Get(dialog, "_comboStudents")).SelectedValue = id;
			Assert.True(save.Enabled);
			Assert.Equal("Byron", ((TextBox)Get(dialog, "_textStudentLastName")).Text);
			Assert.Equal("Mother", ((TextBox)Get(dialog, "_textParentRelationship")).Text);
			Enter(dialog, "_textStudentLastName", "Lovelace");
			Enter(dialog, "_textParentPhone", "555-0101");
			Assert.Empty(Click(dialog, "SaveClicked"));

			Assert.Equal("Lovelace", DADB.GetStudent(id).LAST_NAME);
			ParentDO parent = DADB.GetParent(id);
			Assert.Equal("555-0101", parent.PHONE);
			Assert.Equal("Mother", parent.RELATIONSHIP);
			Assert.Equal("Lovelace", GradebookTable().Rows[0]["last name"]);
		}

		[Fact]
		public void UpdatingStudentWithoutParentAddsOne()
		{
			int classId = OpenNewClass();
			int id = SaveStudent(classId, "Ada", "Byron", null);
			AddNewStudentDialog dialog = new AddNewStudentDialog(id);
			Enter(dialog, "_textParentFirstName", "Anne");
			Assert.Empty(Click(dialog, "SaveClicked"));

			ParentDO parent = DADB.GetParent(id);
			Assert.Equal("Anne", parent.FIRST_NAME);
			Assert.Equal(classId, parent.CLASS_ID);
		}

		[Fact]
		public void NameAlreadyInClassIsRefusedButOwnNameIsKept()
		{
			int classId = OpenNewClass();
			int ada = SaveStudent(classId, "Ada", "Byron", null);
			SaveStudent(classId, "Alan", "Turing", null);

			AddNewStudentDialog add = new AddNewStudentDialog();
			Enter(add, "_textStudentFirstName", "ada");
			Enter(add, "_textStudentLastName", "BYRON");
			Assert.Equal(new[] { "Duplicate Student Detected" }, Click(add, "SaveClicked"));

			AddNewStudentDialog rename = new AddNewStudentDialog(ada);
			Enter(rename, "_textStudentFirstName", "Alan");
			Enter(rename, "_textStudentLastName", "Turing");
			Assert.Equal(new[] { "Duplicate Student Detected" }, Click(rename, "SaveClicked"));
			Assert.Equal(3, DADB.GetStudentNamesAndIDs(classId).Count);

			AddNewStudentDialog keep = new AddNewStudentDialog(ada);
			Enter(keep, "_textStudentCity", "London");
			Assert.Empty(Click(keep, "SaveClicked"));
			Assert.Equal("London", DADB.GetStudent(ada).CITY);
		}

		[Fact]
		public void WithNoClassOpenTheDialogsSaySoAndClose()
		{
			TestDb.Fresh();
			Velvito.SELECTED_CLASS = 0;
			foreach(Form dialog in new Form[] { new AddNewStudentDialog(), new AddNewStudentDialog(0) })
				Assert.Equal(new[] { "No Open Class" }, Messages(dialog, () => dialog.ShowDialog()));
		}
	}
}
