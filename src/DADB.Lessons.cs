using System;
using System.Collections;
using System.Data;

namespace Elvezo
{
	public static partial class DADB
	{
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
	}
}
