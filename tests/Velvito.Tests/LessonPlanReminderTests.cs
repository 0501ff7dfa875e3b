using System;
using System.Windows.Forms;
using Xunit;

namespace Elvezo.Tests
{
	public class LessonPlanReminderTests
	{
		/// <summary>
		/// A lesson-plan reminder opened from the Today tab shows the plan's subject and grade level
		/// by name.
		/// </summary>
		[Fact]
		public void ReminderShowsSubjectAndGradeLevelNames()
		{
			TestDb.Fresh();
			DADB.AddSubject(DADB.AddNewClass("Math"), "Geometry");
			DADB.AddGradeLevel("Fourth grade");
			DADB.AddNewLessonPlan("Angles", 1, 1, 40, " ", " ", " ", " ");
			DADB.AddNewLessonPlanReminder(1, 0, DateTime.Today);
			ViewLessonPlanReminder view = new ViewLessonPlanReminder(1);
			Assert.Contains("Lesson Subject: Geometry\nGrade/Skill Level: Fourth grade\n", TestApp.Get<RichTextBox>(view, "_textLessonPlan").Text);
		}
	}
}
