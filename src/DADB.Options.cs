namespace Elvezo
{
	public static partial class DADB
	{
		#region options
		/// <summary>
		/// Saves a class's rounding digits and grade mode, as GetVelvitoOptions reads them.
		/// </summary>
		public static void SaveVelvitoOptions(int classId, int roundingDigits, int gradeMode)
		{
			ExecuteNonQuery("UPDATE classes SET rounding_digits = @p1, grade_mode = @p2 WHERE id = @p0", classId, roundingDigits, gradeMode);
		}

		public static void RenameSubject(int subjectId, string name)
		{
			ExecuteNonQuery("UPDATE subjects SET name = @p1 WHERE id = @p0", subjectId, name);
		}

		public static void AddGradeLevel(string name)
		{
			ExecuteNonQuery("INSERT INTO gradelevels (name) VALUES (@p0)", name);
		}

		public static void RenameGradeLevel(int gradeLevelId, string name)
		{
			ExecuteNonQuery("UPDATE gradelevels SET name = @p1 WHERE id = @p0", gradeLevelId, name);
		}

		public static void AddGradeWeight(int classId, string name, int percent)
		{
			ExecuteNonQuery("INSERT INTO gradeweight (class_id, gradename, gradepercent) VALUES (@p0, @p1, @p2)", classId, name, percent);
		}

		public static void UpdateGradeWeight(int weightId, string name, int percent)
		{
			ExecuteNonQuery("UPDATE gradeweight SET gradename = @p1, gradepercent = @p2 WHERE id = @p0", weightId, name, percent);
		}

		/// <summary>
		/// Ids are not reused, so the removed category's assignments count as having none, as with 0.
		/// </summary>
		public static void RemoveGradeWeight(int weightId)
		{
			ExecuteNonQuery("DELETE FROM gradeweight WHERE id = @p0", weightId);
		}
		#endregion
	}
}
