namespace Elvezo
{
	/// <summary>
	/// The options stored for a class: the rounding digits and the grade mode (a GRADE_DISPLAY_TYPE).
	/// </summary>
	public class OptionsValues
	{
		private int _roundingDigits;
		private int _gradeMode;

		#region Properties

		public int RoundingDigits
		{
			get { return _roundingDigits; }
			set { _roundingDigits = value; }
		}

		public int GradeMode
		{
			get { return _gradeMode; }
			set { _gradeMode = value; }
		}

		#endregion
	}
}
