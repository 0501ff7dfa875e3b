using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Elvezo.DataObjects;
using Xunit;

namespace Elvezo.Tests
{
	public class GradebookTests
	{
		#region helpers
		/// <summary>
		/// Class "Math" in the main window: Ada Lovelace and Alan Turing; "Quiz 1" (Algebra, Quizzes 40%)
		/// and "Test 1" (Geometry, Tests 60%), where Ada has 15/20. Not yet opened.
		/// </summary>
		private static int MathClass()
		{
			TestApp.MainWindow();
			int math = DADB.AddNewClass("Math");
			DADB.AddSubject(math, "Algebra");
			DADB.AddSubject(math, "Geometry");
			DADB.AddGradeWeight(math, "Quizzes", 40);
			DADB.AddGradeWeight(math, "Tests", 60);
			TestApp.AddAssignment(math, "Quiz 1", TestApp.SubjectId(math, 0), TestApp.WeightId(math, 0));
			TestApp.AddAssignment(math, "Test 1", TestApp.SubjectId(math, 1), TestApp.WeightId(math, 1));
			TestApp.AddStudent(math, "Ada", "Lovelace");
			TestApp.AddStudent(math, "Alan", "Turing");
			DADB.AddStudentGrade(math, "Ada", "Lovelace", "Test 1", "15/20");
			TestApp.ReloadClasses();
			return math;
		}

		/// <summary>
		/// Opens the class from the class combo with the grade mode saved in its options.
		/// </summary>
		private static DataGridView Open(int classId, GRADE_DISPLAY_TYPE mode)
		{
			DADB.SaveVelvitoOptions(classId, 2, (int)mode);
			Velvito.mainApp.CloseClass();
			Velvito.mainApp._ComboGlobalOpenClass.ComboBox.SelectedValue = classId;
			return TestApp.Get<DataGridView>(VelvitoGradebook.gradebook, "_dataGridViewGradebook");
		}

		/// <summary>
		/// Types text into a cell of the grid as the user does: begin edit, new value, end edit.
		/// </summary>
		private static void Edit(DataGridView grid, int row, string column, string text)
		{
			int col = grid.Columns[column].Index;
			TestApp.Call(VelvitoGradebook.gradebook, "_dataGridViewGradebook_CellBeginEdit", grid, new DataGridViewCellCancelEventArgs(col, row));
			grid.Rows[row].Cells[col].Value = text.Length == 0 ? (object)DBNull.Value : text;
			TestApp.Call(VelvitoGradebook.gradebook, "_dataGridViewGradebook_CellEndEdit", grid, new DataGridViewCellEventArgs(col, row));
		}

		private static string Cell(int row, string column)
		{
			return TestApp.GradebookTable().Rows[row][column].ToString();
		}
		#endregion

		// Ada's Quiz 1 is entered, changed and cleared in the grid; her overall grade follows in each mode.
		[Theory]
		[InlineData(GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS, "[overall grade]", "76.67% (23/30)", "80% (24/30)", "75% (15/20)")]
		[InlineData(GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS, "[Algebra grade]", "80% (8/10)", "90% (9/10)", null)]
		[InlineData(GRADE_DISPLAY_TYPE.OVERALL_BY_WEIGHT, "[overall grade]", "77%", "81%", "45%")]
		[InlineData(GRADE_DISPLAY_TYPE.NODISPLAY, null, null, null, null)]
		public void ScoreIsEnteredChangedAndCleared(GRADE_DISPLAY_TYPE mode, string overall, string entered, string changed, string cleared)
		{
			DataGridView grid = Open(MathClass(), mode);
			Assert.Equal(mode != GRADE_DISPLAY_TYPE.NODISPLAY, TestApp.GradebookTable().Columns.Count > 4);
			string[] expected = { entered, changed, cleared };
			string[] scores = { "8/10", "9/10", "" };
			for(int i = 0; i < scores.Length; i++)
			{
				Edit(grid, 0, "Quiz 1", scores[i]);
				Assert.Equal(i < 2 ? 1 : 0, DADB.GetAllAssignmentsForStudent(Velvito.SELECTED_CLASS, "Ada", "Lovelace").Tables[0].Select("name = 'Quiz 1'").Length);
				if(expected[i] != null)
					Assert.Equal(expected[i], Cell(0, overall));
			}
			// Reopened, the whole-class calculation gives the same grade.
			Open(Velvito.SELECTED_CLASS, mode);
			if(cleared != null)
				Assert.Equal(cleared, Cell(0, overall));
		}

		// Alan's only score (in Algebra) is entered and cleared: his grade cell goes empty, as when
		// the class is opened.
		[Theory]
		[InlineData(GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS, "[overall grade]")]
		[InlineData(GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS, "[Algebra grade]")]
		public void ClearingTheLastScoreEmptiesTheGrade(GRADE_DISPLAY_TYPE mode, string grade)
		{
			DataGridView grid = Open(MathClass(), mode);
			Edit(grid, 1, "Quiz 1", "8/10");
			Assert.Equal("80% (8/10)", Cell(1, grade));
			Edit(grid, 1, "Quiz 1", "");
			Assert.Equal("", Cell(1, grade));
		}

		// Scrolled to its last column (as the arrow keys do), the grid of a class with more
		// assignments is closed, and bound again to a class with no students and no assignments;
		// it paints each time.
		[Fact]
		public void ScrolledGridIsClosedAndBoundToASmallerClass()
		{
			int math = MathClass();
			for(int i = 2; i <= 5; i++)
				TestApp.AddAssignment(math, "Quiz " + i, TestApp.SubjectId(math, 0), TestApp.WeightId(math, 0));
			int empty = DADB.AddNewClass("Empty");
			TestApp.ReloadClasses();
			Action<Action> scrolledThen = job =>
			{
				DataGridView grid = Open(math, GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS);
				grid.CurrentCell = grid[grid.Columns.Count - 1, 0];
				Assert.NotEqual(0, grid.HorizontalScrollingOffset);
				job();
				grid.DrawToBitmap(new Bitmap(grid.Width, grid.Height), new Rectangle(Point.Empty, grid.Size));
			};

			scrolledThen(Velvito.mainApp.CloseClass);
			scrolledThen(() => TestApp.Answering(DialogResult.No, () => Velvito.mainApp._ComboGlobalOpenClass.ComboBox.SelectedValue = empty));
			Assert.Equal(3, TestApp.GradebookTable().Columns.Count);
		}

		// A class opened at start (on the Today tab), then the Gradebook tab shown: the name and
		// bracketed columns can't be edited and the names are frozen; a typed score is saved.
		[Fact]
		public void GradebookOpenedFromAnotherTabKeepsItsColumns()
		{
			int math = MathClass();
			Velvito main = Velvito.mainApp;
			main.Show();
			DADB.SaveVelvitoOptions(math, 2, (int)GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS);
			main._ComboGlobalOpenClass.ComboBox.SelectedValue = math;
			TestApp.Get<TabControl>(main, "_tabMainControl").SelectedIndex = 1;
			Application.DoEvents();
			DataGridView grid = TestApp.Get<DataGridView>(VelvitoGradebook.gradebook, "_dataGridViewGradebook");

			foreach(string name in new[] { "first name", "last name", "[overall grade]" })
				Assert.True(grid.Columns[name].ReadOnly, name);
			Assert.True(grid.Columns["last name"].Frozen);
			grid.CurrentCell = grid.Rows[1].Cells["Quiz 1"];
			Assert.True(grid.BeginEdit(false));
			grid.EditingControl.Text = "8/10";
			grid.EndEdit();
			Assert.Equal("80% (8/10)", Cell(1, "[overall grade]"));
			main.Dispose();
		}

		// After a sort the grid row is no longer the table row: Alan's new grade must land in his row.
		[Fact]
		public void GradeLandsInTheEditedStudentsRowAfterASort()
		{
			DataGridView grid = Open(MathClass(), GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS);
			grid.Sort(grid.Columns["first name"], ListSortDirection.Descending);
			Assert.Equal("Alan", grid.Rows[0].Cells["first name"].Value);

			Edit(grid, 0, "Quiz 1", "8/10");

			Assert.Equal("Turing", Cell(1, "last name"));
			Assert.Equal("80% (8/10)", Cell(1, "[overall grade]"));
			Assert.Equal("75% (15/20)", Cell(0, "[overall grade]"));
		}

		// Reports divide every score they are given; a class file may hold "x1/2y" (which the
		// gradebook no longer takes), and the gradebook shows the non-graded finals of a term copy:
		// no calculation may receive either.
		[Fact]
		public void CalculationsGetOnlyNumberOverNumberScores()
		{
			int math = MathClass();
			DADB.AddStudentGrade(math, "Ada", "Lovelace", "Quiz 1", "x8/10y");
			int final = DADB.AddNewAssignment(math, "[Final: Math]", TestApp.SubjectId(math, 1));
			DADB.SaveNonGradedScore(math, "Ada", "Lovelace", "76.667%", final);
			int quizzes = TestApp.WeightId(math, 0);

			List<DataTable> sets = new List<DataTable> {
				DADB.GetAllAssignments(math).Tables["assignment_scores"],
				DADB.GetAllAssignmentsForStudent(math, "Ada", "Lovelace").Tables["assignment_scores"],
				DADB.GetOverallGradeByAssignmentForStudent("Ada", "Lovelace", math).Tables["student_scores"],
				DADB.GetScoresByStudentAndSubject(math, "Geometry", "Ada", "Lovelace").Tables["student_scores"] };
			foreach(DataTable set in sets)
				Assert.Equal(new object[] { "15/20" }, Array.ConvertAll(set.Select(), r => r["score"]));
			Assert.Empty(DADB.GetScoresByStudentAndGradeWeight(quizzes, "Ada", "Lovelace", math));
			Assert.Equal(3, DADB.GetStudentScoresByClass(math, "Ada", "Lovelace").Tables["student_scores"].Rows.Count);

			Gradebook book = new Gradebook(math, GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS);
			book.CreateGradebookDataSet();
			book.calculateGrades("Ada", "Lovelace", 0);
			Assert.Equal("76.667%", book.FULL_CLASS_GRADEBOOK.Tables["gradebook"].Rows[0]["[Final: Math]"]);
			Assert.Equal("75% (15/20)", book.FULL_CLASS_GRADEBOOK.Tables["gradebook"].Rows[0]["[overall grade]"]);
		}

		// Class, student and assignment names match whatever their case, as Jet compared them.
		[Fact]
		public void NamesMatchWhateverTheirCase()
		{
			int math = MathClass();
			Assert.True(DADB.ClassExists("MATH"));
			Velvito.SELECTED_CLASS = math;
			DADB.AddStudentGrade(math, "ADA", "lovelace", "Quiz 1", "8/10");
			Assert.True(DADB.DoesGradeExistForStudent("ada", "LOVELACE", "quiz 1"));
			DADB.UpdateStudentGrade(math, "ada", "Lovelace", "QUIZ 1", "9/10");
			Assert.Equal("9/10", DADB.GetStudentScoresByClass(math, "Ada", "Lovelace").Tables["student_scores"].Select("name = 'Quiz 1'")[0]["score"]);
			Assert.True(DADB.IsStudentDuplicate(math, "ALAN", "turing"));
			Assert.False(DADB.IsStudentDuplicate(math, "Alan", "Lovelace"));
		}

		// The reports cast these columns to int and bool: SQLite's own types would not cast.
		[Fact]
		public void ResultColumnsHaveTheTypesTheCallersCast()
		{
			int math = MathClass();
			DADB.SaveStudentAttendance("Ada", "Lovelace", math, DateTime.Today, true, false, false, false, "");
			DataRow assignment = DADB.GetAllAssignments(math).Tables["assignment_scores"].Rows[0];
			DataRow forStudent = DADB.GetAllAssignmentsForStudent(math, "Ada", "Lovelace").Tables["assignment_scores"].Rows[0];
			DataRow missing = DADB.GetMissingAssignments(math, "Ada", "Lovelace").Tables["missing_assignments"].Rows[0];
			DataRow day = DADB.GetAttendanceForClassDay(math, DateTime.Now).Tables["attendance"].Rows[0];

			Assert.IsType<int>(assignment["id"]);
			Assert.IsType<int>(assignment["subject_id"]);
			Assert.IsType<int>(forStudent["weightcategory"]);
			Assert.Equal("Quiz 1", missing["name"]);
			Assert.IsType<int>(missing["id"]);
			Assert.True((bool)day["absent_excused"]);
			Assert.False((bool)day["tardy_unexcused"]);
			Assert.Equal("", day["notes"]);
		}
	}
}
