using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Elvezo.DataObjects;
using Xunit;

namespace Elvezo.Tests
{
	public class ClassTests
	{
		// File > New > Class, then File > Close Class, then File > Delete > Class.
		[Fact]
		public void ClassIsCreatedOpenedClosedAndDeleted()
		{
			Velvito main = TestApp.MainWindow();
			int other = DADB.AddNewClass("Chemistry");
			TestApp.AddStudent(other, "Ada", "Lovelace");
			TestApp.ReloadClasses();

			AddNewClassDialog add = new AddNewClassDialog();
			TestApp.Enter(add, "_textNewClassName", "  Biology ");
			// The new class is opened at once; it has no students, so the program offers to add some.
			Assert.Equal(new[] { "No Students In Class" }, TestApp.Answering(DialogResult.No, () => TestApp.Click(add, "AddNewClass")));
			int biology = Velvito.SELECTED_CLASS;
			Assert.Equal("Biology", DADB.GetClassFromId(biology));
			Assert.Equal(GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS, Velvito.GRADING_TYPE);
			Assert.Equal(2, Velvito.ROUNDING_DIGITS);

			main.CloseClass();
			Assert.Equal(0, Velvito.SELECTED_CLASS);

			DADB.AddNewAssignment(biology, "Quiz 1", 0);
			TestApp.AddStudent(biology, "Alan", "Turing");
			DADB.AddStudentGrade(biology, "Alan", "Turing", "Quiz 1", "8/10");
			DADB.SaveStudentAttendance("Alan", "Turing", biology, DateTime.Today, true, false, false, false, "");
			DeleteClassDialog delete = new DeleteClassDialog();
			TestApp.Get<ComboBox>(delete, "_comboClasses").SelectedValue = biology;
			Assert.Equal(new[] { "OK to Delete?" }, TestApp.Answering(DialogResult.Yes, () => TestApp.Click(delete, "DeleteClicked")));

			Assert.Equal(new[] { "-No Class Open-", "Chemistry" }, ClassNames());
			Assert.Empty(DADB.GetStudentsInClass(biology).Tables[0].Rows);
			Assert.Equal(0, DADB.GetNumberOfAssignments(biology));
			Assert.Equal(0, DADB.GetNumberAbsenses("Alan", "Turing", biology, true));
			Assert.Equal(1, DADB.GetStudentsInClass(other).Tables[0].Rows.Count);
		}

		private static List<string> ClassNames()
		{
			List<string> names = new List<string>();
			foreach(ClassDO c in DADB.GetClasses())
				names.Add(c.CLASS_NAME);
			return names;
		}

		// File > New > Class Term: the students come along; the overall grades only when the box is checked.
		[Fact]
		public void ClassIsCopiedIntoANewTerm()
		{
			TestApp.MainWindow();
			int fall = DADB.AddNewClass("Math Fall");
			DADB.AddSubject(fall, "Algebra");
			TestApp.AddStudent(fall, "Ada", "Lovelace");
			DADB.AddNewAssignment(fall, "Quiz 1", 0);
			DADB.AddNewAssignment(fall, "Quiz 2", 0);
			DADB.AddStudentGrade(fall, "Ada", "Lovelace", "Quiz 1", "8/10");
			DADB.AddStudentGrade(fall, "Ada", "Lovelace", "Quiz 2", "15/20");
			TestApp.ReloadClasses();
			Velvito.GRADING_TYPE = GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS;

			TestApp.Click(TestApp.Splitter(fall, "Math Spring", false), "CopyPressed");
			TestApp.Click(TestApp.Splitter(fall, "Math Summer", true), "CopyPressed");

			int spring = ((ClassDO)Velvito.ALL_CLASSES[2]).CLASS_ID;
			int summer = ((ClassDO)Velvito.ALL_CLASSES[3]).CLASS_ID;
			foreach(int copy in new[] { spring, summer })
			{
				Assert.Equal("Lovelace", DADB.GetStudentsInClass(copy).Tables["student_names"].Rows[0]["lname"]);
				Assert.Equal(new[] { "Algebra" }, DADB.GetSubjectsInClass(copy));
			}
			Assert.Equal(new[] { "first name", "last name" }, DADB.GetGradebookHeaders(spring));
			Assert.Equal(new[] { "first name", "last name", "[Final: Math Fall]" }, DADB.GetGradebookHeaders(summer));
			DataRow final = DADB.GetStudentScoresByClass(summer, "Ada", "Lovelace").Tables["student_scores"].Rows[0];
			Assert.Equal("76.667%", final["score"]);
		}

		// File > New > Class Term with the source left at "-No Class Open-", as the dialog comes up:
		// the new class is made, with nothing copied into it.
		[Fact]
		public void ClassTermFromNoClassIsEmpty()
		{
			TestApp.MainWindow();
			int fall = DADB.AddNewClass("Math Fall");
			DADB.AddSubject(fall, "Algebra");
			TestApp.AddStudent(fall, "Ada", "Lovelace");
			TestApp.ReloadClasses();

			TestApp.Click(TestApp.Splitter(0, "Math Spring", false), "CopyPressed");

			int spring = ((ClassDO)Velvito.ALL_CLASSES[2]).CLASS_ID;
			Assert.Equal("Math Spring", DADB.GetClassFromId(spring));
			Assert.Empty(DADB.GetStudentsInClass(spring).Tables["student_names"].Rows);
			Assert.Empty(DADB.GetSubjectsInClass(spring));
			Assert.Equal(2, DADB.GetVelvitoOptions(spring).RoundingDigits);
		}

		// A class opened at start (on the Today tab), then the Attendance tab shown: the name cells
		// can't be edited and are frozen; a tick made in the grid is saved for that student and day.
		[Fact]
		public void AttendanceGridKeepsNamesAndSavesTicks()
		{
			Velvito main = TestApp.MainWindow();
			main.Show();
			int biology = DADB.AddNewClass("Biology");
			TestApp.AddStudent(biology, "Ada", "Lovelace");
			TestApp.ReloadClasses();
			main._ComboGlobalOpenClass.ComboBox.SelectedValue = biology;
			TestApp.Get<TabControl>(main, "_tabMainControl").SelectedIndex = 2;
			Application.DoEvents();
			DataGridView grid = TestApp.Get<DataGridView>(VelvitoAttendance.attendance, "_dataGridViewAttendance");

			foreach(string name in new[] { "first name", "last name" })
			{
				grid.CurrentCell = grid.Rows[0].Cells[name];
				Assert.False(grid.BeginEdit(false));
				Assert.True(grid.Columns[name].Frozen, name);
			}
			grid.CurrentCell = grid.Rows[0].Cells["absent - excused"];
			Assert.True(grid.BeginEdit(false));
			// what a click on the tick box does to its cell
			((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = true;
			grid.EndEdit();

			DateTime day = TestApp.Get<DateTimePicker>(VelvitoAttendance.attendance, "_dateTimePickerAttendanceSheet").Value;
			Assert.Equal(new object[] { "Ada", "Lovelace", true, false }, new Attendance(biology, day).FullAttendance.Tables["attendance"].Rows[0].ItemArray.Take(4));
			main.Dispose();
		}

		// The Attendance tab saves a row of marks with the sheet's date and time; the day's sheet
		// shows them at any other time of that day, and saving the row again replaces them.
		[Fact]
		public void AttendanceIsKeptForTheDay()
		{
			TestDb.Fresh();
			int biology = DADB.AddNewClass("Biology");
			TestApp.AddStudent(biology, "Ada", "Lovelace");
			TestApp.AddStudent(biology, "Alan", "Turing");
			DateTime morning = new DateTime(2024, 3, 4, 9, 5, 0);
			Attendance sheet = new Attendance(biology, morning);
			sheet.UpdateStudentAttendance("Ada", "Lovelace", false, true, true, false, morning, "bus");
			sheet.UpdateStudentAttendance("Ada", "Lovelace", false, true, false, false, morning, "bus late");

			DataTable afternoon = new Attendance(biology, morning.AddHours(6.5)).FullAttendance.Tables["attendance"];
			Assert.Equal(new object[] { "Ada", "Lovelace", false, true, false, false, "bus late" }, afternoon.Rows[0].ItemArray);
			Assert.Equal(DBNull.Value, afternoon.Rows[1]["absent - unexcused"]);
			Assert.Equal(DBNull.Value, new Attendance(biology, morning.AddDays(1)).FullAttendance.Tables["attendance"].Rows[0]["absent - unexcused"]);
			Assert.Equal(1, DADB.GetNumberAbsenses("Ada", "Lovelace", biology, false));
			Assert.Equal(0, DADB.GetNumberTardies("Ada", "Lovelace", biology, true));
		}

		// The empty list, then the "no class" entry first and a new class last, which AddNewClassDialog opens.
		[Fact]
		public void ListsStartWithTheirPlaceholderEntry()
		{
			TestDb.Fresh();
			Assert.Empty(DADB.GetClasses());
			int biology = DADB.AddNewClass("Biology");
			DADB.AddNewClass("Algebra");
			Assert.Equal(new[] { "-No Class Open-", "Biology", "Algebra" }, ClassNames());
			Assert.Equal(0, ((ClassDO)DADB.GetClasses()[0]).CLASS_ID);

			DADB.AddSubject(biology, "Cells");
			SubjectDO all = (SubjectDO)DADB.GetSubjectsArrayList(biology, true)[0];
			Assert.Equal(new object[] { 0, "All" }, new object[] { all.SUBJECT_ID, all.SUBJECT_NAME });
			Assert.Single(DADB.GetSubjectsArrayList(biology, false));
			Assert.Equal("All", ((GradeLevelDO)DADB.GetAllGradeLevels()[0]).GRADE_LEVEL_NAME);
			StudentDO select = (StudentDO)DADB.GetStudentNamesAndIDs(biology)[0];
			Assert.Equal(0, select.ID);
			Assert.Equal("-Select Student-", select.FIRST_NAME);
			ArrayList assignments = DADB.GetAssignmentsInClass(0, "-Select Assignment-");
			Assert.Equal("-Select Assignment-", ((Assignment)assignments[0]).Name);
			Assert.Single(assignments);
		}
	}
}
