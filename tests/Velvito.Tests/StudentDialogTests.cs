using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class StudentDialogTests
	{
		#region helpers shared with the other tests
		/// <summary>
		/// The main window on a fresh class.data, with a new class "Biology" opened from the class
		/// combo. The class has no students, so the program offers to add some: the answer is given.
		/// </summary>
		internal static int OpenNewClass(DialogResult addStudents = DialogResult.No)
		{
			ClassTests.MainWindow();
			int classId = DADB.AddNewClass("Biology");
			ClassTests.ReloadClasses();
			Assert.Equal(new[] { "No Students In Class" },
				TestApp.Answering(addStudents, () => Velvito.mainApp._ComboGlobalOpenClass.ComboBox.SelectedValue = classId));
			return classId;
		}

		internal static object Get(object o, string field)
		{
			return TestApp.Get<object>(o, field);
		}

		internal static void Enter(Form dialog, string textBox, string text)
		{
			((TextBox)Get(dialog, textBox)).Text = text;
		}

		/// <summary>
		/// Runs the dialog's private event handler as its button does.
		/// </summary>
		internal static void Click(Form dialog, string handler)
		{
			TestApp.Call(dialog, handler, dialog, EventArgs.Empty);
		}

		/// <summary>
		/// Runs the job; once it shows a dialog of type T, the user works that dialog (its own save
		/// handler closes it). Should the user fail, the dialog is closed so the job does not block,
		/// and the failure is thrown after it. The dialog is disposed at the end.
		/// </summary>
		internal static void Working<T>(Action job, Action<T> user) where T : Form
		{
			T shown = null;
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach(Form f in new ArrayList(Application.OpenForms))
					if(f is T && f.Visible && shown == null)
					{
						shown = (T)f;
						try { user(shown); }
						catch(Exception e)
						{
							failure = e;
							shown.Close();
						}
					}
			};
			timer.Start();
			try { job(); }
			finally { timer.Dispose(); }
			Assert.NotNull(shown);
			shown.Dispose();
			if(failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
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

		// The prompt after opening an empty class, File > New > Student and the Gradebook's "Add New
		// Student" all open AddNewStudentDialog(); here the prompt is answered Yes.
		[Fact]
		public void StudentAndParentAddedFromTheEmptyClassPromptShowInGradebookAttendanceAndOnlineCount()
		{
			int classId = 0;
			Working<AddNewStudentDialog>(() => classId = OpenNewClass(DialogResult.Yes), dialog =>
			{
				Enter(dialog, "_textStudentFirstName", " Ada ");
				Enter(dialog, "_textStudentLastName", "Byron");
				Enter(dialog, "_textStudentVelvitoName", "ada.b");
				Enter(dialog, "_textParentFirstName", "Anne");
				Enter(dialog, "_textParentRelationship", "Mother");
				Click(dialog, "SaveClicked");
			});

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
		public void StudentChosenInViewUpdateStudentIsShownChangedAndSaved()
		{
			int classId = OpenNewClass();
			int id = SaveStudent(classId, "Ada", "Byron", "Mother");
			Working<AddNewStudentDialog>(() => TestApp.Call(Velvito.mainApp, "viewUpdateStudentToolStripMenuItem_Click", null, EventArgs.Empty), dialog =>
			{
				Button save = (Button)Get(dialog, "_buttonSave");
				Assert.False(save.Enabled);
				((ComboBox)Get(dialog, "_comboStudents")).SelectedValue = id;
				Assert.True(save.Enabled);
				Assert.Equal("Byron", ((TextBox)Get(dialog, "_textStudentLastName")).Text);
				Assert.Equal("Mother", ((TextBox)Get(dialog, "_textParentRelationship")).Text);
				Enter(dialog, "_textStudentLastName", "Lovelace");
				Enter(dialog, "_textParentPhone", "555-0101");
				Click(dialog, "SaveClicked");
			});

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
			using(AddNewStudentDialog dialog = new AddNewStudentDialog(id))
			{
				Enter(dialog, "_textParentFirstName", "Anne");
				Click(dialog, "SaveClicked");
			}

			ParentDO parent = DADB.GetParent(id);
			Assert.Equal("Anne", parent.FIRST_NAME);
			Assert.Equal(classId, parent.CLASS_ID);
		}

		// Each dialog that showed a message is disposed: a message box it owns that is left to the
		// finalizer lays the dialog out on the finalizer thread, which crashes Mono.
		[Fact]
		public void NameAlreadyInClassIsRefusedButOwnNameIsKept()
		{
			int classId = OpenNewClass();
			int ada = SaveStudent(classId, "Ada", "Byron", null);
			SaveStudent(classId, "Alan", "Turing", null);

			using(AddNewStudentDialog add = new AddNewStudentDialog())
			{
				Enter(add, "_textStudentFirstName", "ada");
				Enter(add, "_textStudentLastName", "BYRON");
				Assert.Equal(new[] { "Duplicate Student Detected" }, TestApp.Answering(DialogResult.OK, () => Click(add, "SaveClicked")));
			}
			using(AddNewStudentDialog rename = new AddNewStudentDialog(ada))
			{
				Enter(rename, "_textStudentFirstName", "Alan");
				Enter(rename, "_textStudentLastName", "Turing");
				Assert.Equal(new[] { "Duplicate Student Detected" }, TestApp.Answering(DialogResult.OK, () => Click(rename, "SaveClicked")));
			}
			Assert.Equal(3, DADB.GetStudentNamesAndIDs(classId).Count);

			using(AddNewStudentDialog keep = new AddNewStudentDialog(ada))
			{
				Enter(keep, "_textStudentCity", "London");
				Assert.Empty(TestApp.Answering(DialogResult.OK, () => Click(keep, "SaveClicked")));
			}
			Assert.Equal("London", DADB.GetStudent(ada).CITY);
		}

		/// <summary>
		/// Shows the dialog with no class open and returns the captions of the messages it showed.
		/// A dialog that has not closed itself by the time it is shown is closed then, so the test
		/// fails rather than blocks.
		/// </summary>
		private static List<string> ShowWithNoClassOpen(Form dialog)
		{
			using(dialog)
			{
				bool closing = false, open = false;
				dialog.FormClosing += delegate { closing = true; };
				dialog.Shown += delegate
				{
					open = !closing;
					dialog.Close();
				};
				List<string> captions = TestApp.Answering(DialogResult.OK, () => dialog.ShowDialog());
				Assert.False(open);
				return captions;
			}
		}

		[Fact]
		public void WithNoClassOpenTheDialogsSaySoAndClose()
		{
			ClassTests.MainWindow();
			Assert.Equal(new[] { "No Open Class" }, ShowWithNoClassOpen(new AddNewStudentDialog()));
			Assert.Equal(new[] { "No Open Class" }, ShowWithNoClassOpen(new AddNewStudentDialog(0)));
			Assert.Equal(new[] { "No Open Class" }, ShowWithNoClassOpen(new AddNewAssignmentDialog()));
		}
	}
}
