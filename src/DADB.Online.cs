using System;
using System.Data;

namespace Elvezo
{
	public static partial class DADB
	{
		#region online
		/// <summary>
		/// The class data published online, for the students of the class that have a site name
		/// (VELVITO_NAME): table "students" with their names and attendance counts, and table
		/// "scores" with each of their scores by assignment name.
		/// </summary>
		public static DataSet BuildVelvitoOnlineDataset(int classId)
		{
			DataSet ds = GetDataSet("students",
				new string[] { "velvito_name", "first_name", "last_name", "absent_excused", "absent_unexcused", "tardy_excused", "tardy_unexcused" },
				new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(int), typeof(int) },
				"SELECT gwname AS velvito_name, fname AS first_name, lname AS last_name FROM students WHERE class_id = @p0 AND gwname <> '' ORDER BY lname, fname",
				classId);
			ds.DataSetName = "VelvitoOnline";
			DataTable scores = ds.Tables.Add("scores");
			scores.Columns.Add("velvito_name", typeof(string));
			scores.Columns.Add("assignment", typeof(string));
			scores.Columns.Add("score", typeof(string));

			foreach (DataRow student in ds.Tables["students"].Rows)
			{
				string f = (string)student["first_name"];
				string l = (string)student["last_name"];
				student["absent_excused"] = GetNumberAbsenses(f, l, classId, true);
				student["absent_unexcused"] = GetNumberAbsenses(f, l, classId, false);
				student["tardy_excused"] = GetNumberTardies(f, l, classId, true);
				student["tardy_unexcused"] = GetNumberTardies(f, l, classId, false);
				foreach (DataRow score in GetStudentScoresByClass(classId, f, l).Tables[0].Rows)
					scores.Rows.Add(student["velvito_name"], score["name"], score["score"]);
			}
			return ds;
		}

		/// <summary>
		/// Counts the students of the open class and those of them that have a site name; true when
		/// every student has one.
		/// </summary>
		public static bool DoesGWNameCountMatchStudentCount(ref int students, ref int names)
		{
			object[] counts = GetRows("SELECT COUNT(*), COUNT(NULLIF(gwname, '')) FROM students WHERE class_id = @p0", Velvito.SELECTED_CLASS)[0];
			students = ToInt(counts[0]);
			names = ToInt(counts[1]);
			return students == names;
		}
		#endregion
	}
}
