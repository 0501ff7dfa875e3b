/*
 * Drives the student dialog through the program's own menu paths and handlers on a fresh class
 * file. It then checks what each save leaves in the database, the Gradebook table, the attendance
 * table and the online-name count. When a job shows the dialog modally, TestApp.Working lets a
 * test fill it in on a timer tick, while TestApp.Answering answers message boxes and collects
 * their captions. SaveStudent sets up students directly, with or without a parent row, so a test
 * starts from known data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class StudentDialogTests
	{
		/// <summary>
		/// A parent row tied to this class and student id is saved only when relationship is
		/// non-null, so passing null leaves a student with no parent, which
		/// UpdatingStudentWithoutParentAddsOne relies on.
		/// </summary>
		private static int SaveStudent(int classId, string first, string last, string relationship)
		{
			int id = TestApp.AddStudent(classId, first, last);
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
			// classId is assigned inside the job because OpenNewClass runs there; answering Yes to
			// the empty-class prompt is what opens the dialog that the user lambda then fills.
			TestApp.Working<AddNewStudentDialog>(() => classId = TestApp.OpenNewClass(DialogResult.Yes), dialog =>
			{
				TestApp.Enter(dialog, "_textStudentFirstName", " Ada ");
				TestApp.Enter(dialog, "_textStudentLastName", "Byron");
				TestApp.Enter(dialog, "_textStudentVelvitoName", "ada.b");
				TestApp.Enter(dialog, "_textParentFirstName", "Anne");
				TestApp.Enter(dialog, "_textParentRelationship", "Mother");
				TestApp.Click(dialog, "SaveClicked");
			});

			// The first name was entered as " Ada " and must come back as "Ada", so the save trims
			// it.
			Assert.Equal("Ada", TestApp.GradebookTable().Rows[0]["first name"]);
			Attendance attendance = TestApp.Get<Attendance>(VelvitoAttendance.attendance, "_attendance");
			Assert.Equal("Byron", attendance.FullAttendance.Tables["attendance"].Rows[0]["last name"]);
			// Index 1 rather than 0: the list has an extra first entry, as the count of three for
			// two students in NameAlreadyInClassIsRefusedButOwnNameIsKept also shows.
			StudentDO saved = (StudentDO)DADB.GetStudentNamesAndIDs(classId)[1];
			ParentDO parent = DADB.GetParent(saved.ID);
			Assert.Equal("Anne", parent.FIRST_NAME);
			Assert.Equal("Mother", parent.RELATIONSHIP);
			int students = 0, names = 0;
			// Both counts are filled through ref; the one student given an online name makes names
			// come back as 1.
			Assert.True(DADB.DoesGWNameCountMatchStudentCount(ref students, ref names));
			Assert.Equal(1, names);
		}

		// Options > View/Update Student and Online "View Student Records" open AddNewStudentDialog(0).
		[Fact]
		public void StudentChosenInViewUpdateStudentIsShownChangedAndSaved()
		{
			int classId = TestApp.OpenNewClass();
			int id = SaveStudent(classId, "Ada", "Byron", "Mother");
			TestApp.Working<AddNewStudentDialog>(() => TestApp.Click(Velvito.mainApp, "viewUpdateStudentToolStripMenuItem_Click"), dialog =>
			{
				Button save = TestApp.Get<Button>(dialog, "_buttonSave");
				// Save stays disabled until a student is chosen in the combo, which also loads
				// that student's and parent's fields.
				Assert.False(save.Enabled);
				TestApp.Get<ComboBox>(dialog, "_comboStudents").SelectedValue = id;
				Assert.True(save.Enabled);
				Assert.Equal("Byron", TestApp.Get<TextBox>(dialog, "_textStudentLastName").Text);
				Assert.Equal("Mother", TestApp.Get<TextBox>(dialog, "_textParentRelationship").Text);
				TestApp.Enter(dialog, "_textStudentLastName", "Lovelace");
				TestApp.Enter(dialog, "_textParentPhone", "555-0101");
				TestApp.Click(dialog, "SaveClicked");
			});

			Assert.Equal("Lovelace", DADB.GetStudent(id).LAST_NAME);
			ParentDO parent = DADB.GetParent(id);
			Assert.Equal("555-0101", parent.PHONE);
			// The relationship was not edited, so it must survive the save that changed only the
			// phone.
			Assert.Equal("Mother", parent.RELATIONSHIP);
			Assert.Equal("Lovelace", TestApp.GradebookTable().Rows[0]["last name"]);
		}

		[Fact]
		public void UpdatingStudentWithoutParentAddsOne()
		{
			int classId = TestApp.OpenNewClass();
			int id = SaveStudent(classId, "Ada", "Byron", null);
			// Opened with the student's id directly rather than through a menu; the using disposes
			// it after the save.
			using(AddNewStudentDialog dialog = new AddNewStudentDialog(id))
			{
				TestApp.Enter(dialog, "_textParentFirstName", "Anne");
				TestApp.Click(dialog, "SaveClicked");
			}

			ParentDO parent = DADB.GetParent(id);
			Assert.Equal("Anne", parent.FIRST_NAME);
			// The added parent takes the class id of the open class.
			Assert.Equal(classId, parent.CLASS_ID);
		}

		// Each dialog that showed a message is disposed: a message box it owns that is left to the
		// finalizer lays the dialog out on the finalizer thread, which crashes Mono.
		[Fact]
		public void NameAlreadyInClassIsRefusedButOwnNameIsKept()
		{
			int classId = TestApp.OpenNewClass();
			int ada = SaveStudent(classId, "Ada", "Byron", null);
			SaveStudent(classId, "Alan", "Turing", null);

			using(AddNewStudentDialog add = new AddNewStudentDialog())
			{
				// The duplicate check ignores case, so "ada" "BYRON" matches Ada Byron.
				TestApp.Enter(add, "_textStudentFirstName", "ada");
				TestApp.Enter(add, "_textStudentLastName", "BYRON");
				Assert.Equal(new[] { "Duplicate Student Detected" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(add, "SaveClicked")));
			}
			using(AddNewStudentDialog rename = new AddNewStudentDialog(ada))
			{
				TestApp.Enter(rename, "_textStudentFirstName", "Alan");
				TestApp.Enter(rename, "_textStudentLastName", "Turing");
				Assert.Equal(new[] { "Duplicate Student Detected" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(rename, "SaveClicked")));
			}
			// Two students plus the list's extra entry: neither refused save added a row.
			Assert.Equal(3, DADB.GetStudentNamesAndIDs(classId).Count);

			// A save under the student's own unchanged name shows no message and goes through.
			using(AddNewStudentDialog keep = new AddNewStudentDialog(ada))
			{
				TestApp.Enter(keep, "_textStudentCity", "London");
				Assert.Empty(TestApp.Answering(DialogResult.OK, () => TestApp.Click(keep, "SaveClicked")));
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
				// closing records whether the dialog began closing before it was shown; open
				// becomes true only if it had not, and Close then lets ShowDialog return.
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
			// MainWindow sets SELECTED_CLASS to 0, which is what leaves no class open for these
			// dialogs.
			TestApp.MainWindow();
			Assert.Equal(new[] { "No Open Class" }, ShowWithNoClassOpen(new AddNewStudentDialog()));
			Assert.Equal(new[] { "No Open Class" }, ShowWithNoClassOpen(new AddNewStudentDialog(0)));
			Assert.Equal(new[] { "No Open Class" }, ShowWithNoClassOpen(new AddNewAssignmentDialog()));
		}
	}
}
