/*
 * Drives the options dialog's grading, subjects, weights, colour and backup pages, and the wizard
 * link that opens it, by calling its private handlers through TestApp's reflection helpers. Most
 * tests start from a fresh data file through OpenOptions, so each one runs on its own data. The
 * handlers report through static fields on Velvito, such as SELECTED_CLASS, ROUNDING_DIGITS and
 * GRADING_TYPE, and through other tabs' controls. So each test first sets the controls, then
 * clicks the handler, then checks both the file and those fields or controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class OptionsTests
	{
		#region helpers
		/// <summary>
		/// The main window with a class of one student open, and the options dialog on that page,
		/// filled as when it is shown.
		/// </summary>
		private static VelvitoOptions OpenOptions(int page)
		{
			TestApp.MainWindow();
			TestApp.AddStudent(DADB.AddNewClass("Biology"), "Ann", "Lee");
			TestApp.ReloadClasses();
			Velvito.mainApp.OpenClass(1);
			VelvitoOptions options = new VelvitoOptions(page);
			// A form that is never shown does not raise Load by itself, so the handler is run
			// directly; without it the dialog's controls would stay unfilled.
			TestApp.Click(options, "VelvitoOptions_Load");
			return options;
		}

		private static string BackupPath(DateTime made)
		{
			// The file name is the creation time's Ticks plus the backup extension. Names made one
			// day apart therefore sort in date order, and the rotation test depends on that.
			return Path.Combine(Application.StartupPath, made.Ticks + VelvitoOptions.BACKUP_EXTENSION);
		}

		private static void DeleteBackups()
		{
			// Every backup already beside the exe is removed, so the counts and list positions
			// checked afterwards start from zero.
			foreach(string file in TestDb.Backups())
				File.Delete(file);
		}
		#endregion

		[Fact]
		public void GradingPageSavesTheOpenClassRoundingAndModeAndReloadsTheGradebook()
		{
			VelvitoOptions options = OpenOptions(1);
			// The subject is added after the dialog loaded. The "[Cells grade]" column checked
			// below can only come from the gradebook being rebuilt on save.
			DADB.AddSubject(Velvito.SELECTED_CLASS, "Cells");
			TestApp.Get<NumericUpDown>(options, "_numericRounding").Value = 3;
			// The enum value is used as the combo index, so the combo's items are expected in the
			// enum's order.
			TestApp.Get<ComboBox>(options, "_comboGradeMode").SelectedIndex = (int)GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS;
			TestApp.Click(options, "SaveGradingClicked");

			OptionsValues saved = DADB.GetVelvitoOptions(Velvito.SELECTED_CLASS);
			Assert.Equal(3, saved.RoundingDigits);
			Assert.Equal((int)GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS, saved.GradeMode);
			Assert.Equal(3, Velvito.ROUNDING_DIGITS);
			Assert.Equal(GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS, Velvito.GRADING_TYPE);
			Assert.True(TestApp.GradebookTable().Columns.Contains("[Cells grade]"));
		}

		[Fact]
		public void SubjectsPageAddsAndRenamesSubjectsAndGradeLevelsAndReloadsTheLessonPlanLists()
		{
			VelvitoOptions options = OpenOptions(2);
			TestApp.Enter(options, "_textSubject", "Cells");
			TestApp.Click(options, "AddSubjectClicked");
			TestApp.Enter(options, "_textSubject", "Genetics");
			// A rename changes the subject typed before it. "Cells" becomes "Genetics" and
			// "Ecology" is then added, which gives the two-subject list asserted below.
			TestApp.Click(options, "RenameSubjectClicked");
			TestApp.Enter(options, "_textSubject", "Ecology");
			TestApp.Click(options, "AddSubjectClicked");
			TestApp.Enter(options, "_textGradeLevel", "Grade 9");
			TestApp.Click(options, "AddGradeLevelClicked");
			TestApp.Enter(options, "_textGradeLevel", "Grade 10");
			TestApp.Click(options, "RenameGradeLevelClicked");

			Assert.Equal(new[] { "Genetics", "Ecology" }, DADB.GetSubjectsInClass(Velvito.SELECTED_CLASS));
			Assert.Equal(3, Velvito.ALL_SUBJECTS.Count);
			ComboBox subjects = TestApp.Get<ComboBox>(VelvitoLessonPlans.lessonplans, "_comboFindPlanSubject");
			Assert.Equal("Ecology", subjects.GetItemText(subjects.Items[2]));
			ComboBox levels = TestApp.Get<ComboBox>(VelvitoLessonPlans.lessonplans, "_comboFindPlanSkillLevel");
			Assert.Equal(2, levels.Items.Count);
			Assert.Equal("Grade 10", levels.GetItemText(levels.Items[1]));
		}

		[Fact]
		public void WeightsPageAddsChangesAndRemovesTheOpenClassCategories()
		{
			VelvitoOptions options = OpenOptions(3);
			NumericUpDown percent = TestApp.Get<NumericUpDown>(options, "_numericWeightPercent");
			ListBox weights = TestApp.Get<ListBox>(options, "_listWeights");
			TestApp.Enter(options, "_textWeightName", "Tests");
			percent.Value = 60;
			TestApp.Click(options, "AddWeightClicked");
			TestApp.Enter(options, "_textWeightName", "Homework");
			percent.Value = 30;
			TestApp.Click(options, "AddWeightClicked");
			// After the two adds the list holds Tests at 0 and Homework at 1. Homework is changed
			// to 40, then Tests is removed, leaving "Homework (40%)".
			weights.SelectedIndex = 1;
			percent.Value = 40;
			TestApp.Click(options, "ChangeWeightClicked");
			weights.SelectedIndex = 0;
			TestApp.Click(options, "RemoveWeightClicked");

			GradeWeight left = (GradeWeight)Assert.Single(DADB.GetWeightsForClass(Velvito.SELECTED_CLASS, false));
			Assert.Equal("Homework", left.GradeName);
			Assert.Equal(40, left.GradePercent);
			Assert.Equal("Homework (40%)", weights.GetItemText(Assert.Single(weights.Items)));
		}

		[Fact]
		public void ColourChangesAreSavedAndAppliedToTheTabs()
		{
			TestApp.MainWindow();
			VelvitoOptions options = new VelvitoOptions();
			// The current colours are kept so the finally block can write them back, because
			// SaveColour changes the saved user settings used by later runs.
			Color today = Properties.Settings.Default.bg_today;
			Color grid = Properties.Settings.Default.bg_grid;
			try
			{
				TestApp.Call(options, "SaveColour", "bg_today", Color.Red);
				TestApp.Call(options, "SaveColour", "bg_grid", Color.Blue);

				Assert.Equal(Color.Red, VelvitoToday.today.BackColor);
				Assert.Equal(Color.Blue, TestApp.Get<DataGridView>(VelvitoAttendance.attendance, "_dataGridViewAttendance").DefaultCellStyle.BackColor);
				// Read back from the saved file: the settings not changed must not come back empty.
				Properties.Settings.Default.Reload();
				Assert.Equal(Color.Red, Properties.Settings.Default.bg_today);
				Assert.NotEqual(Color.Empty, Properties.Settings.Default.bg_lists);
			}
			finally
			{
				TestApp.Call(options, "SaveColour", "bg_today", today);
				TestApp.Call(options, "SaveColour", "bg_grid", grid);
			}
		}

		[Fact]
		public void BackUpNowThenRestoreBringsBackTheData()
		{
			VelvitoOptions options = OpenOptions(5);
			DeleteBackups();
			TestApp.Click(options, "BackupNowClicked");
			Assert.Single(TestApp.Get<ListBox>(options, "_listBackups").Items);
			DADB.AddNewClass("Chemistry");
			TestApp.ReloadClasses();

			// The confirm box is answered Yes. The restore must then replace the file with the
			// backup, so the class added after it is gone and the class list is reloaded.
			List<string> asked = TestApp.Answering(DialogResult.Yes, () => TestApp.Click(options, "RestoreClicked"));

			Assert.Equal(new[] { "Confirm Restore" }, asked);
			Assert.False(DADB.ClassExists("Chemistry"));
			Assert.Equal(2, Velvito.ALL_CLASSES.Count);
		}

		[Fact]
		public void BackupsAreListedByDateAndTheOldestIsRotatedOutByTheTicksInItsName()
		{
			VelvitoOptions options = OpenOptions(5);
			DeleteBackups();
			DateTime first = new DateTime(2020, 1, 1);
			// MAX_BACKUPS empty files are written one day apart. For example, with five allowed,
			// days 0 to 4 exist and the new backup makes six. Day 0, the smallest ticks, must then
			// be deleted, and the list's last item, the oldest shown, is day 1.
			for(int i = 0; i < Velvito.MAX_BACKUPS; i++)
				File.WriteAllText(BackupPath(first.AddDays(i)), "");

			TestApp.Click(options, "BackupNowClicked");

			Assert.False(File.Exists(BackupPath(first)));
			ListBox backups = TestApp.Get<ListBox>(options, "_listBackups");
			Assert.Equal(Velvito.MAX_BACKUPS, backups.Items.Count);
			Assert.Equal(first.AddDays(1).ToString(), backups.GetItemText(backups.Items[Velvito.MAX_BACKUPS - 1]));
		}

		[Fact]
		public void WizardLinkOpensTheSubjectsPageAndRebindsItsCombos()
		{
			TestApp.MainWindow();
			LessonPlanEditWizard wizard = new LessonPlanEditWizard();
			int page = -1;
			// Working waits for the options dialog the link opens, records its selected tab and
			// adds a level there. The wizard's level combo must then be rebound with it.
			TestApp.Working<VelvitoOptions>(() => TestApp.Call(wizard, "linkModifyGradeLevels_LinkClicked", wizard, null), options =>
			{
				page = TestApp.Get<TabControl>(options, "_tabOptions").SelectedIndex;
				TestApp.Enter(options, "_textGradeLevel", "Grade 9");
				TestApp.Click(options, "AddGradeLevelClicked");
				options.Close();
			});

			Assert.Equal(2, page);
			ComboBox levels = TestApp.Get<ComboBox>(wizard, "_comboNewPlanSkillLevel");
			Assert.Equal("Grade 9", levels.GetItemText(levels.Items[1]));
		}

		[Fact]
		public void ClassPagesRefuseARepeatedSubjectAndWithNoClassOpenSaySoAndSaveNothing()
		{
			VelvitoOptions options = OpenOptions(2);
			int classId = Velvito.SELECTED_CLASS;
			TestApp.Enter(options, "_textSubject", "Cells");
			TestApp.Click(options, "AddSubjectClicked");
			// The lower-case repeat is refused, so the duplicate check ignores case.
			TestApp.Enter(options, "_textSubject", "cells");
			Assert.Equal(new[] { "Subject Exists" },
				TestApp.Answering(DialogResult.OK, () => TestApp.Click(options, "AddSubjectClicked")));

			// The class id was kept before closing. Each of the three handlers must answer "No
			// Open Class", and the class's data must stay as it was.
			Velvito.mainApp.CloseClass();
			TestApp.Enter(options, "_textSubject", "Ecology");
			TestApp.Enter(options, "_textWeightName", "Tests");
			List<string> shown = TestApp.Answering(DialogResult.OK, delegate
			{
				TestApp.Click(options, "SaveGradingClicked");
				TestApp.Click(options, "AddSubjectClicked");
				TestApp.Click(options, "AddWeightClicked");
			});

			Assert.Equal(new[] { "No Open Class", "No Open Class", "No Open Class" }, shown);
			Assert.Equal(new[] { "Cells" }, DADB.GetSubjectsInClass(classId));
			Assert.Empty(DADB.GetWeightsForClass(classId, false));
		}
	}
}
