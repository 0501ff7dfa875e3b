/*
 * Builds an attendance grid for one class on one date by merging the class roster with that day's
 * stored records, and sends single-student changes back to DADB. The two-argument constructor sets
 * class and date, then builds FullAttendance. The parameterless constructor leaves FullAttendance
 * null until it is assigned. GetAttendance separately loads the raw day records into
 * DayAttendance.
 */
using System.Data;

namespace Elvezo
{
	public class Attendance
	{
		private DataSet _fullAttendance;
		private DataSet _attendanceForDay;
		private System.DateTime _eventDate;
		private int _classId;

		public Attendance()
		{
			EventDate = System.DateTime.Now;
			ClassId = 0; 
		}

		public Attendance( int classId, System.DateTime eventDate )
		{
			EventDate = eventDate;
			ClassId = classId;
			CreateAttendanceDataSet();
		}

		public void GetAttendance()
		{
			// Reads the current ClassId and EventDate, so set both before calling.
			DayAttendance = DADB.GetAttendanceForClassDay( _classId, EventDate );
		}

		private void CreateAttendanceDataSet()
		{
			DataSet studentNames = DADB.GetStudentsInClass( ClassId );
			DataSet attendance = DADB.GetAttendanceForClassDay( ClassId, EventDate );

			DataSet fullAttendance = new DataSet();
			fullAttendance.Tables.Add( "attendance" );
			fullAttendance.Tables["attendance"].Columns.Add( "first name", typeof( string ) );
			fullAttendance.Tables["attendance"].Columns.Add( "last name", typeof( string ) );
			fullAttendance.Tables["attendance"].Columns.Add( "absent - excused", typeof( bool ) );
			fullAttendance.Tables["attendance"].Columns.Add( "absent - unexcused", typeof( bool ) );
			fullAttendance.Tables["attendance"].Columns.Add( "tardy - excused", typeof( bool ) );
			fullAttendance.Tables["attendance"].Columns.Add( "tardy - unexcused", typeof( bool ) );
			fullAttendance.Tables["attendance"].Columns.Add( "notes", typeof( string ) );

			
			foreach( DataRow dr in studentNames.Tables["student_names"].Rows )
			{
				// Roster values are copied by position, so the student_names table must supply its
				// values in the grid's column order, starting with first and last name.
				fullAttendance.Tables["attendance"].Rows.Add( dr.ItemArray );
			}

			foreach( DataRow dr in attendance.Tables["attendance"].Rows ) 
			{
				string fName = (string)dr["student_fname"];
				string lName = (string)dr["student_lname"];
				bool abExc = (bool)dr["absent_excused"];
				bool abUnExc = (bool)dr["absent_unexcused"];
				bool tarExc = (bool)dr["tardy_excused"];
				bool tarUnExc = (bool)dr["tardy_unexcused"];
				string attNotes = (string)dr["notes"];
				
				// Records match roster rows by exact, case-sensitive first and last name. Setting
				// i to Count ends the scan at the first match, so a later student with the same
				// names is never updated. A record whose names match no roster row is dropped.
				int i = 0;
				for( ; i < fullAttendance.Tables["attendance"].Rows.Count; i++ )
				{
					string faFName = (string)fullAttendance.Tables["attendance"].Rows[i]["first name"];
					string faLName = (string)fullAttendance.Tables["attendance"].Rows[i]["last name"];
					if( fName.Equals( faFName ) && lName.Equals( faLName ) )
					{
						fullAttendance.Tables["attendance"].Rows[i]["absent - excused"] = abExc;
						fullAttendance.Tables["attendance"].Rows[i]["absent - unexcused"] = abUnExc;
						fullAttendance.Tables["attendance"].Rows[i]["tardy - excused"] = tarExc;
						fullAttendance.Tables["attendance"].Rows[i]["tardy - unexcused"] = tarUnExc;
						fullAttendance.Tables["attendance"].Rows[i]["notes"] = attNotes;
						i = fullAttendance.Tables["attendance"].Rows.Count;
					}
				}		
			}

		
			_fullAttendance = fullAttendance;
		}

		public void UpdateStudentAttendance( string fName, string lName, bool abE, bool abU, bool tarE, bool tarU, System.DateTime eDate, string notes )
		{
			// The class comes from this object's ClassId, but the date comes from eDate, which
			// need not equal EventDate.
			DADB.SaveStudentAttendance( fName, lName, ClassId, eDate,
				abE, abU, tarE, tarU, notes );
		}

		public int ClassId
		{
			get{ return _classId; }
			set{ _classId = value; }
		}

		public System.DateTime EventDate
		{
			get{ return _eventDate; }
			set{ _eventDate = value; }
		}

		public DataSet DayAttendance
		{
			get{ return _attendanceForDay; }
			set{ _attendanceForDay = value; }
		}

		public DataSet FullAttendance
		{
			get{ return _fullAttendance; }
			set{ _fullAttendance = value; }
		}

	}
}
