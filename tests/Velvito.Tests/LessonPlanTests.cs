using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class LessonPlanTests
	{
		/// <summary>
		/// On the Lesson Plans tab: a plan made with the wizard is found by subject and keyword and
		/// viewed, changed with the wizard, and deleted with its reminder.
		/// </summary>
		[Fact]
		public void LessonPlanIsCreatedFoundEditedAndDeleted()
		{
			int math = TestApp.StartWith("Math")[0];
			DADB.AddSubject(math, "Geometry");
			int geometry = TestApp.SubjectId(math, 0);
			VelvitoToday today = new VelvitoToday();
			VelvitoLessonPlans tab = new VelvitoLessonPlans();

			LessonPlanEditWizard wizard = new LessonPlanEditWizard();
			TestApp.Enter(wizard, "_textNewPlanName", "Angles");
			// A grade level typed that names none in the list (which leaves none selected) is
			// refused, and the wizard stays.
			ComboBox level = TestApp.Get<ComboBox>(wizard, "_comboNewPlanSkillLevel");
			level.SelectedIndex = -1;
			level.Text = "Grade 9";
			Assert.Equal(new[] { "No Grade Level Selected" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(wizard, "NextWizardPage")));
			Assert.Equal(0, TestApp.Get<TabControl>(wizard, "_tabWizard").SelectedIndex);
			level.SelectedIndex = 0;
			TestApp.Get<ComboBox>(wizard, "_comboNewPlanSubject").SelectedValue = geometry;
			TestApp.Enter(wizard, "_textNewPlanMinutesToComplete", "40");
			TestApp.Enter(wizard, "_richTextBoxNewPlanDetails", "Measure with a protractor");
			Assert.Equal(new[] { "Lesson Plan Added" }, Finish(wizard));

			TestApp.Get<ComboBox>(tab, "_comboFindPlanSubject").SelectedValue = geometry;
			TestApp.Enter(tab, "_textFindPlanNameOrKeyword", "PROTRACTOR");
			TestApp.Click(tab, "FindSelectedPlans");
			ListBox found = TestApp.Get<ListBox>(tab, "_listFoundLessons");
			Assert.Equal("Angles", ((LessonPlanDO)Assert.Single(found.Items)).LESSON_PLAN_NAME);
			TestApp.Click(tab, "DisplaySelectedLessonPlan");
			Assert.Contains("Lesson Subject:  Geometry", TestApp.Get<RichTextBox>(tab, "_richTextLessonPlan").Text);

			LessonPlanEditWizard edit = new LessonPlanEditWizard(TestApp.Get<LessonPlanDO>(tab, "selectedPlan"));
			TestApp.Enter(edit, "_textNewPlanName", "Angles and triangles");
			Assert.Equal(new[] { "Lesson Plan Updated" }, Finish(edit));
			LessonPlanDO plan = (LessonPlanDO)Assert.Single(found.Items);
			Assert.Equal(new object[] { "Angles and triangles", geometry, 40, "Measure with a protractor" }, new object[] { plan.LESSON_PLAN_NAME, plan.SUBJECT_ID, plan.MINUTES_REQUIRED, plan.DETAILS });

			DADB.AddNewLessonPlanReminder(plan.LESSON_PLAN_ID, 0, DateTime.Today);
			TestApp.Answering(DialogResult.Yes, () => TestApp.Click(tab, "DeleteLessonPlan"));
			Assert.Empty(found.Items);
			Assert.Empty(DADB.GetAllLessonPlans());
			Assert.Empty(TestApp.Get<ListBox>(today, "_listLessonPlans").Items);
		}

		/// <summary>
		/// Next, Next and Finish, which says the plan was saved; returns that message's caption.
		/// </summary>
		private static string[] Finish(LessonPlanEditWizard wizard)
		{
			return TestApp.Answering(DialogResult.OK, delegate
			{
				for(int page = 0; page < 3; page++)
					TestApp.Click(wizard, "NextWizardPage");
			}).ToArray();
		}

		/// <summary>
		/// The search: subject and grade level 0 ("All") match every plan; the keyword is found in
		/// the name or any text, in any case; plans come by name.
		/// </summary>
		[Fact]
		public void SearchFiltersBySubjectGradeLevelAndKeyword()
		{
			TestDb.Fresh();
			DADB.AddNewLessonPlan("Volcanoes", 3, 2, 50, "Baking soda", " ", " ", " ");
			DADB.AddNewLessonPlan("Angles", 1, 1, 40, " ", "Use a protractor", " ", " ");
			DADB.AddNewLessonPlan("poems", 2, 1, 30, " ", " ", "Read aloud", " ");
			Assert.Equal(new[] { "Angles", "poems", "Volcanoes" }, Names(DADB.GetSelectedLessonPlans(0, "", 0)));
			Assert.Equal(new[] { "poems" }, Names(DADB.GetSelectedLessonPlans(2, "", 0)));
			Assert.Equal(new[] { "Angles", "poems" }, Names(DADB.GetSelectedLessonPlans(0, "", 1)));
			Assert.Equal(new[] { "Volcanoes" }, Names(DADB.GetSelectedLessonPlans(0, "SODA", 0)));
			Assert.Equal(new[] { "poems" }, Names(DADB.GetSelectedLessonPlans(0, "aloud", 1)));
			Assert.Empty(DADB.GetSelectedLessonPlans(1, "poem", 0));
		}

		private static string[] Names(ArrayList plans)
		{
			return plans.Cast<LessonPlanDO>().Select(p => p.LESSON_PLAN_NAME).ToArray();
		}
	}
}
