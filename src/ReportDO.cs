namespace Elvezo
{
	/// <summary>
	/// Data object describing a report.
	/// </summary>
	public class ReportDO
	{
		/// <summary>
		/// Plain holder for a report's ID, name and type; no checks are made on any value.
		/// </summary>
		private int _id;
		private string _name;
		private int _type;

		public int ID
		{
			get{return _id;}
			set{_id = value;}
		}//ID

		public string NAME
		{
			get{return _name;}
			set{_name = value;}
		}//NAME

		public int TYPE
		{
			get{return _type;}
			set{_type = value;}
		}//TYPE

		public ReportDO()
		{
		}//ctor

		//end of ReportDO class
	}//class
}//namespace
