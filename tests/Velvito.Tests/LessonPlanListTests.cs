using Xunit;
using System.Windows.Forms;

namespace Elvezo.Tests
{
	public class LessonPlanListTests
	{
		/// <summary>
		/// The Lesson Plans tab lists the saved plans as soon as it is made, before any search.
		/// </summary>
		[Fact]
		public void TabListsSavedPlansFromTheStart()
		{
			TestDb.Fresh();
			DADB.AddNewLessonPlan("Fractions", 0, 0, 45, " ", " ", " ", " ");
			VelvitoLessonPlans tab = new VelvitoLessonPlans();
			Assert.Equal("Fractions", ((LessonPlanDO)Assert.Single(TestApp.Get<ListBox>(tab, "_listFoundLessons").Items)).LESSON_PLAN_NAME);
		}
	}
}
