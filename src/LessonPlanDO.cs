/*
 * Carries one lesson plan's values between parts of the program as nine get/set properties, each
 * reading and writing its own private field with no checks, so null texts, zero ids or negative
 * minutes are stored and returned as given.
 */
namespace Elvezo
{
	/// <summary>
	/// Plain data holder for one lesson plan and its texts.
	/// </summary>
	public class LessonPlanDO
	{
		private int _id;
		private string _name;
		/// <summary>
		/// Subject and grade level are kept as ids, not names; a new object holds 0 in each of its
		/// int fields until they are set.
		/// </summary>
		private int _subjectId;
		private int _gradeLevelId;
		private int _minutes;
		private string _materials;
		private string _details;
		private string _goal;
		private string _suggestions;

		#region Properties

		public int LESSON_PLAN_ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string LESSON_PLAN_NAME
		{
			get { return _name; }
			set { _name = value; }
		}

		public int SUBJECT_ID
		{
			get { return _subjectId; }
			set { _subjectId = value; }
		}

		public int GRADE_LEVEL_ID
		{
			get { return _gradeLevelId; }
			set { _gradeLevelId = value; }
		}

		public int MINUTES_REQUIRED
		{
			get { return _minutes; }
			set { _minutes = value; }
		}

		public string MATERIALS_REQUIRED
		{
			get { return _materials; }
			set { _materials = value; }
		}

		public string DETAILS
		{
			get { return _details; }
			set { _details = value; }
		}

		public string GOAL
		{
			get { return _goal; }
			set { _goal = value; }
		}

		public string SUGGESTIONS
		{
			get { return _suggestions; }
			set { _suggestions = value; }
		}

		#endregion
	}
}
