using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Elvezo.DataObjects;

namespace Elvezo
{
	/// <summary>
	/// Data access for the classroom file, class.data, an SQLite database beside the program.
	/// Each call opens and closes its own connection, since Import and restore overwrite the
	/// file while the program runs.
	/// </summary>
	public static class DADB
	{
		#region connection
		public static string strAccessConn = "Data Source=" + Path.Combine(Application.StartupPath, Velvito.DB_NAME) + ";Version=3;";

		private static SqliteConnection OpenConnection()
		{
			SqliteConnection conn = new SqliteConnection(strAccessConn);
			conn.Open();
			return conn;
		}

		// values are bound in order to @p0, @p1, ...
		private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, object[] values)
		{
			SqliteCommand cmd = conn.CreateCommand();
			cmd.CommandText = sql;
			for(int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
			return cmd;
		}

		/// <summary>
		/// Runs an INSERT, UPDATE, DELETE or schema statement and returns the rows it changed.
		/// </summary>
		private static int ExecuteNonQuery(string sql, params object[] values)
		{
			using(SqliteConnection conn = OpenConnection())
			using(SqliteCommand cmd = CreateCommand(conn, sql, values))
				return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs an INSERT and returns the id of the new row.
		/// </summary>
		private static int Insert(string sql, params object[] values)
		{
			using(SqliteConnection conn = OpenConnection())
			{
				using(SqliteCommand cmd = CreateCommand(conn, sql, values))
					cmd.ExecuteNonQuery();
				using(SqliteCommand cmd = CreateCommand(conn, "SELECT last_insert_rowid()", new object[0]))
					return Convert.ToInt32(cmd.ExecuteScalar());
			}
		}

		/// <summary>
		/// The first column of the first row, or null when there is none or it is NULL.
		/// </summary>
		private static object ExecuteScalar(string sql, params object[] values)
		{
			using(SqliteConnection conn = OpenConnection())
			using(SqliteCommand cmd = CreateCommand(conn, sql, values))
			{
				object result = cmd.ExecuteScalar();
				return result == DBNull.Value ? null : result;
			}
		}

		/// <summary>
		/// Every row of the query as an array of its values (DBNull for NULL).
		/// </summary>
		private static List<object[]> GetRows(string sql, params object[] values)
		{
			List<object[]> rows = new List<object[]>();
			using(SqliteConnection conn = OpenConnection())
			using(SqliteCommand cmd = CreateCommand(conn, sql, values))
			using(SqliteDataReader reader = cmd.ExecuteReader())
			{
				while(reader.Read())
				{
					object[] row = new object[reader.FieldCount];
					reader.GetValues(row);
					rows.Add(row);
				}
			}
			return rows;
		}

		/// <summary>
		/// Fills a DataSet that always holds the named table, whose columns have the given names
		/// and types (callers cast to Int32, Boolean and String; SQLite gives Int64 for computed ints).
		/// The query's columns are matched to them by name.
		/// </summary>
		private static DataSet GetDataSet(string tableName, string[] columns, Type[] types, string sql, params object[] values)
		{
			DataSet ds = new DataSet();
			DataTable table = ds.Tables.Add(tableName);
			for(int i = 0; i < columns.Length; i++)
				table.Columns.Add(columns[i], types[i]);
			using(SqliteConnection conn = OpenConnection())
			using(SqliteCommand cmd = CreateCommand(conn, sql, values))
			using(SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
				adapter.Fill(ds, tableName);
			return ds;
		}

		private static int ToInt(object value)
		{
			return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
		}

		private static string ToStr(object value)
		{
			return value == null || value == DBNull.Value ? string.Empty : value.ToString();
		}
		#endregion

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
		/// Copies the options, the students and their parents of one class into another; from a class
		/// that does not exist (such as 0, no class) nothing is copied.
		/// </summary>
		public static void CopyClassDetails(int oldClassId, int newClassId)
		{
			ExecuteNonQuery("UPDATE classes SET (rounding_digits, grade_mode) = (SELECT rounding_digits, grade_mode FROM classes WHERE id = @p0) " +
				"WHERE id = @p1 AND EXISTS (SELECT 1 FROM classes WHERE id = @p0)", oldClassId, newClassId);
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

		#region reminders
		// General reminders have lessonplan_id 0; lesson-plan reminders share the table with the
		// plan's id. Class id 0 shows the reminder whatever class is open. Days are stored as
		// date.Date, so a reminder shows from the start of its day.

		/// <summary>
		/// The general reminders due today or earlier, for every class or the open one, by date.
		/// </summary>
		public static ArrayList GetReminders()
		{
			ArrayList reminders = new ArrayList();
			foreach(object[] row in GetRows("SELECT id, class_id, name, details, reminderdate FROM reminders WHERE lessonplan_id = 0 AND reminderdate <= @p0 AND (class_id = 0 OR class_id = @p1) ORDER BY reminderdate, id", DateTime.Today, Velvito.SELECTED_CLASS))
				reminders.Add(ToReminder(row));
			return reminders;
		}

		public static ReminderDO GetReminder(int id)
		{
			return ToReminder(GetRows("SELECT id, class_id, name, details, reminderdate FROM reminders WHERE id = @p0", id)[0]);
		}

		private static ReminderDO ToReminder(object[] row)
		{
			return new ReminderDO { ID = ToInt(row[0]), CLASS_ID = ToInt(row[1]), REMINDER_NAME = ToStr(row[2]), REMINDER_DETAILS = ToStr(row[3]), REMINDER_DATE = Convert.ToDateTime(row[4]) };
		}

		public static void AddNewReminder(string name, DateTime showOn, int classId, string message)
		{
			ExecuteNonQuery("INSERT INTO reminders (class_id, lessonplan_id, name, details, reminderdate) VALUES (@p0, 0, @p1, @p2, @p3)", classId, name, message, showOn.Date);
		}

		public static void UpdateReminder(int id, string name, DateTime showOn, int classId, string details)
		{
			ExecuteNonQuery("UPDATE reminders SET name = @p0, reminderdate = @p1, class_id = @p2, details = @p3 WHERE id = @p4", name, showOn.Date, classId, details, id);
		}

		public static void RemoveReminder(int id)
		{
			ExecuteNonQuery("DELETE FROM reminders WHERE id = @p0", id);
		}

		/// <summary>
		/// The lesson-plan reminders due today or earlier, for every class or the open one, by date.
		/// ID is the reminder's id; LP_NAME is the plan's name.
		/// </summary>
		public static ArrayList GetLPReminders()
		{
			ArrayList reminders = new ArrayList();
			foreach(object[] row in GetRows("SELECT r.id, r.lessonplan_id, r.class_id, r.reminderdate, l.name FROM reminders r INNER JOIN lessonplans l ON l.id = r.lessonplan_id WHERE r.reminderdate <= @p0 AND (r.class_id = 0 OR r.class_id = @p1) ORDER BY r.reminderdate, r.id", DateTime.Today, Velvito.SELECTED_CLASS))
				reminders.Add(new ReminderLPDO { ID = ToInt(row[0]), LESSON_PLAN_ID = ToInt(row[1]), CLASS_ID = ToInt(row[2]), REMINDER_DATE = Convert.ToDateTime(row[3]), LP_NAME = ToStr(row[4]) });
			return reminders;
		}

		public static void AddNewLessonPlanReminder(int lessonPlanId, int classId, DateTime date)
		{
			ExecuteNonQuery("INSERT INTO reminders (class_id, lessonplan_id, reminderdate) VALUES (@p0, @p1, @p2)", classId, lessonPlanId, date.Date);
		}

		public static void RemoveLessonPlanReminder(int lpReminderId)
		{
			ExecuteNonQuery("DELETE FROM reminders WHERE id = @p0", lpReminderId);
		}

		public static int GetLessonPlanFromReminderID(int lpReminderId)
		{
			return ToInt(ExecuteScalar("SELECT lessonplan_id FROM reminders WHERE id = @p0", lpReminderId));
		}
		#endregion

		#region lesson plans
		public static ArrayList GetAllLessonPlans()
		{
			return GetSelectedLessonPlans(0, "", 0);
		}

		/// <summary>
		/// Lesson plans by name. Subject and grade level 0 match every plan; the keyword is looked
		/// for in the name and the texts, and "" matches every plan.
		/// </summary>
		public static ArrayList GetSelectedLessonPlans(int subjectId, string keyword, int gradeLevelId)
		{
			return GetLessonPlans("(@p0 = 0 OR subject_id = @p0) AND (@p1 = 0 OR gradelevel_id = @p1) AND (name LIKE @p2 OR materials LIKE @p2 OR details LIKE @p2 OR goal LIKE @p2 OR suggestions LIKE @p2)", subjectId, gradeLevelId, "%" + keyword + "%");
		}

		public static LessonPlanDO GetLessonPlan(int id)
		{
			return (LessonPlanDO)GetLessonPlans("id = @p0", id)[0];
		}

		private static ArrayList GetLessonPlans(string where, params object[] values)
		{
			ArrayList plans = new ArrayList();
			foreach(object[] row in GetRows("SELECT id, name, subject_id, gradelevel_id, minutes, materials, details, goal, suggestions FROM lessonplans WHERE " + where + " ORDER BY name COLLATE NOCASE, id", values))
				plans.Add(new LessonPlanDO { LESSON_PLAN_ID = ToInt(row[0]), LESSON_PLAN_NAME = ToStr(row[1]), SUBJECT_ID = ToInt(row[2]), GRADE_LEVEL_ID = ToInt(row[3]),
					MINUTES_REQUIRED = ToInt(row[4]), MATERIALS_REQUIRED = ToStr(row[5]), DETAILS = ToStr(row[6]), GOAL = ToStr(row[7]), SUGGESTIONS = ToStr(row[8]) });
			return plans;
		}

		public static void AddNewLessonPlan(string name, int subjectId, int gradeLevelId, int minutes, string materials, string details, string goals, string suggestions)
		{
			ExecuteNonQuery("INSERT INTO lessonplans (name, subject_id, gradelevel_id, minutes, materials, details, goal, suggestions) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", name, subjectId, gradeLevelId, minutes, materials, details, goals, suggestions);
		}

		public static void UpdateLessonPlan(int id, string name, int subjectId, int gradeLevelId, int minutes, string materials, string details, string goals, string suggestions)
		{
			ExecuteNonQuery("UPDATE lessonplans SET name = @p0, subject_id = @p1, gradelevel_id = @p2, minutes = @p3, materials = @p4, details = @p5, goal = @p6, suggestions = @p7 WHERE id = @p8", name, subjectId, gradeLevelId, minutes, materials, details, goals, suggestions, id);
		}

		/// <summary>
		/// Deletes the plan and its reminders.
		/// </summary>
		public static void DeleteLessonPlan(int id)
		{
			ExecuteNonQuery("DELETE FROM reminders WHERE lessonplan_id = @p0", id);
			ExecuteNonQuery("DELETE FROM lessonplans WHERE id = @p0", id);
		}
		#endregion

		#region reports
		// Report templates are plain text with the markers VelvitoReports replaces. The default
		// set is marked by user_version 21, so the weighted grade report, which the 2.2 upgrade
		// adds first, does not count as the default set.

		public static void AddWeightedGradeReport()
		{
			AddNewReport("Weighted Grade Report", "<center><b>Weighted Grade Report</b></center>\n<!--ClassName--> - <!--CurrentDate-->\n\n<b>Student:</b> <!--StudentName-->\n<b>Weighted Grade:</b> <!--OverallWeightedGrade-->\n<!--WeightAndPercentLegend-->\n<b>Grades by Weight</b>\n<!--WeightGradeGrid-->\n<b>Assignments</b>\n<!--AssignmentGradesWithWeightName-->");
		}

		public static bool HasVersion21Reports()
		{
			return ToInt(ExecuteScalar("PRAGMA user_version")) >= 21;
		}

		public static void CreateNewVersion2Reports()
		{
			AddNewReport("Student Progress Report", "<center><b>Student Progress Report</b></center>\n<!--ClassName--> - <!--CurrentDate-->\n\n<b>Student:</b> <!--StudentName-->\n<b>Overall Grade:</b> <!--OverallGrade-->\n<b>Absences:</b> <!--AbsentExcused--> excused, <!--AbsentUnexcused--> unexcused\n<b>Tardies:</b> <!--TardyExcused--> excused, <!--TardyUnexcused--> unexcused\n\n<b>Assignments</b>\n<!--AssignmentGrades-->\n<b>Subjects</b>\n<!--SubjectGradeGrid-->");
			AddNewReport("Missing Assignments", "<center><b>Missing Assignments</b></center>\n<!--ClassName--> - <!--CurrentDate-->\n\n<!--StudentName--> has not turned in:\n<!--MissingAssignments-->");
			AddNewReport("Absence Notice", "<!--CurrentDate-->\n\nTo the parent or guardian of <!--StudentName-->:\n\n<!--StudentName--> was absent from <!--ClassName--> on <!--LastDayAbsent-->.\nPlease contact the teacher about any missed work.");
			AddNewReport("Class Grade Summary", "<center><b><!--ClassName--> Class Summary</b></center>\n<!--CurrentDate-->\n\n<b>Student Grades</b>\n<!--StudentGradesWithoutNames-->\n<b>Assignment Averages</b>\n<!--ClassGradesByAssignment-->\n<b>Subject Averages</b>\n<!--ClassGradesBySubject-->");
			ExecuteNonQuery("PRAGMA user_version = 21");
		}

		/// <summary>
		/// The reports by name, after a "-Select Report-" entry of ID 0 when asked for.
		/// </summary>
		public static ArrayList GetReports(bool addSelectEntry)
		{
			ArrayList reports = new ArrayList();
			if(addSelectEntry)
				reports.Add(new Report { ID = 0, Name = "-Select Report-", Text = "" });
			foreach(object[] row in GetRows("SELECT id, name, template FROM reports ORDER BY name"))
				reports.Add(new Report { ID = ToInt(row[0]), Name = ToStr(row[1]), Text = ToStr(row[2]) });
			return reports;
		}

		/// <summary>
		/// The template of the report with this id, or "" when there is none.
		/// </summary>
		public static string GetReportTemplate(int reportId)
		{
			return ToStr(ExecuteScalar("SELECT template FROM reports WHERE id = @p0", reportId));
		}

		public static bool ReportNameExists(string name)
		{
			return ToInt(ExecuteScalar("SELECT COUNT(*) FROM reports WHERE name = @p0", name)) > 0;
		}

		/// <summary>
		/// Adds the report unless one of that name (in any case) exists.
		/// </summary>
		public static void AddNewReport(string name, string template)
		{
			ExecuteNonQuery("INSERT OR IGNORE INTO reports (name, template) VALUES (@p0, @p1)", name, template);
		}

		public static void SaveReportText(int reportId, string template)
		{
			ExecuteNonQuery("UPDATE reports SET template = @p0 WHERE id = @p1", template, reportId);
		}

		public static void DeleteReport(int reportId)
		{
			ExecuteNonQuery("DELETE FROM reports WHERE id = @p0", reportId);
		}
		#endregion

		#region quick notes
		public static void CreateStudentClassNotesTable()
		{
			ExecuteNonQuery("CREATE TABLE notes (id INTEGER PRIMARY KEY AUTOINCREMENT, class_id INT NOT NULL, student_id INT NOT NULL DEFAULT 0, datestamp DATETIME NOT NULL, note TEXT NOT NULL)");
		}

		/// <summary>
		/// Saves a note for the student, or for the open class when studentId is 0.
		/// </summary>
		public static void SaveQuickNote(int studentId, string note)
		{
			ExecuteNonQuery("INSERT INTO notes (class_id, student_id, datestamp, note) VALUES (@p0, @p1, @p2, @p3)", Velvito.SELECTED_CLASS, studentId, DateTime.Now, note);
		}

		/// <summary>
		/// The student's notes in the open class (the class notes when studentId is 0), oldest first.
		/// </summary>
		public static DataSet GetQuickNotes(int studentId)
		{
			return GetDataSet("notes", new string[] { "datestamp", "note" }, new Type[] { typeof(DateTime), typeof(string) },
				"SELECT datestamp, note FROM notes WHERE class_id = @p0 AND student_id = @p1 ORDER BY datestamp, id", Velvito.SELECTED_CLASS, studentId);
		}
		#endregion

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
