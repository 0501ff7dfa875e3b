/*
 * Drives AddNewAssignmentDialog through TestApp, which reaches its controls and click handlers by
 * their names, then checks the outcome through DADB and the assignments table at
 * DADB.strAccessConn. One test fills every field and checks both the stored row and the new
 * gradebook column. The other feeds in names that the dialog must refuse.
 */
using System;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace Elvezo.Tests
{
	public class AssignmentDialogTests
	{
		// File > New > Assignment and the Gradebook's "Add New Assignment" open AddNewAssignmentDialog().
		[Fact]
		public void AssignmentAddedFromFileNewIsStoredWithAllFieldsAndShowsAsGradebookColumn()
		{
			int classId = TestApp.OpenNewClass();
			DADB.AddSubject(classId, "Algebra");
			DADB.AddGradeWeight(classId, "Tests", 40);
			// Refreshed after AddSubject so that the static list holds Algebra; with true, the
			// list starts with the "All" entry, as ClassTests shows.
			Velvito.ALL_SUBJECTS = DADB.GetSubjectsArrayList(classId, true);
			int subjectId = TestApp.SubjectId(classId, 0);
			int weightId = TestApp.WeightId(classId, 0);

			TestApp.Working<AddNewAssignmentDialog>(() => TestApp.Click(Velvito.mainApp, "NewAssignmentClicked"), dialog =>
			{
				TestApp.Enter(dialog, "_textAssignmentName", "Quiz 1");
				TestApp.Get<ComboBox>(dialog, "_comboSubject").SelectedValue = subjectId;
				TestApp.Get<ComboBox>(dialog, "_comboWeight").SelectedValue = weightId;
				// The time of 13:30 is set on purpose: the check below expects midnight of that
				// day, so only the date part may be stored.
				TestApp.Get<DateTimePicker>(dialog, "_dateDue").Value = new DateTime(2024, 5, 17, 13, 30, 0);
				TestApp.Get<CheckBox>(dialog, "_checkGraded").Checked = false;
				TestApp.Click(dialog, "AddAssignmentClicked");
			});

			Assert.True(TestApp.GradebookTable().Columns.Contains("Quiz 1"));
			using(SqliteConnection conn = new SqliteConnection(DADB.strAccessConn))
			{
				conn.Open();
				SqliteCommand cmd = conn.CreateCommand();
				cmd.CommandText = "SELECT class_id, subject_id, weightcategory, graded, duedate FROM assignments WHERE name = 'Quiz 1'";
				using(SqliteDataReader r = cmd.ExecuteReader())
				{
					Assert.True(r.Read());
					Assert.Equal(classId, Convert.ToInt32(r[0]));
					Assert.Equal(subjectId, Convert.ToInt32(r[1]));
					Assert.Equal(weightId, Convert.ToInt32(r[2]));
					Assert.False(Convert.ToBoolean(r[3]));
					Assert.Equal(new DateTime(2024, 5, 17), Convert.ToDateTime(r[4]));
				}
			}
		}

		// Each dialog is disposed after its message (see StudentDialogTests).
		[Fact]
		public void NamesTheGradebookCannotHoldAreRefused()
		{
			int classId = TestApp.OpenNewClass();
			DADB.AddNewAssignment(classId, "Quiz 1", 0);
			// Each name clashes with something: "quiz 1" differs from the existing "Quiz 1" only
			// in case, "First Name" and "last name" match the gradebook's fixed name columns,
			// "[overall grade]" is bracketed like a computed column, and " " is blank.
			foreach(string name in new[] { "quiz 1", "First Name", "last name", "[overall grade]", " " })
				using(AddNewAssignmentDialog dialog = new AddNewAssignmentDialog())
				{
					TestApp.Enter(dialog, "_textAssignmentName", name);
					// Answering clicks OK on each message box and returns the messages shown, so
					// each name must bring up exactly one "Invalid Assignment Name".
					Assert.Equal(new[] { "Invalid Assignment Name" },
						TestApp.Answering(DialogResult.OK, () => TestApp.Click(dialog, "AddAssignmentClicked")));
				}
			// Three headers means first name, last name and Quiz 1, so none of the refused names
			// was added.
			Assert.Equal(3, DADB.GetGradebookHeaders(classId).Length);
		}
	}
}
