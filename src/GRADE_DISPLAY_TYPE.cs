namespace Elvezo
{
	/// <summary>
	/// How a class shows its overall grade; stored per class by its number.
	/// </summary>
	public enum GRADE_DISPLAY_TYPE
	{
		NODISPLAY,
		OVERALL_BY_ASSIGNMENTS,
		OVERALL_BY_SUBJECTS,
		OVERALL_BY_WEIGHT
	}
}
