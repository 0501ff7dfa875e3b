using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Elvezo.DataObjects;

namespace Elvezo
{
	public static partial class DADB
	{
		#region schema
		public static bool DoesTableExist(string table)
		{
			return ToInt(ExecuteScalar("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @p0 COLLATE NOCASE", table)) > 0;
		}

		public static void CreateWeightedGradesTable()
		{
			ExecuteNonQuery("CREATE TABLE gradeweight (id INTEGER PRIMARY KEY AUTOINCREMENT, class_id INT NOT NULL, " +
				"gradename TEXT NOT NULL, gradepercent INT NOT NULL)");
		}

		public static void AddIntColumn(string table, string column)
		{
			ExecuteNonQuery("ALTER TABLE " + table + " ADD COLUMN " + column + " INT");
		}
		#endregion

		#region classes and options
		/// <summary>
		/// Empty when there is no class; else the "no class" entry (id 0), then the classes by id,
		/// so a new class is last.
		/// </summary>
		public static ArrayList GetClasses()
		{
			ArrayList classes = new ArrayList();
			List<object[]> rows = GetRows("SELECT id, name FROM classes ORDER BY id");
			if(rows.Count > 0)
				rows.Insert(0, new object[] { 0, "-No Class Open-" });
			foreach(object[] r in rows)
			{
				ClassDO c = new ClassDO();
				c.CLASS_ID = ToInt(r[0]);
				c.CLASS_NAME = ToStr(r[1]);
				classes.Add(c);
			}
			return classes;
		}

		public static bool ClassExists(string name)
		{
			return ToInt(ExecuteScalar("SELECT count(*) FROM classes WHERE name = @p0", name)) > 0;
		}

		/// <summary>
		/// The new class has the default options (rounding 2, overall grade by assignments).
		/// </summary>
		public static int AddNewClass(string name)
		{
			return Insert("INSERT INTO classes (name) VALUES (@p0)", name);
		}

		/// <summary>
		/// Copies the options, the students and their parents of one class into another.
		/// </summary>
		public static void CopyClassDetails(int oldClassId, int newClassId)
		{
			ExecuteNonQuery("UPDATE classes SET (rounding_digits, grade_mode) = (SELECT rounding_digits, grade_mode FROM classes WHERE id = @p0) " +
				"WHERE id = @p1", oldClassId, newClassId);
			foreach(object[] r in GetRows("SELECT id FROM students WHERE class_id = @p0 ORDER BY id", oldClassId))
			{
				int newId = Insert("INSERT INTO students (" + StudentColumns + ") SELECT " + StudentColumns.Replace("class_id", "@p0") + " FROM students WHERE id = @p1",
					newClassId, r[0]);
				ExecuteNonQuery("INSERT INTO parents (" + ParentColumns + ") SELECT " + ParentColumns.Replace("class_id, student_id", "@p0, @p1") + " FROM parents WHERE student_id = @p2",
					newClassId, newId, r[0]);
			}
		}

		/// <summary>
		/// Deletes the class and everything kept for it; lesson plans are shared and stay.
		/// </summary>
		public static void DeleteClass(int classId)
		{
			ExecuteNonQuery("DELETE FROM scores WHERE assignment_id IN (SELECT id FROM assignments WHERE class_id = @p0) OR student_id IN (SELECT id FROM students WHERE class_id = @p0); " +
				"DELETE FROM attendance WHERE student_id IN (SELECT id FROM students WHERE class_id = @p0); " +
				"DELETE FROM parents WHERE class_id = @p0; DELETE FROM students WHERE class_id = @p0; DELETE FROM assignments WHERE class_id = @p0; " +
				"DELETE FROM subjects WHERE class_id = @p0; DELETE FROM reminders WHERE class_id = @p0; DELETE FROM classes WHERE id = @p0", classId);
			foreach(string table in new string[] { "gradeweight", "notes" })
				if(DoesTableExist(table))
					ExecuteNonQuery("DELETE FROM " + table + " WHERE class_id = @p0", classId);
		}

		/// <summary>
		/// The class name, or "" when there is no such class.
		/// </summary>
		public static string GetClassFromId(int classId)
		{
			return ToStr(ExecuteScalar("SELECT name FROM classes WHERE id = @p0", classId));
		}

		/// <summary>
		/// The class's options; the defaults (rounding 2, overall grade by assignments) for no class.
		/// </summary>
		public static OptionsValues GetVelvitoOptions(int classId)
		{
			OptionsValues op = new OptionsValues();
			op.RoundingDigits = 2;
			op.GradeMode = (int)GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS;
			foreach(object[] r in GetRows("SELECT rounding_digits, grade_mode FROM classes WHERE id = @p0", classId))
			{
				op.RoundingDigits = ToInt(r[0]);
				op.GradeMode = ToInt(r[1]);
			}
			return op;
		}
		#endregion

		#region subjects and grade levels
		public static string[] GetSubjectsInClass(int classId)
		{
			return GetRows("SELECT name FROM subjects WHERE class_id = @p0 ORDER BY id", classId).ConvertAll(r => ToStr(r[0])).ToArray();
		}

		/// <summary>
		/// The class's subjects by id, after an {0, "All"} entry when addAllEntry is true.
		/// </summary>
		public static ArrayList GetSubjectsArrayList(int classId, bool addAllEntry)
		{
			return GetSubjects(addAllEntry ? "All" : null, "SELECT id, name FROM subjects WHERE class_id = @p0 ORDER BY id", classId);
		}

		/// <summary>
		/// The subjects of every class, after {0, "General"}: subject 0 is a lesson plan with none set.
		/// </summary>
		public static ArrayList GetSubjectsAll()
		{
			return GetSubjects("General", "SELECT id, name FROM subjects ORDER BY id");
		}

		private static ArrayList GetSubjects(string zeroEntry, string sql, params object[] values)
		{
			ArrayList subjects = new ArrayList();
			List<object[]> rows = GetRows(sql, values);
			if(zeroEntry != null)
				rows.Insert(0, new object[] { 0, zeroEntry });
			foreach(object[] r in rows)
			{
				SubjectDO s = new SubjectDO();
				s.SUBJECT_ID = ToInt(r[0]);
				s.SUBJECT_NAME = ToStr(r[1]);
				subjects.Add(s);
			}
			return subjects;
		}

		public static void AddSubject(int classId, string name)
		{
			ExecuteNonQuery("INSERT INTO subjects (class_id, name) VALUES (@p0, @p1)", classId, name);
		}

		/// <summary>
		/// The subject's name, or null when there is no such subject.
		/// </summary>
		public static string GetSubjectFromId(int subjectId)
		{
			return (string)ExecuteScalar("SELECT name FROM subjects WHERE id = @p0", subjectId);
		}

		/// <summary>
		/// {0, "All"}, then the grade levels by id.
		/// </summary>
		public static ArrayList GetAllGradeLevels()
		{
			ArrayList levels = new ArrayList();
			List<object[]> rows = GetRows("SELECT id, name FROM gradelevels ORDER BY id");
			rows.Insert(0, new object[] { 0, "All" });
			foreach(object[] r in rows)
			{
				GradeLevelDO level = new GradeLevelDO();
				level.GRADE_LEVEL_ID = ToInt(r[0]);
				level.GRADE_LEVEL_NAME = ToStr(r[1]);
				levels.Add(level);
			}
			return levels;
		}

		/// <summary>
		/// The grade level's name, or null when there is no such grade level.
		/// </summary>
		public static string GetGradeLevelFromId(int gradeLevelId)
		{
			return (string)ExecuteScalar("SELECT name FROM gradelevels WHERE id = @p0", gradeLevelId);
		}
		#endregion

		#region students and parents
		// The first student (lowest id) of class @p0 named @p1 @p2; names compare case-insensitively.
		private const string StudentIdSql = "(SELECT id FROM students WHERE class_id = @p0 AND fname = @p1 AND lname = @p2 ORDER BY id LIMIT 1)";
		private const string StudentColumns = "class_id, fname, mname, lname, address1, address2, city, state, zipcode, country, phone, email, url, gwname, notes";
		private const string ParentColumns = "class_id, student_id, fname, mname, lname, address1, address2, city, state, zipcode, country, phone, email, url, gwname, notes, relationship";

		/// <summary>
		/// Stores a new student and returns its id.
		/// </summary>
		public static int SaveNewStudent(StudentDO s)
		{
			return Insert("INSERT INTO students (" + StudentColumns + ") VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15)",
				StudentValues(s));
		}

		public static int UpdateStudent(StudentDO s)
		{
			return ExecuteNonQuery("UPDATE students SET (" + StudentColumns + ") = (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15) WHERE id = @p0",
				StudentValues(s));
		}

		// @p0 is the id, then the values of StudentColumns.
		private static object[] StudentValues(StudentDO s)
		{
			return new object[] { s.ID, s.CLASS_ID, s.FIRST_NAME ?? "", s.MIDDLE_NAME, s.LAST_NAME ?? "", s.ADDRESS_1, s.ADDRESS_2, s.CITY, s.STATE,
				s.ZIPCODE, s.COUNTRY, s.PHONE, s.EMAIL, s.URL, s.VELVITO_NAME, s.NOTES };
		}

		/// <summary>
		/// Whether class classId already has a student of that first and last name.
		/// </summary>
		public static bool IsStudentDuplicate(int classId, string first, string last)
		{
			return ExecuteScalar("SELECT " + StudentIdSql, classId, first, last) != null;
		}

		public static void SaveParent(ParentDO p)
		{
			ExecuteNonQuery("INSERT INTO parents (" + ParentColumns + ") VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)",
				ParentValues(p));
		}

		public static void UpdateParent(ParentDO p)
		{
			ExecuteNonQuery("UPDATE parents SET (" + ParentColumns + ") = (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17) WHERE id = @p0",
				ParentValues(p));
		}

		// @p0 is the id, then the values of ParentColumns.
		private static object[] ParentValues(ParentDO p)
		{
			return new object[] { p.ID, p.CLASS_ID, p.STUDENT_ID, p.FIRST_NAME, p.MIDDLE_NAME, p.LAST_NAME, p.ADDRESS_1, p.ADDRESS_2, p.CITY, p.STATE,
				p.ZIPCODE, p.COUNTRY, p.PHONE, p.EMAIL, p.URL, p.VELVITO_NAME, p.NOTES, p.RELATIONSHIP };
		}

		/// <summary>
		/// Table "student_names": exactly fname and lname (read by position too), by last then first name.
		/// </summary>
		public static DataSet GetStudentsInClass(int classId)
		{
			return GetDataSet("student_names", new string[] { "fname", "lname" }, new Type[] { typeof(string), typeof(string) },
				"SELECT fname, lname FROM students WHERE class_id = @p0 ORDER BY lname, fname, id", classId);
		}

		/// <summary>
		/// The "-Select Student-" entry (ID 0), then the class's students by last then first name.
		/// </summary>
		public static ArrayList GetStudentNamesAndIDs(int classId)
		{
			ArrayList students = new ArrayList();
			List<object[]> rows = GetRows("SELECT id, fname, lname FROM students WHERE class_id = @p0 ORDER BY lname, fname, id", classId);
			rows.Insert(0, new object[] { 0, "-Select Student-", "" });
			foreach(object[] r in rows)
			{
				StudentDO s = new StudentDO(classId);
				s.ID = ToInt(r[0]);
				s.FIRST_NAME = ToStr(r[1]);
				s.LAST_NAME = ToStr(r[2]);
				students.Add(s);
			}
			return students;
		}

		/// <summary>
		/// The student's names; an empty StudentDO when there is no such student.
		/// </summary>
		public static StudentDO GetStudentName(int studentId)
		{
			StudentDO s = new StudentDO(0);
			foreach(object[] r in GetRows("SELECT class_id, fname, lname FROM students WHERE id = @p0", studentId))
			{
				s.CLASS_ID = ToInt(r[0]);
				s.ID = studentId;
				s.FIRST_NAME = ToStr(r[1]);
				s.LAST_NAME = ToStr(r[2]);
			}
			return s;
		}
		#endregion

		#region assignments and scores
		// The scores of student StudentIdSql joined to their assignments (alias a), non-graded ones left out.
		private const string StudentScoresSql = " FROM scores sc JOIN assignments a ON a.id = sc.assignment_id WHERE sc.nongraded = 0 AND sc.student_id = " + StudentIdSql;

		/// <summary>
		/// Stores a new assignment (subjectId 0 = no subject) and returns its id.
		/// </summary>
		public static int AddNewAssignment(int classId, string name, int subjectId)
		{
			return Insert("INSERT INTO assignments (class_id, name, subject_id) VALUES (@p0, @p1, @p2)", classId, name, subjectId);
		}

		/// <summary>
		/// The placeholder entry (id 0), then the class's assignments by id.
		/// </summary>
		public static ArrayList GetAssignmentsInClass(int classId, string placeholder)
		{
			ArrayList assignments = new ArrayList();
			List<object[]> rows = GetRows("SELECT id, name FROM assignments WHERE class_id = @p0 ORDER BY id", classId);
			rows.Insert(0, new object[] { 0, placeholder });
			foreach(object[] r in rows)
			{
				Assignment a = new Assignment();
				a.Id = ToInt(r[0]);
				a.Name = ToStr(r[1]);
				assignments.Add(a);
			}
			return assignments;
		}

		/// <summary>
		/// Deletes the assignment and all its scores.
		/// </summary>
		public static void DeleteAssignment(int assignmentId)
		{
			ExecuteNonQuery("DELETE FROM scores WHERE assignment_id = @p0; DELETE FROM assignments WHERE id = @p0", assignmentId);
		}

		public static int GetNumberOfAssignments(int classId)
		{
			return ToInt(ExecuteScalar("SELECT count(*) FROM assignments WHERE class_id = @p0", classId));
		}

		/// <summary>
		/// Table "assignment_scores": id, name, score, subject_id of every calculable score in the class.
		/// </summary>
		public static DataSet GetAllAssignments(int classId)
		{
			return CalcSafe(GetDataSet("assignment_scores", new string[] { "id", "name", "score", "subject_id" },
				new Type[] { typeof(int), typeof(string), typeof(string), typeof(int) },
				"SELECT a.id, a.name, sc.score, a.subject_id FROM scores sc JOIN assignments a ON a.id = sc.assignment_id " +
				"WHERE sc.nongraded = 0 AND a.class_id = @p0 ORDER BY a.id", classId));
		}

		/// <summary>
		/// Table "assignment_scores": subject_id, name, score, weightcategory (may be null) of the
		/// student's calculable scores.
		/// </summary>
		public static DataSet GetAllAssignmentsForStudent(int classId, string f, string l)
		{
			return CalcSafe(GetDataSet("assignment_scores", new string[] { "subject_id", "name", "score", "weightcategory" },
				new Type[] { typeof(int), typeof(string), typeof(string), typeof(int) },
				"SELECT a.subject_id, a.name, sc.score, a.weightcategory" + StudentScoresSql + " ORDER BY a.id", classId, f, l));
		}

		/// <summary>
		/// Table "missing_assignments": id, name of the class's graded assignments the student has
		/// no score for (term-copied finals are not graded).
		/// </summary>
		public static DataSet GetMissingAssignments(int classId, string f, string l)
		{
			return GetDataSet("missing_assignments", new string[] { "id", "name" }, new Type[] { typeof(int), typeof(string) },
				"SELECT a.id, a.name FROM assignments a WHERE a.class_id = @p0 AND a.graded = 1 " +
				"AND NOT EXISTS (SELECT 1 FROM scores sc WHERE sc.assignment_id = a.id AND sc.nongraded = 1) " +
				"AND NOT EXISTS (SELECT 1 FROM scores sc WHERE sc.assignment_id = a.id AND sc.score <> '' AND sc.student_id = " + StudentIdSql + ") ORDER BY a.id",
				classId, f, l);
		}

		/// <summary>
		/// "first name", "last name", then the class's assignment names by id.
		/// </summary>
		public static string[] GetGradebookHeaders(int classId)
		{
			List<string> headers = new List<string>(new string[] { "first name", "last name" });
			headers.AddRange(GetRows("SELECT name FROM assignments WHERE class_id = @p0 ORDER BY id", classId).ConvertAll(r => ToStr(r[0])));
			return headers.ToArray();
		}

		public static DataSet GetStudentAssignmentScores(int classId)
		{
			return GetAllAssignments(classId);
		}

		/// <summary>
		/// Table "student_scores": name, score of every score the student has, non-graded ones too
		/// (the gradebook shows them).
		/// </summary>
		public static DataSet GetStudentScoresByClass(int classId, string f, string l)
		{
			return GetDataSet("student_scores", new string[] { "name", "score" }, new Type[] { typeof(string), typeof(string) },
				"SELECT a.name, sc.score FROM scores sc JOIN assignments a ON a.id = sc.assignment_id WHERE sc.score <> '' AND sc.student_id = " + StudentIdSql +
				" ORDER BY a.id", classId, f, l);
		}

		/// <summary>
		/// Table "student_scores": score, the student's calculable scores in the class.
		/// </summary>
		public static DataSet GetOverallGradeByAssignmentForStudent(string f, string l, int classId)
		{
			return StudentScores("", classId, f, l);
		}

		/// <summary>
		/// Table "student_scores": score, the student's calculable scores in that subject (0 = none).
		/// </summary>
		public static DataSet GetScoresByStudentAndSubject(int classId, int subjectId, string f, string l)
		{
			return StudentScores(" AND a.subject_id = @p3", classId, f, l, subjectId);
		}

		/// <summary>
		/// Table "student_scores": score, the student's calculable scores in the class's subject of that name.
		/// </summary>
		public static DataSet GetScoresByStudentAndSubject(int classId, string subjectName, string f, string l)
		{
			return StudentScores(" AND a.subject_id IN (SELECT id FROM subjects WHERE class_id = @p0 AND name = @p3)", classId, f, l, subjectName);
		}

		private static DataSet StudentScores(string condition, params object[] values)
		{
			return CalcSafe(GetDataSet("student_scores", new string[] { "score" }, new Type[] { typeof(string) },
				"SELECT sc.score" + StudentScoresSql + condition + " ORDER BY a.id", values));
		}

		/// <summary>
		/// Keeps only the rows whose score is "number/number", which the reports divide without checks.
		/// </summary>
		private static DataSet CalcSafe(DataSet ds)
		{
			DataTable table = ds.Tables[0];
			foreach(DataRow row in table.Select())
				if(!IsCalcSafe(ToStr(row["score"])))
					table.Rows.Remove(row);
			return ds;
		}

		private static bool IsCalcSafe(string score)
		{
			string[] parts = score.Split('/');
			double d;
			return parts.Length == 2 && double.TryParse(parts[0], out d) && double.TryParse(parts[1], out d);
		}

		public static void AddStudentGrade(int classId, string f, string l, string assignment, string score)
		{
			ExecuteNonQuery("INSERT INTO scores (student_id, assignment_id, score, datereceived) VALUES (" + StudentIdSql + ", " + AssignmentIdSql + ", @p4, @p5)",
				classId, f, l, assignment, score, DateTime.Now);
		}

		public static void UpdateStudentGrade(int classId, string f, string l, string assignment, string score)
		{
			ExecuteNonQuery("UPDATE scores SET score = @p4, datereceived = @p5 WHERE " + ScoreSql, classId, f, l, assignment, score, DateTime.Now);
		}

		public static void DeleteStudentGrade(int classId, string f, string l, string assignment, string oldScore)
		{
			ExecuteNonQuery("DELETE FROM scores WHERE " + ScoreSql, classId, f, l, assignment);
		}

		/// <summary>
		/// Whether the student has a score row for that assignment in the open class.
		/// </summary>
		public static bool DoesGradeExistForStudent(string f, string l, string assignment)
		{
			return ToInt(ExecuteScalar("SELECT count(*) FROM scores WHERE " + ScoreSql, Velvito.SELECTED_CLASS, f, l, assignment)) > 0;
		}

		// The assignment of class @p0 named @p3, and the score of student StudentIdSql on it.
		private const string AssignmentIdSql = "(SELECT id FROM assignments WHERE class_id = @p0 AND name = @p3 ORDER BY id LIMIT 1)";
		private const string ScoreSql = "student_id = " + StudentIdSql + " AND assignment_id = " + AssignmentIdSql;

		/// <summary>
		/// Stores a score as given (e.g. "76.667%"), marked as not graded.
		/// </summary>
		public static void SaveNonGradedScore(int classId, string f, string l, string score, int assignmentId)
		{
			ExecuteNonQuery("INSERT INTO scores (student_id, assignment_id, score, nongraded, datereceived) VALUES (" + StudentIdSql + ", @p3, @p4, 1, @p5)",
				classId, f, l, assignmentId, score, DateTime.Now);
		}
		#endregion

		#region grade weights
		/// <summary>
		/// The class's weight categories by id, after a "None" entry (id 0) when addNoneEntry is true.
		/// </summary>
		public static ArrayList GetWeightsForClass(int classId, bool addNoneEntry)
		{
			ArrayList weights = new ArrayList();
			if(addNoneEntry)
				weights.Add(NewGradeWeight(0, classId, "None", 0));
			foreach(object[] r in GetRows("SELECT id, gradename, gradepercent FROM gradeweight WHERE class_id = @p0 ORDER BY id", classId))
				weights.Add(NewGradeWeight(ToInt(r[0]), classId, ToStr(r[1]), ToInt(r[2])));
			return weights;
		}

		private static GradeWeight NewGradeWeight(int id, int classId, string name, int percent)
		{
			GradeWeight w = new GradeWeight();
			w.Id = id;
			w.ClassId = classId;
			w.GradeName = name;
			w.GradePercent = percent;
			w.NameAndWeight = id == 0 ? name : name + " (" + percent + "%)";
			return w;
		}

		/// <summary>
		/// The student's calculable scores on the assignments of that weight category.
		/// </summary>
		public static List<Score> GetScoresByStudentAndGradeWeight(int weightId, string f, string l, int classId)
		{
			List<Score> scores = new List<Score>();
			foreach(DataRow row in StudentScores(" AND a.weightcategory = @p3", classId, f, l, weightId).Tables[0].Rows)
			{
				Score s = new Score();
				s.ScoredGrade = (string)row["score"];
				scores.Add(s);
			}
			return scores;
		}

		public static string GetWeightNameFromID(int weightId)
		{
			return ToStr(ExecuteScalar("SELECT gradename FROM gradeweight WHERE id = @p0", weightId));
		}
		#endregion

		#region attendance
		/// <summary>
		/// Table "attendance": the stored marks of the class's students on that day (the date only).
		/// </summary>
		public static DataSet GetAttendanceForClassDay(int classId, DateTime day)
		{
			return GetDataSet("attendance",
				new string[] { "student_fname", "student_lname", "absent_excused", "absent_unexcused", "tardy_excused", "tardy_unexcused", "notes" },
				new Type[] { typeof(string), typeof(string), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(string) },
				"SELECT s.fname AS student_fname, s.lname AS student_lname, at.absent_excused, at.absent_unexcused, at.tardy_excused, at.tardy_unexcused, " +
				"COALESCE(at.notes, '') AS notes FROM attendance at JOIN students s ON s.id = at.student_id WHERE s.class_id = @p0 AND at.eventdate = @p1",
				classId, day.Date);
		}

		/// <summary>
		/// Stores the student's whole row of marks for that day (the date only).
		/// </summary>
		public static void SaveStudentAttendance(string f, string l, int classId, DateTime day, bool absExc, bool absUnexc, bool tardyExc, bool tardyUnexc, string notes)
		{
			object[] values = { classId, f, l, day.Date, absExc, absUnexc, tardyExc, tardyUnexc, notes };
			if(ExecuteNonQuery("UPDATE attendance SET absent_excused = @p4, absent_unexcused = @p5, tardy_excused = @p6, tardy_unexcused = @p7, notes = @p8 " +
				"WHERE eventdate = @p3 AND student_id = " + StudentIdSql, values) == 0)
				ExecuteNonQuery("INSERT INTO attendance (student_id, eventdate, absent_excused, absent_unexcused, tardy_excused, tardy_unexcused, notes) " +
					"VALUES (" + StudentIdSql + ", @p3, @p4, @p5, @p6, @p7, @p8)", values);
		}

		/// <summary>
		/// Table "absent_students": the class's students absent on that day.
		/// </summary>
		public static DataSet GetAbsensesForDay(int classId, DateTime day)
		{
			return GetDataSet("absent_students", new string[] { "student_fname", "student_lname" }, new Type[] { typeof(string), typeof(string) },
				"SELECT s.fname AS student_fname, s.lname AS student_lname FROM attendance at JOIN students s ON s.id = at.student_id " +
				"WHERE s.class_id = @p0 AND at.eventdate = @p1 AND (at.absent_excused = 1 OR at.absent_unexcused = 1) ORDER BY s.lname, s.fname",
				classId, day.Date);
		}

		/// <summary>
		/// The last day with an absence in the open class, or null.
		/// </summary>
		public static DateTime? GetLastAbsentRecord()
		{
			return (DateTime?)ExecuteScalar("SELECT at.eventdate FROM attendance at JOIN students s ON s.id = at.student_id " +
				"WHERE s.class_id = @p0 AND (at.absent_excused = 1 OR at.absent_unexcused = 1) ORDER BY at.eventdate DESC LIMIT 1", Velvito.SELECTED_CLASS);
		}

		public static int GetNumberTardies(string f, string l, int classId, bool excused)
		{
			return CountAttendance(excused ? "tardy_excused" : "tardy_unexcused", f, l, classId);
		}

		public static int GetNumberAbsenses(string f, string l, int classId, bool excused)
		{
			return CountAttendance(excused ? "absent_excused" : "absent_unexcused", f, l, classId);
		}

		private static int CountAttendance(string column, string f, string l, int classId)
		{
			return ToInt(ExecuteScalar("SELECT count(*) FROM attendance WHERE " + column + " = 1 AND student_id = " + StudentIdSql, classId, f, l));
		}
		#endregion
	}
}
