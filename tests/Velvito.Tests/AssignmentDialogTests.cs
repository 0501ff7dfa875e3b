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
			int classId = StudentDialogTests.OpenNewClass();
			DADB.AddSubject(classId, "Algebra");
			DADB.AddGradeWeight(classId, "Tests", 40);
			Velvito.ALL_SUBJECTS = DADB.GetSubjectsArrayList(classId, true);
			int subjectId = ((SubjectDO)Velvito.ALL_SUBJECTS[1]).SUBJECT_ID;
			int weightId = ((GradeWeight)DADB.GetWeightsForClass(classId, false)[0]).Id;

			StudentDialogTests.Working<AddNewAssignmentDialog>(() => TestApp.Call(Velvito.mainApp, "NewAssignmentClicked", null, EventArgs.Empty), dialog =>
			{
				StudentDialogTests.Enter(dialog, "_textAssignmentName", "Quiz 1");
				((ComboBox)StudentDialogTests.Get(dialog, "_comboSubject")).SelectedValue = subjectId;
				((ComboBox)StudentDialogTests.Get(dialog, "_comboWeight")).SelectedValue = weightId;
				((DateTimePicker)StudentDialogTests.Get(dialog, "_dateDue")).Value = new DateTime(2024, 5, 17, 13, 30, 0);
				((CheckBox)StudentDialogTests.Get(dialog, "_checkGraded")).Checked = false;
				StudentDialogTests.Click(dialog, "AddAssignmentClicked");
			});

			Assert.True(StudentDialogTests.GradebookTable().Columns.Contains("Quiz 1"));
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
			int classId = StudentDialogTests.OpenNewClass();
			DADB.AddNewAssignment(classId, "Quiz 1", 0);
			foreach(string name in new[] { "quiz 1", "First Name", "last name", "[overall grade]", " " })
				using(AddNewAssignmentDialog dialog = new AddNewAssignmentDialog())
				{
					StudentDialogTests.Enter(dialog, "_textAssignmentName", name);
					Assert.Equal(new[] { "Invalid Assignment Name" },
						TestApp.Answering(DialogResult.OK, () => StudentDialogTests.Click(dialog, "AddAssignmentClicked")));
				}
			Assert.Equal(3, DADB.GetGradebookHeaders(classId).Length);
		}
	}
}
