namespace Elvezo
{
	/// <summary>
	/// The points earned and possible on one assignment, summed over a class's scores.
	/// </summary>
	public class AssignmentScores
	{
		private int _assignmentId;
		private string _assignmentName;
		private double _numerator;
		private double _denominator;

		#region Properties

		public int assignmentId
		{
			get { return _assignmentId; }
			set { _assignmentId = value; }
		}

		public string assignmentName
		{
			get { return _assignmentName; }
			set { _assignmentName = value; }
		}

		public double numerator
		{
			get { return _numerator; }
			set { _numerator = value; }
		}

		public double denominator
		{
			get { return _denominator; }
			set { _denominator = value; }
		}

		#endregion
	}
}
