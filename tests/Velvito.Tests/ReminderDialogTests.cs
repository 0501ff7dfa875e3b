using System;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class ReminderDialogTests
	{
		/// <summary>
		/// A reminder's changes are not saved with a day before today (yesterday is most often in
		/// this month and year), but are with today, though its midnight is already past.
		/// </summary>
		[Fact]
		public void ChangedReminderCannotMoveToAPastDay()
		{
			TestDb.Fresh();
			new VelvitoToday();
			DADB.AddNewReminder("Quiz", DateTime.Today.AddDays(3), 0, "Chapter 3");
			ViewReminderDialog dialog = new ViewReminderDialog(1);
			DateTimePicker date = TestApp.Get<DateTimePicker>(dialog, "_dateShowReminderOn");

			date.Value = DateTime.Today.AddDays(-1);
			Assert.Equal(new[] { "Invalid Reminder Date" }, TestApp.Answering(DialogResult.OK, () => TestApp.Click(dialog, "SaveReminderChanges")));
			Assert.Equal(DateTime.Today.AddDays(3), DADB.GetReminder(1).REMINDER_DATE);

			date.Value = DateTime.Today;
			Assert.Empty(TestApp.Answering(DialogResult.OK, () => TestApp.Click(dialog, "SaveReminderChanges")));
			Assert.Equal(DateTime.Today, DADB.GetReminder(1).REMINDER_DATE);
		}
	}
}
