/*
 * Holds one grade weight category for a class: its id, class id, name, percentage and a display
 * string.
 */
namespace Elvezo
{
	public class GradeWeight
	{
		private int _id;
		private int _classId;
		private string _gradeName;
		private int _gradePercent;
		private string _nameAndWeight;

		public GradeWeight()
		{
		}

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public int ClassId
		{
			get { return _classId; }
			set { _classId = value; }
		}

		public string GradeName
		{
			get { return _gradeName; }
			set { _gradeName = value; }
		}

		public int GradePercent
		{
			get { return _gradePercent; }
			set { _gradePercent = value; }
		}

		/// <summary>
		/// Stored on its own; changing GradeName or GradePercent does not update it.
		/// </summary>
		public string NameAndWeight
		{
			get { return _nameAndWeight; }
			set { _nameAndWeight = value; }
		}
	}
}
