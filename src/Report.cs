namespace Elvezo
{
	/// <summary>
	/// A report template: its id, name and text.
	/// </summary>
	public class Report
	{
		private int _id;
		private string _name;
		private string _text;

		#region Properties

		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		#endregion
	}
}
