namespace Elvezo
{
	/// <summary>
	/// Plain data holder for one subject, pairing an id with a name.
	/// </summary>
	public class SubjectDO
	{
		private int _id;
		private string _name;

		#region Properties

		public int SUBJECT_ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string SUBJECT_NAME
		{
			get { return _name; }
			set { _name = value; }
		}

		#endregion
	}
}
