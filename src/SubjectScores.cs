namespace Elvezo
{
	/// <summary>
	/// The points earned and possible in one subject, summed over scores; a struct, since report arrays use its slots without new.
	/// </summary>
	public struct SubjectScores
	{
		private int _subjectId;
		private string _subjectName;
		private double _numerator;
		private double _denominator;

		#region Properties

		public int subjectId
		{
			get { return _subjectId; }
			set { _subjectId = value; }
		}

		public string subjectName
		{
			get { return _subjectName; }
			set { _subjectName = value; }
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
