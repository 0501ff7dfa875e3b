/*
 * Holds a grade level's numeric id and name as two plain read-write properties with no checks.
 */
namespace Elvezo
{
	public class GradeLevelDO
	{

		private int _id;
		private string _name;
		
		#region Properties
		
		public int GRADE_LEVEL_ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string GRADE_LEVEL_NAME
		{
			get { return _name; }
			set { _name = value; }
		}

		#endregion

		public GradeLevelDO()
		{

		}

	}

}
