using System;
using System.Data;
using System.Windows.Forms;

namespace Elvezo.GWOnline
{
	/// <summary>
	/// The program's calls to the lesson web service (LessonService, whose address is the
	/// Elvezo_GWOnline_LessonService setting). A failed share or grades upload gives false, and a
	/// plan that cannot be fetched comes back without a name, which the callers report.
	/// </summary>
	public class VelvitoSynch
	{
		#region lesson plans
		public bool SendLessonPlanToVelvito(string username, string password, string name, string subject, string gradeLevel, string minutes,
			string materials, string details, string goal, string suggestedTasks, string author, string notes)
		{
			try
			{
				// The service answers the new plan's id, or 0 when it refuses the plan.
				return new LessonService().SendLessonPlan(username, password, name, subject, gradeLevel, minutes,
					materials, details, goal, suggestedTasks, author, notes) > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public LessonPlan GetLessonPlanFromVelvito(int planId)
		{
			try
			{
				return new LessonService().GetLessonPlan(planId);
			}
			catch (Exception)
			{
				return new LessonPlan();
			}
		}
		#endregion

		#region grades
		public bool SynchGradesToVelvitoCom(string username, string password, string className, DataSet grades)
		{
			try
			{
				return new LessonService().SynchGrades(username, password, className, grades);
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region updates
		/// <summary>
		/// The latest published version; details receives its release notes. When the service
		/// cannot be reached this says so and gives NaN, which matches none of the caller's three
		/// comparisons (same, newer, older), so no other message follows.
		/// </summary>
		public double GetLatestVersion(ref string details, float currentVersion)
		{
			try
			{
				return new LessonService().GetLatestVersion(currentVersion, out details);
			}
			catch (Exception e)
			{
				MessageBox.Show("The update service could not be reached.  Please try again later.\n\n" + e.Message,
					"Update Check Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return double.NaN;
			}
		}
		#endregion
	}
}
