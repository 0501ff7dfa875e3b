namespace Elvezo
{
	/// <summary>
	/// Plain data holder for one class, pairing an id with a name.
	/// </summary>
	public class ClassDO
	{
		private int _id;
		private string _name;

		#region Properties

		public int CLASS_ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string CLASS_NAME
		{
			get { return _name; }
			set { _name = value; }
		}

		#endregion
	}
}
