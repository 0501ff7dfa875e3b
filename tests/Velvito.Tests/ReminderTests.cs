using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class ReminderTests
	{
		/// <summary>
		/// A reminder added in the add dialog for the open class shows on Today in that class only;
		/// changed in the view dialog to every class it shows in another class too; dismissed it is gone.
		/// </summary>
		[Fact]
		public void ReminderIsAddedChangedAndDismissed()
		{
			int[] classes = TestApp.StartWith("Art", "Math");
			int art = classes[0], math = classes[1];
			VelvitoToday today = new VelvitoToday();
			ListBox shown = TestApp.Get<ListBox>(today, "_listReminders");

			// the date picker starts at the time the dialog opened
			AddNewReminderDialog add = new AddNewReminderDialog();
			TestApp.Enter(add, "_textReminderName", "Field trip");
			TestApp.Get<RadioButton>(add, "_radioSpecificClass").Checked = true;
			TestApp.Enter(add, "_TextReminderMessage", "Bring the forms");
			TestApp.Click(add, "AddNewReminder");
			ReminderDO reminder = (ReminderDO)Assert.Single(shown.Items);
			Assert.Equal("Field trip", reminder.REMINDER_NAME);
			TestApp.OpenClass(art);
			today.DisplayReminders();
			Assert.Empty(shown.Items);

			ViewReminderDialog view = new ViewReminderDialog(reminder.ID);
			Assert.Equal("Bring the forms", TestApp.Get<TextBox>(view, "_TextReminderMessage").Text);
			Assert.Equal(math, TestApp.Get<ComboBox>(view, "_comboSpecificClass").SelectedValue);
			TestApp.Get<RadioButton>(view, "_radioNotSpecificClass").Checked = true;
			TestApp.Click(view, "SaveReminderChanges");
			Assert.Equal("Field trip", ((ReminderDO)Assert.Single(shown.Items)).REMINDER_NAME);

			TestApp.Click(new ViewReminderDialog(reminder.ID), "DismissReminder");
			Assert.Empty(shown.Items);
		}

		/// <summary>
		/// Reminder days compare the date only: one set for late today shows now, an overdue one
		/// still shows (first), one for tomorrow does not yet.
		/// </summary>
		[Fact]
		public void ReminderShowsFromItsDayOn()
		{
			TestDb.Fresh();
			DADB.AddNewReminder("Tonight", DateTime.Today.AddHours(23.9), 0, "a");
			DADB.AddNewReminder("Tomorrow", DateTime.Today.AddDays(1), 0, "b");
			DADB.AddNewReminder("Overdue", DateTime.Today.AddDays(-3), 0, "c");
			ArrayList shown = DADB.GetReminders();
			Assert.Equal(new[] { "Overdue", "Tonight" }, new[] { ((ReminderDO)shown[0]).REMINDER_NAME, ((ReminderDO)shown[1]).REMINDER_NAME });
			Assert.Equal(2, shown.Count);
		}

		/// <summary>
		/// A lesson plan scheduled for the open class shows among Today's lesson plans (not its
		/// reminders) in that class only; its reminder shows the plan; removed, the plan stays.
		/// </summary>
		[Fact]
		public void LessonPlanReminderIsScheduledViewedAndRemoved()
		{
			int[] classes = TestApp.StartWith("Art", "Math");
			int art = classes[0], math = classes[1];
			DADB.AddNewLessonPlan("Fractions", 0, 0, 45, "Pie charts", "Halves and quarters", "Add fractions", " ");
			VelvitoToday today = new VelvitoToday();
			ListBox plans = TestApp.Get<ListBox>(today, "_listLessonPlans");

			LessonPlanScheduler scheduler = new LessonPlanScheduler(((LessonPlanDO)DADB.GetAllLessonPlans()[0]).LESSON_PLAN_ID);
			TestApp.Get<CheckBox>(scheduler, "_checkOnlyShowForSpecificClass").Checked = true;
			Assert.Equal(new[] { "Reminder Scheduled" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(scheduler, "SavePlanReminder")));
			ReminderLPDO reminder = (ReminderLPDO)Assert.Single(plans.Items);
			Assert.Equal("Fractions", reminder.LP_NAME);
			Assert.Empty(TestApp.Get<ListBox>(today, "_listReminders").Items);
			TestApp.OpenClass(art);
			today.DisplayReminders();
			Assert.Empty(plans.Items);
			TestApp.OpenClass(math);
			today.DisplayReminders();

			ViewLessonPlanReminder view = new ViewLessonPlanReminder(reminder.ID);
			Assert.Contains("Halves and quarters", TestApp.Get<RichTextBox>(view, "_textLessonPlan").Text);
			TestApp.Click(view, "RemoveLPReminder");
			Assert.Empty(plans.Items);
			Assert.Single(DADB.GetAllLessonPlans());
		}
	}
}
