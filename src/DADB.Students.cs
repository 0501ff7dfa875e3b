using System.Collections.Generic;
using Elvezo.DataObjects;

namespace Elvezo
{
	public static partial class DADB
	{
		#region student and assignment dialogs
		/// <summary>
		/// Every field of one student, for the view/update dialog.
		/// </summary>
		public static StudentDO GetStudent(int studentId)
		{
			object[] r = GetRows("SELECT " + StudentColumns + " FROM students WHERE id = @p0", studentId)[0];
			StudentDO s = new StudentDO(ToInt(r[0]));
			s.ID = studentId;
			s.FIRST_NAME = ToStr(r[1]);
			s.MIDDLE_NAME = ToStr(r[2]);
			s.LAST_NAME = ToStr(r[3]);
			s.ADDRESS_1 = ToStr(r[4]);
			s.ADDRESS_2 = ToStr(r[5]);
			s.CITY = ToStr(r[6]);
			s.STATE = ToStr(r[7]);
			s.ZIPCODE = ToStr(r[8]);
			s.COUNTRY = ToStr(r[9]);
			s.PHONE = ToStr(r[10]);
			s.EMAIL = ToStr(r[11]);
			s.URL = ToStr(r[12]);
			s.VELVITO_NAME = ToStr(r[13]);
			s.NOTES = ToStr(r[14]);
			return s;
		}

		/// <summary>
		/// The student's first parent record, or null when the student has none.
		/// </summary>
		public static ParentDO GetParent(int studentId)
		{
			List<object[]> rows = GetRows("SELECT id, " + ParentColumns + " FROM parents WHERE student_id = @p0 ORDER BY id LIMIT 1", studentId);
			if(rows.Count == 0)
				return null;
			object[] r = rows[0];
			ParentDO p = new ParentDO(ToInt(r[1]), studentId);
			p.ID = ToInt(r[0]);
			p.FIRST_NAME = ToStr(r[3]);
			p.MIDDLE_NAME = ToStr(r[4]);
			p.LAST_NAME = ToStr(r[5]);
			p.ADDRESS_1 = ToStr(r[6]);
			p.ADDRESS_2 = ToStr(r[7]);
			p.CITY = ToStr(r[8]);
			p.STATE = ToStr(r[9]);
			p.ZIPCODE = ToStr(r[10]);
			p.COUNTRY = ToStr(r[11]);
			p.PHONE = ToStr(r[12]);
			p.EMAIL = ToStr(r[13]);
			p.URL = ToStr(r[14]);
			p.VELVITO_NAME = ToStr(r[15]);
			p.NOTES = ToStr(r[16]);
			p.RELATIONSHIP = ToStr(r[17]);
			return p;
		}

		/// <summary>
		/// Stores a new assignment with all its fields. weightcategory is the column the start-up
		/// upgrade adds (UpgradeChecks.AddWeightedGrades).
		/// </summary>
		public static void SaveNewAssignment(Assignment a)
		{
			ExecuteNonQuery("INSERT INTO assignments (class_id, name, subject_id, duedate, graded, weightcategory) " +
				"VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", a.ClassId, a.Name, a.SubjectId, a.DueDate, a.Graded, a.WeightCategory);
		}
		#endregion
	}
}
