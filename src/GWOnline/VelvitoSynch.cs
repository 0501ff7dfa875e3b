using System;
using System.Data;

namespace Elvezo.GWOnline
{
	/// <summary>
	/// The program's calls to the lesson web service (LessonService, whose address is the
	/// Elvezo_GWOnline_LessonService setting). A failed share or grades upload gives false, and a
	/// plan that cannot be fetched comes back without a name, which the callers report. The update
	/// check lets a failure through, since its caller has no result that means "unknown".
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
		/// The latest published version; details receives its release notes.
		/// </summary>
		public double GetLatestVersion(ref string details, float currentVersion)
		{
			return new LessonService().GetLatestVersion(currentVersion, out details);
		}
		#endregion
	}
}
