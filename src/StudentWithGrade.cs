namespace Elvezo
{
	/// <summary>
	/// A student's name and overall grade, as a class report lists it.
	/// </summary>
	public class StudentWithGrade
	{
		private string _firstName;
		private string _lastName;
		private double _overallGrade;

		#region Properties

		public string firstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}

		public string lastName
		{
			get { return _lastName; }
			set { _lastName = value; }
		}

		public double overallGrade
		{
			get { return _overallGrade; }
			set { _overallGrade = value; }
		}

		#endregion
	}
}
