using System;

namespace Elvezo
{
	/// <summary>
	/// Plain data holder for a reminder: its name, details, the day it shows and its class (0 = every class).
	/// </summary>
	public class ReminderDO
	{
		private int _id;
		private int _classId;
		private string _name;
		private string _details;
		private DateTime _reminderDate;

		#region Properties

		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public int CLASS_ID
		{
			get { return _classId; }
			set { _classId = value; }
		}

		public string REMINDER_NAME
		{
			get { return _name; }
			set { _name = value; }
		}

		public string REMINDER_DETAILS
		{
			get { return _details; }
			set { _details = value; }
		}

		public DateTime REMINDER_DATE
		{
			get { return _reminderDate; }
			set { _reminderDate = value; }
		}

		#endregion
	}
}
