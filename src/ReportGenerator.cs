/*
 * Builds HTML grade, attendance and missing-work reports for a class by reading data through DADB
 * and filling comment markers in a page template. Scores arrive as "earned/possible" strings. Each
 * summary adds up both halves over its rows and turns the ratio into a percent, which GetHTMLTable
 * draws as a coloured bar whose width grows with the percent. CreateReports stores the report type
 * and dispatches by number to one Create method, which writes either 1.htm or numbered files under
 * Velvito.REPORT_PATH for the students that qualify. The internal Get methods return fragments
 * instead of files. Some read Velvito.SELECTED_CLASS and others use the class id passed to them.
 */
namespace Elvezo
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Builds the HTML report files written under Velvito.REPORT_PATH and the HTML fragments used
    /// by other screens. Report text is produced by replacing comment markers such as
    /// &lt;!--TITLE--&gt;, &lt;!--BODY--&gt; and &lt;!--SIGNATURE--&gt; in Velvito.HTML_DOC. Each
    /// instance keeps template state between calls, so make a new one for every report run.
    /// </summary>
    public class ReportGenerator
    {
        /// <summary>
        /// Body HTML under construction. The class summaries append to it without clearing it. The
        /// per-student reports reassign it for each student before building that student's text.
        /// </summary>
        private string reportContents;
        /// <summary>
        /// Whole page text, starting from Velvito.HTML_DOC. Each Replace uses up its marker, so
        /// once TITLE and BODY are filled, later Replace calls on the same string find nothing. For
        /// that reason the per-student reports reload HTML_DOC for every student.
        /// </summary>
        private string reportTemplate;
        /// <summary>
        /// Title HTML placed at the &lt;!--TITLE--&gt; marker. Each report method sets its own
        /// title before filling the page.
        /// </summary>
        private string reportTitle;
        /// <summary>
        /// Set to 0 by both constructors and never changed. It is passed to DADB.GetReportTemplate
        /// to fetch the text that replaces &lt;!--SIGNATURE--&gt;.
        /// </summary>
        private int SIGNATURE_FIELD;
        /// <summary>
        /// Filter for the missing-assignment report. With 0, every missing assignment is listed.
        /// With a positive value, only students missing the assignment with that id get a file, and
        /// only that assignment is listed.
        /// </summary>
        private int _assignmentNumber;
        /// <summary>
        /// Class used by the file reports. Only the second constructor sets it, so after the
        /// parameterless constructor it stays 0.
        /// </summary>
        private int _classId;
        /// <summary>
        /// Set by CreateReports before dispatch. CreateStudentAbsentReport passes it to
        /// DADB.GetReportTemplate to pick its body text.
        /// </summary>
        private int _reportType;
        /// <summary>
        /// When true, the per-student reports fill &lt;!--SIGNATURE--&gt; with the fetched
        /// signature text. The class summaries do not touch that marker.
        /// </summary>
        private bool _signatureField;
        /// <summary>
        /// Threshold in percent for the grade reports. Only a grade strictly below it is reported,
        /// so a grade equal to the minimum produces no file.
        /// </summary>
        private double _gradePercentMinimum;
        /// <summary>
        /// Read only by CreateClassGradeSummary. When false, both name parts are blank, so each bar
        /// is labelled with just a space and the percent.
        /// </summary>
        private bool useStudentNames;
        /// <summary>
        /// Day used by the absence report, both to query absences and to fill the &lt;!--DATE--&gt;
        /// marker.
        /// </summary>
        private DateTime dateSelected;

        /// <summary>
        /// Sets only the template fields. The report settings keep their defaults: class 0, minimum
        /// 0, no assignment filter and signatures off. The fragment methods that take a class id or
        /// read Velvito.SELECTED_CLASS do not use those settings.
        /// </summary>
        public ReportGenerator()
        {
            this.reportTemplate = Velvito.HTML_DOC;
            this.reportContents = string.Empty;
            this.reportTitle = string.Empty;
            this.SIGNATURE_FIELD = 0;
        }

        /// <summary>
        /// Stores every setting the file reports read. _reportType is not set here; CreateReports
        /// sets it on each call.
        /// </summary>
        public ReportGenerator(int classId, bool showNames, DateTime selectedDate, int assignmentNum, double minGrade, bool sig)
        {
            this.reportTemplate = Velvito.HTML_DOC;
            this.reportContents = string.Empty;
            this.reportTitle = string.Empty;
            this.SIGNATURE_FIELD = 0;
            this._classId = classId;
            this.useStudentNames = showNames;
            this.dateSelected = selectedDate;
            this._assignmentNumber = assignmentNum;
            this._gradePercentMinimum = minGrade;
            this._signatureField = sig;
        }

        /// <summary>
        /// Adds the earned and possible parts of every usable score for the student and returns
        /// text such as "76.67% (23/30)&lt;BR&gt;". For example, "8/10" and "15/20" sum to 23/30,
        /// which is 76.666…, rounded to Velvito.ROUNDING_DIGITS places.
        /// CreateStudentGradesLessThanOverallGrade parses the number before '%'. It also checks for
        /// the "[No graded assignments!]" prefix, so both formats must stay as they are.
        /// </summary>
        private string calculateGradesByAssignments(string fName, string lName, int classId)
        {
            double numerator = 0.0,  denominator = 0.0;
            DataSet scoresByStudent = DADB.GetOverallGradeByAssignmentForStudent(fName, lName, classId);
            // A student with no score rows gets the notice before any division is attempted.
            if (scoresByStudent.Tables["student_scores"].Rows.Count <= 0)
            {
                return "[No graded assignments!]<BR>";
            }
            if (scoresByStudent == null)
            {
                return "[No graded assignments!]<BR>";
            }
            for (int resultCount = 0; resultCount < scoresByStudent.Tables["student_scores"].Rows.Count; resultCount++)
            {
                // Null scores are skipped, so ungraded rows add nothing to either total.
                if (scoresByStudent.Tables["student_scores"].Rows[resultCount]["score"] != DBNull.Value)
                {
                    string tempGrade = (string)scoresByStudent.Tables["student_scores"].Rows[resultCount]["score"];
                    // The slash must come after at least one character. A score such as "/10", or
                    // one with no slash, is not counted.
                    if (tempGrade.IndexOf('/') >= 1)
                    {
                        string[] gradeSplit = tempGrade.Split(new char[] { '/' });
                        numerator += double.Parse(gradeSplit[0]);
                        denominator += double.Parse(gradeSplit[1]);
                    }
                }
            }
            // If rows exist but none passed the checks, both totals are 0 and the division gives
            // NaN, which the next test catches.
            double percent = Math.Round((numerator / denominator) * 100.0, Velvito.ROUNDING_DIGITS);
            // double.Equals is used because NaN == NaN is false, while Equals treats NaN as equal
            // to itself.
            if (percent.Equals(double.NaN))
            {
                return "[No graded assignments!]<BR>";
            }
            return (percent + "% (" + numerator + "/" + denominator + ")<BR>");
        }

        /// <summary>
        /// Computes each student's overall percent from all their score rows and collects the
        /// results in a list of StudentWithGrade. It then writes one page to 1.htm with a bar, or a
        /// notice, per student, in the row order DADB returns.
        /// </summary>
        private bool CreateClassGradeSummary()
        {
            ArrayList studentsWithGrades = new ArrayList();
            string firstName = string.Empty;
            string lastName = string.Empty;
            DataSet studentsInClass = DADB.GetStudentsInClass(this._classId);
            foreach (DataRow studentRow in studentsInClass.Tables["student_names"].Rows)
            {
                DataSet studentScores;
                firstName = (string)studentRow["fname"];
                lastName = (string)studentRow["lname"];
                // Only the calculable "number/number" scores, as for the student's overall grade;
                // non-graded ones such as the finals copied into a new term are left out.
                studentScores = DADB.GetOverallGradeByAssignmentForStudent(firstName, lastName, this._classId);
                double numerator = 0.0;
                double denominator = 0.0;
                // Every row is split on '/', and both parts are parsed as numbers. Each score here
                // must therefore be in "earned/possible" form, or Parse or the index will throw.
                foreach (DataRow scoreRow in studentScores.Tables["student_scores"].Rows)
                {
                    string[] split = ((string)scoreRow["score"]).Split(new char[] { '/' });
                    numerator += double.Parse(split[0]);
                    denominator += double.Parse(split[1]);
                }
                StudentWithGrade temp = new StudentWithGrade();
                if (this.useStudentNames)
                {
                    temp.firstName = firstName;
                    temp.lastName = lastName;
                }
                else
                {
                    temp.firstName = "";
                    temp.lastName = "";
                }
                // Setting both totals to zero still gives 0/0 = NaN, which marks a student with no
                // graded scores: such a student gets the text notice instead of a bar.
                if (denominator == 0.0)
                {
                    denominator = 0.0;
                    numerator = 0.0;
                }
                temp.overallGrade = Math.Round((numerator / denominator) * 100.0, Velvito.ROUNDING_DIGITS);
                studentsWithGrades.Add(temp);
            }
            this.reportTitle = "<b>Velvito Report</b><BR>" + DateTime.Now.ToShortDateString();
            // The file is opened before the empty-class check, so both branches write to it and
            // close it. FileMode.Create replaces any earlier 1.htm.
            FileStream fs = new FileStream(Velvito.REPORT_PATH + "1.htm", FileMode.Create, FileAccess.Write);
            StreamWriter write = new StreamWriter(fs);
            // When the class has no students, the page holds the explanatory message instead of
            // bars, and the method still returns true.
            if (studentsInClass.Tables["student_names"].Rows.Count == 0)
            {
                this.reportContents = "There are no student records for this report.<BR>";
                this.reportContents = this.reportContents + "Please either add students to the currently open class, or open an alternate class and recreate this report.";
                this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
                this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", this.reportContents);
                write.WriteLine(this.reportTemplate);
                write.Close();
                fs.Close();
                return true;
            }
            for (int z = 0; z < studentsWithGrades.Count; z++)
            {
                StudentWithGrade student = (StudentWithGrade) studentsWithGrades[z];
                // Students whose percent is NaN (no possible points) get the text notice. Everyone
                // else gets a bar from GetHTMLTable.
                if (student.overallGrade.Equals(double.NaN))
                {
                    this.reportContents = this.reportContents + "<b>" + student.firstName + " " + student.lastName + "</b>&nbsp;&nbsp;[No graded assignments!]<BR>";
                }
                else
                {
                    this.reportContents = this.reportContents + this.GetHTMLTable(student.overallGrade, student.firstName + " " + student.lastName);
                }
            }
            this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
            this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", this.reportContents);
            write.WriteLine(this.reportTemplate);
            write.Flush();
            write.Close();
            fs.Close();
            return true;
        }

        /// <summary>
        /// Groups the class's score rows by assignment id into an array sized by
        /// GetNumberOfAssignments and writes one bar per assignment to 1.htm. The first row seen
        /// for an id takes the next free slot, and later rows for that id add to it. For example,
        /// rows (id 7, "8/10"), (id 9, "3/5") and (id 7, "6/10") give slot 0 = 14/20 = 70% and slot
        /// 1 = 3/5 = 60%.
        /// </summary>
        public bool CreateClassAssignmentSummary()
        {
            int numberOfAssignments = DADB.GetNumberOfAssignments(this._classId);
            DataSet resultSet = DADB.GetAllAssignments(this._classId);
            AssignmentScores[] assignments = new AssignmentScores[numberOfAssignments];
            int y = 0;
            // Each slot gets its own object before the scan, so the matching loop can read
            // assignmentId from every entry, including the ones not yet filled.
            while (y < assignments.Length)
            {
                assignments[y] = new AssignmentScores();
                y++;
            }
            int count = 0;
            bool found = false;
            foreach (DataRow scoreRow in resultSet.Tables["assignment_scores"].Rows)
            {
                int idOfAssignment = (int)scoreRow["id"];
                found = false;
                string nameOfAssignment = (string)scoreRow["name"];
                y = 0;
                // Linear search through all slots for one already holding this id. The work grows
                // with rows times assignments.
                while (y < assignments.Length)
                {
                    if (idOfAssignment == assignments[y].assignmentId)
                    {
                        string temp = (string)scoreRow["score"];
                        char[] separator = new char[] { '/' };
                        string[] split = temp.Split(separator);
                        assignments[y].numerator += double.Parse(split[0]);
                        assignments[y].denominator += double.Parse(split[1]);
                        found = true;
                        break;
                    }
                    y++;
                }
                // A new id goes into slot count. count only advances for new ids, so slots fill in
                // the order ids first appear. The number of distinct ids in the rows must not
                // exceed GetNumberOfAssignments, or the index runs past the array.
                if (!found)
                {
                    string[] split = ((string)scoreRow["score"]).Split(new char[] { '/' });
                    assignments[count].assignmentId = idOfAssignment;
                    assignments[count].numerator = double.Parse(split[0]);
                    assignments[count].denominator = double.Parse(split[1]);
                    assignments[count].assignmentName = nameOfAssignment;
                    count++;
                }
            }
            this.reportTitle = "<b>Velvito Report</b><BR>" + DateTime.Now.ToShortDateString();
            y = 0;
            while (y < assignments.Length)
            {
                // Rounded to 2 places here, not to Velvito.ROUNDING_DIGITS. A slot with no
                // possible points gives NaN.
                double percent = Math.Round((assignments[y].numerator / assignments[y].denominator) * 100.0, 2);
                // Slots never reached by the scan keep a null name and produce no output.
                if (assignments[y].assignmentName != null)
                {
                    if (!percent.Equals(double.NaN))
                    {
                        this.reportContents = this.reportContents + GetHTMLTable(percent, assignments[y].assignmentName);
                    }
                    else
                    {
                        this.reportContents = this.reportContents + "<b>" + assignments[y].assignmentName + "</b>&nbsp;&nbsp;:No graded assignments!";
                    }
                }
                y++;
            }
            this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
            this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", this.reportContents);
            FileStream fs = new FileStream(Velvito.REPORT_PATH + "1.htm", FileMode.Create, FileAccess.Write);
            StreamWriter write = new StreamWriter(fs);
            write.WriteLine(this.reportTemplate);
            write.Flush();
            write.Close();
            fs.Close();
            return true;
        }

        /// <summary>
        /// Builds one SubjectScores entry per subject, adding every score row whose subject_id
        /// matches. It then writes a bar per subject to 1.htm. Every row is rescanned for each
        /// subject.
        /// </summary>
        public bool CreateClassSubjectSummary()
        {
            // Subjects come from Velvito.SELECTED_CLASS while scores come from _classId. Both
            // must point to the same class or no rows will match.
            ArrayList subjects = DADB.GetSubjectsArrayList(Velvito.SELECTED_CLASS, true);
            DataSet resultSet = DADB.GetAllAssignments(this._classId);
            SubjectScores[] scores = new SubjectScores[subjects.Count];
            int count = 0;
            foreach (SubjectDO subject in subjects)
            {
                scores[count].subjectId = subject.SUBJECT_ID;
                scores[count].subjectName = subject.SUBJECT_NAME;
                scores[count].numerator = 0.0;
                scores[count].denominator = 0.0;
                foreach (DataRow scoreRow in resultSet.Tables["assignment_scores"].Rows)
                {
                    // Each row's subject_id is read as an int, so this column must be non-null for
                    // every row returned.
                    int sid = (int)scoreRow["subject_id"];
                    if (sid == scores[count].subjectId)
                    {
                        string temp = (string)scoreRow["score"];
                        char[] separator = new char[] { '/' };
                        string[] split = temp.Split(separator);
                        scores[count].numerator += double.Parse(split[0]);
                        scores[count].denominator += double.Parse(split[1]);
                    }
                }
                count++;
            }
            this.reportTitle = "<b>Velvito Report</b><BR>" + DateTime.Now.ToShortDateString();
            for (int x = 0; x < scores.Length; x++)
            {
                // Subjects with no possible points are left out entirely, with no notice, unlike
                // the assignment summary. Example: 45/60 is 75% and gets a bar, while 0/0 is
                // skipped.
                if (scores[x].denominator > 0.0)
                {
                    double grade = Math.Round((scores[x].numerator / scores[x].denominator) * 100.0, 2);
                    string name = scores[x].subjectName;
                    this.reportContents = this.reportContents + GetHTMLTable(grade, name);
                }
            }
            this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
            this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", this.reportContents);
            FileStream fs = new FileStream(Velvito.REPORT_PATH + "1.htm", FileMode.Create, FileAccess.Write);
            StreamWriter write = new StreamWriter(fs);
            write.WriteLine(this.reportTemplate);
            write.Flush();
            write.Close();
            fs.Close();
            return true;
        }

        /// <summary>
        /// Dispatches by number: 1 absence, 2 missing assignments, 3 grade below minimum, 9 class
        /// grade, 10 class assignment, 11 class subject, 12 full student report. 0 does nothing and
        /// returns true, and any other number returns false. The type is stored first because the
        /// absence report reads it to choose its template.
        /// </summary>
        public bool CreateReports(int type)
        {
            this._reportType = type;
            switch (type)
            {
                case 0:
                    return true;

                case 1:
                    return this.CreateStudentAbsentReport();

                case 2:
                    return this.CreateStudentMissingAssignmentReport();

                case 3:
                    return this.CreateStudentGradeLessThanReport();

                case 9:
                    return this.CreateClassGradeSummary();

                case 10:
                    return this.CreateClassAssignmentSummary();

                case 11:
                    return this.CreateClassSubjectSummary();

                case 12:
                    return this.CreateStudentFullReport();
            }
            return false;
        }

        /// <summary>
        /// Prepares the body once with the date and class name, then writes one numbered file per
        /// absent student, filling only the name in each copy. With no absences, no file is written
        /// and the method still returns true.
        /// </summary>
        private bool CreateStudentAbsentReport()
        {
            string bodyTemplate = string.Empty;
            this.reportTemplate = Velvito.HTML_DOC;
            this.reportTitle = "<b>Velvito Report</b><BR>Student Absence Report<BR><BR>";
            this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
            this.reportContents = DADB.GetReportTemplate(this._reportType);
            this.reportContents = this.reportContents.Replace("<!--DATE-->", this.dateSelected.ToShortDateString());
            // The class name comes from Velvito.SELECTED_CLASS, while the absences below come from
            // _classId.
            this.reportContents = this.reportContents.Replace("<!--CLASS-->", DADB.GetClassFromId(Velvito.SELECTED_CLASS));
            // Keeps the partly filled body, which still has its <!--STUDENT_NAME--> marker, so
            // each student starts from a fresh copy.
            bodyTemplate = this.reportContents;
            DataSet resultSet = DADB.GetAbsensesForDay(this._classId, this.dateSelected);
            int count = 1;
            foreach (DataRow absentRow in resultSet.Tables["absent_students"].Rows)
            {
                // Files are numbered 1.htm, 2.htm and so on in row order. They are only created or
                // overwritten, never deleted, so a run with fewer students leaves higher-numbered
                // files from earlier runs in place.
                FileStream fs = new FileStream(Velvito.REPORT_PATH + count + ".htm", FileMode.Create, FileAccess.Write);
                StreamWriter write = new StreamWriter(fs);
                string studentName = (string)absentRow["student_fname"] + " " + (string)absentRow["student_lname"];
                this.reportContents = bodyTemplate;
                this.reportContents = this.reportContents.Replace("<!--STUDENT_NAME-->", studentName);
                // The page is reset for each student, because Replace on the previous page would
                // find no markers left, and the title is filled in again.
                this.reportTemplate = Velvito.HTML_DOC.Replace("<!--TITLE-->", this.reportTitle);
                this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", this.reportContents);
                if (this._signatureField)
                {
                    // A new template fetch is done for each student when signatures are on.
                    this.reportTemplate = this.reportTemplate.Replace("<!--SIGNATURE-->", DADB.GetReportTemplate(this.SIGNATURE_FIELD));
                }
                write.WriteLine(this.reportTemplate);
                write.Flush();
                write.Close();
                fs.Close();
                count++;
            }
            return true;
        }

        /// <summary>
        /// Writes one numbered file per student in the class. Each holds attendance counts, an
        /// optional overall grade line, a bar per graded assignment with its "(earned/possible)"
        /// text, and a bar per subject built from the same rows. Every score row must be in
        /// "earned/possible" form, because each one is parsed without the null and slash checks
        /// calculateGradesByAssignments uses.
        /// </summary>
        private bool CreateStudentFullReport()
        {
            string[] tempGradeArray;
            int count = 1;
            DataSet studentsInClass = DADB.GetStudentsInClass(this._classId);
            foreach (DataRow studentRow in studentsInClass.Tables["student_names"].Rows)
            {
                string firstName = (string)studentRow["fname"];
                string lastName = (string)studentRow["lname"];
                this.reportTemplate = Velvito.HTML_DOC;
                string studentInformation = string.Empty;
                string studentAssignmentInfo = string.Empty;
                string studentSubjectInfo = string.Empty;
                string overallGradeInfo = string.Empty;
                // Four separate DADB calls, excused and unexcused, for tardies and for absences.
                int tardiesExcused = DADB.GetNumberTardies(firstName, lastName, this._classId, true);
                int tardiesUnExcused = DADB.GetNumberTardies(firstName, lastName, this._classId, false);
                int absencesExcused = DADB.GetNumberAbsenses(firstName, lastName, this._classId, true);
                int absencesUnExcused = DADB.GetNumberAbsenses(firstName, lastName, this._classId, false);
                this.reportTitle = "<b>Velvito Report</b><br>" + DateTime.Now.ToShortDateString();
                studentInformation = "<BR><BR>";
                studentInformation = studentInformation + "<b>" + firstName + " " + lastName + "</b><BR><BR>";
                studentInformation = studentInformation + "Tardies (Excused): " + tardiesExcused + "<BR>";
                studentInformation = studentInformation + "Tardies (Unexcused): " + tardiesUnExcused + "<BR>";
                studentInformation = studentInformation + "Absences (Excused): " + absencesExcused + "<BR>";
                studentInformation = studentInformation + "Absences (Unexcused): " + absencesUnExcused + "<BR>";
                // The overall line is only added in the OVERALL_BY_ASSIGNMENTS display mode. In
                // other modes overallGradeInfo stays empty.
                if (Velvito.GRADING_TYPE == GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS)
                {
                    // The overall grade reads Velvito.SELECTED_CLASS, while every other query in
                    // this method uses _classId.
                    overallGradeInfo = overallGradeInfo + "<BR><b>Overall Grade:</b> " + this.calculateGradesByAssignments(firstName, lastName, Velvito.SELECTED_CLASS) + "<BR>";
                }
                studentAssignmentInfo = "<BR><b>By Assignments</b><BR>";
                DataSet resultSet = DADB.GetAllAssignmentsForStudent(this._classId, firstName, lastName);
                ArrayList subjects = DADB.GetSubjectsArrayList(this._classId, true);
                int totalSubjectCount = subjects.Count;
                SubjectScores[] scores = new SubjectScores[totalSubjectCount];
                // Copies each subject into its own slot unless a slot already holds its id. A
                // subject id listed twice leaves its later slot unfilled, with a null name.
                for (int z = 0; z < subjects.Count; z++)
                {
                    bool found = false;
                    SubjectDO tempSubject = (SubjectDO)subjects[z];
                    foreach (SubjectScores slot in scores)
                    {
                        if (tempSubject.SUBJECT_ID == slot.subjectId)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        scores[z].subjectId = tempSubject.SUBJECT_ID;
                        scores[z].subjectName = tempSubject.SUBJECT_NAME;
                    }
                }
                foreach (DataRow scoreRow in resultSet.Tables["assignment_scores"].Rows)
                {
                    int subjId = (int)scoreRow["subject_id"];
                    string testName = (string)scoreRow["name"];
                    string scoredGrade = (string)scoreRow["score"];
                    tempGradeArray = scoredGrade.Split(new char[] { '/' });
                    // Per-assignment percent, for example "18/24" gives 75 before rounding to
                    // Velvito.ROUNDING_DIGITS places.
                    double correctedTestScore = Math.Round((double.Parse(tempGradeArray[0]) / double.Parse(tempGradeArray[1])) * 100.0, Velvito.ROUNDING_DIGITS);
                    studentAssignmentInfo = studentAssignmentInfo + this.GetHTMLTable(correctedTestScore, testName + " (" + tempGradeArray[0] + "/" + tempGradeArray[1] + ") ");
                    // A row counts toward the first slot with its subject id only. Rows whose
                    // subject is not in the list still get an assignment bar but add to no
                    // subject.
                    for (int z = 0; z < scores.Length; z++)
                    {
                        if (subjId == scores[z].subjectId)
                        {
                            scores[z].numerator += double.Parse(tempGradeArray[0]);
                            scores[z].denominator += double.Parse(tempGradeArray[1]);
                            break;
                        }
                    }
                }
                studentSubjectInfo = "<BR><b>By Subject</b><BR>";
                foreach (SubjectScores score in scores)
                {
                    double subjNumerator = score.numerator;
                    double subjDenominator = score.denominator;
                    // A subject with no rows for this student is 0/0, which is NaN. It gets the
                    // text notice if the slot has a name, and is skipped if the slot was never
                    // filled.
                    double subjectCorrectScore = Math.Round((subjNumerator / subjDenominator) * 100.0, Velvito.ROUNDING_DIGITS);
                    string subjName = score.subjectName;
                    if (!subjectCorrectScore.Equals(double.NaN))
                    {
                        studentSubjectInfo = studentSubjectInfo + this.GetHTMLTable(subjectCorrectScore, subjName);
                    }
                    else if (subjName != null)
                    {
                        studentSubjectInfo = studentSubjectInfo + subjName + "  [No graded assignments for this subject!] <BR>";
                    }
                }
                this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
                // The body order is fixed: attendance, overall line, assignments, subjects.
                string reportBody = studentInformation + overallGradeInfo + studentAssignmentInfo + studentSubjectInfo;
                this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", reportBody);
                if (this._signatureField)
                {
                    this.reportTemplate = this.reportTemplate.Replace("<!--SIGNATURE-->", DADB.GetReportTemplate(this.SIGNATURE_FIELD));
                }
                // The file is opened only once the report is built, so a failure while building
                // it leaves no file open.
                FileStream fs = new FileStream(Velvito.REPORT_PATH + count + ".htm", FileMode.Create, FileAccess.Write);
                StreamWriter write = new StreamWriter(fs);
                write.WriteLine(this.reportTemplate);
                write.Flush();
                write.Close();
                fs.Close();
                count++;
            }
            return true;
        }

        /// <summary>
        /// Chooses the grade-below-minimum report by Velvito.GRADING_TYPE. Any other mode writes
        /// nothing and returns true.
        /// </summary>
        private bool CreateStudentGradeLessThanReport()
        {
            if (Velvito.GRADING_TYPE == GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS)
            {
                return this.CreateStudentGradesLessThanOverallGrade();
            }
            if (Velvito.GRADING_TYPE == GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS)
            {
                return this.CreateStudentGradesLessThanGradeBySubject();
            }
            return true;
        }

        /// <summary>
        /// For each student, collects every subject whose grade is below the minimum into one line
        /// of text and writes a numbered file only for students with at least one such subject.
        /// Template 3 is fetched once and copied per student, so each copy still has its markers.
        /// </summary>
        private bool CreateStudentGradesLessThanGradeBySubject()
        {
            DataSet studentsInClass = DADB.GetStudentsInClass(this._classId);
            ArrayList list = DADB.GetSubjectsArrayList(this._classId, true);
            int count = 1;
            string bodyTemplate = DADB.GetReportTemplate(3);
            this.reportTitle = "<b>Velvito Report</b><BR><BR>Student Grade Report<BR>";
            foreach (DataRow studentRow in studentsInClass.Tables["student_names"].Rows)
            {
                string firstName = (string)studentRow["fname"];
                string lastName = (string)studentRow["lname"];
                this.reportTemplate = Velvito.HTML_DOC;
                this.reportContents = string.Empty;
                bool found = false;
                string tempBodyTemplate = bodyTemplate;
                foreach (SubjectDO subject in list)
                {
                    int subjectId = subject.SUBJECT_ID;
                    // GetGradeForSubject returns double.MinValue when the student has no scores in
                    // the subject. The check below skips such subjects, so they are not treated as
                    // failing.
                    double grade = this.GetGradeForSubject(firstName, lastName, subjectId, this._classId);
                    if (grade != double.MinValue)
                    {
                        // Example with a minimum of 70: Math at 55 and Reading at 62 are listed,
                        // and Art at 70 is not.
                        if (grade < this._gradePercentMinimum)
                        {
                            // Separates the failing subjects with a semicolon, for example "55% in
                            // Math;&nbsp;62% in Reading".
                            if (found)
                            {
                                this.reportContents = this.reportContents + ";&nbsp;";
                            }
                            this.reportContents = this.reportContents + grade + "% in " + subject.SUBJECT_NAME;
                            found = true;
                        }
                    }
                }
                if (found)
                {
                    // count++ names the file with the current number before increasing it. Only
                    // reported students use numbers, so files are 1.htm, 2.htm and so on with no
                    // gaps.
                    FileStream fs = new FileStream(Velvito.REPORT_PATH + count++ + ".htm", FileMode.Create, FileAccess.Write);
                    StreamWriter write = new StreamWriter(fs);
                    tempBodyTemplate = tempBodyTemplate.Replace("<!--STUDENT_NAME-->", firstName + " " + lastName);
                    // The minimum goes in without a percent sign here. The overall-grade variant
                    // appends one.
                    tempBodyTemplate = tempBodyTemplate.Replace("<!--GRADE-->", string.Empty + this._gradePercentMinimum);
                    tempBodyTemplate = tempBodyTemplate.Replace("<!--CURRENT_GRADE-->", this.reportContents);
                    this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", tempBodyTemplate);
                    this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
                    if (this._signatureField)
                    {
                        this.reportTemplate = this.reportTemplate.Replace("<!--SIGNATURE-->", DADB.GetReportTemplate(this.SIGNATURE_FIELD));
                    }
                    write.WriteLine(this.reportTemplate);
                    write.Flush();
                    write.Close();
                    fs.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Reports students whose overall percent, taken from calculateGradesByAssignments, is
        /// below the minimum. It writes a numbered file for each and skips students with no graded
        /// work.
        /// </summary>
        private bool CreateStudentGradesLessThanOverallGrade()
        {
            DataSet studentsInClass = DADB.GetStudentsInClass(this._classId);
            int count = 1;
            string bodyTemplate = DADB.GetReportTemplate(3);
            this.reportTitle = "<b>Velvito Report</b><BR>Student Grade Report<BR><BR>";
            foreach (DataRow studentRow in studentsInClass.Tables["student_names"].Rows)
            {
                string fName = (string)studentRow["fname"];
                this.reportTemplate = Velvito.HTML_DOC;
                this.reportContents = string.Empty;
                string tempBodyTemplate = bodyTemplate;
                // The grade comes from Velvito.SELECTED_CLASS, while the student list comes from
                // _classId.
                string gradeString = this.calculateGradesByAssignments(fName, (string)studentRow["lname"], Velvito.SELECTED_CLASS);
                int fPos = gradeString.IndexOf('%');
                double percent = 0.0;
                // The notice text has no usable number before '%', so such students are skipped
                // before parsing.
                if (gradeString.StartsWith("[No graded assignments!]"))
                {
                    continue;
                }
                // Takes the number before '%'. For example, "76.67% (23/30)<BR>" gives 76.67.
                // Formatting in calculateGradesByAssignments and parsing here both use the current
                // culture.
                percent = double.Parse(gradeString.Substring(0, fPos));
                if (percent < this._gradePercentMinimum)
                {
                    FileStream fs = new FileStream(Velvito.REPORT_PATH + count++ + ".htm", FileMode.Create, FileAccess.Write);
                    StreamWriter write = new StreamWriter(fs);
                    this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
                    tempBodyTemplate = tempBodyTemplate.Replace("<!--STUDENT_NAME-->", fName + " " + ((string)studentRow["lname"]));
                    tempBodyTemplate = tempBodyTemplate.Replace("<!--GRADE-->", string.Empty + this._gradePercentMinimum + "%");
                    tempBodyTemplate = tempBodyTemplate.Replace("<!--CURRENT_GRADE-->", string.Empty + percent + "%");
                    this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", tempBodyTemplate);
                    if (this._signatureField)
                    {
                        this.reportTemplate = this.reportTemplate.Replace("<!--SIGNATURE-->", DADB.GetReportTemplate(this.SIGNATURE_FIELD));
                    }
                    write.WriteLine(this.reportTemplate);
                    write.Flush();
                    write.Close();
                    fs.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Writes one numbered file per student who has missing assignments, with or without the
        /// _assignmentNumber filter. Each file holds template 2 with the student's name filled in,
        /// followed by the assignment names.
        /// </summary>
        private bool CreateStudentMissingAssignmentReport()
        {
            DataSet resultSet = DADB.GetStudentsInClass(this._classId);
            int count = 1;
            foreach (DataRow studentRow in resultSet.Tables["student_names"].Rows)
            {
                string firstName = (string)studentRow["fname"];
                string lastName = (string)studentRow["lname"];
                this.reportTemplate = Velvito.HTML_DOC;
                this.reportContents = DADB.GetReportTemplate(2);
                this.reportTitle = "<b>Velvito Report</b><BR>Missing Assignment(s)<BR><BR>";
                this.reportContents = this.reportContents.Replace("<!--STUDENT_NAME-->", firstName + " " + lastName);
                DataSet missingAssignments = DADB.GetMissingAssignments(this._classId, firstName, lastName);
                // With a filter set, a student not missing that assignment is skipped before any
                // file is opened.
                if (this._assignmentNumber > 0)
                {
                    bool isMissing = false;
                    foreach (DataRow missingRow in missingAssignments.Tables["missing_assignments"].Rows)
                    {
                        if ((int)missingRow["id"] == this._assignmentNumber)
                        {
                            isMissing = true;
                        }
                    }
                    if (!isMissing)
                    {
                        continue;
                    }
                }
                // Students with nothing missing get no file and use no number.
                if (missingAssignments.Tables["missing_assignments"].Rows.Count > 0)
                {
                    FileStream fs = new FileStream(Velvito.REPORT_PATH + count + ".htm", FileMode.Create, FileAccess.Write);
                    StreamWriter write = new StreamWriter(fs);
                    // Names are appended after the template text, not placed at a marker, one per
                    // line.
                    foreach (DataRow missingRow in missingAssignments.Tables["missing_assignments"].Rows)
                    {
                        if (this._assignmentNumber == 0)
                        {
                            this.reportContents = this.reportContents + ((string)missingRow["name"]) + "<BR>";
                        }
                        else if ((int)missingRow["id"] == this._assignmentNumber)
                        {
                            this.reportContents = this.reportContents + ((string)missingRow["name"]) + "<BR>";
                        }
                    }
                    count++;
                    this.reportTemplate = this.reportTemplate.Replace("<!--TITLE-->", this.reportTitle);
                    this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", this.reportContents);
                    if (this._signatureField)
                    {
                        this.reportTemplate = this.reportTemplate.Replace("<!--SIGNATURE-->", DADB.GetReportTemplate(this.SIGNATURE_FIELD));
                    }
                    write.Write(this.reportTemplate);
                    write.Flush();
                    write.Close();
                    fs.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a bar for each of the student's assignments in the given class, labelled "name
        /// (earned/possible)". When includeWeightName is true, the label also carries the weight
        /// category name.
        /// </summary>
        internal string GetAssignmentGradeGrid(string fName, string lName, int classId, bool includeWeightName)
        {
            string retString = string.Empty;
            DataSet dbSet = DADB.GetAllAssignmentsForStudent(classId, fName, lName);
            foreach (DataRow scoreRow in dbSet.Tables["assignment_scores"].Rows)
            {
                string[] breaker;
                int subjectId = (int)scoreRow["subject_id"];
                string testName = (string)scoreRow["name"];
                string scoredGrade = (string)scoreRow["score"];
                breaker = scoredGrade.Split(new char[] { '/' });
                double correctedTestScore = Math.Round((double.Parse(breaker[0]) / double.Parse(breaker[1])) * 100.0, Velvito.ROUNDING_DIGITS);
                string weightAssignment = string.Empty;
                if (includeWeightName)
                {
                    // An empty weight category, or one that does not read as an integer, adds no
                    // label instead of failing.
                    if (scoreRow["weightcategory"] == DBNull.Value)
                    {
                        weightAssignment = "";
                    }
                    else
                    {
                        int wId = 0;
                        if (int.TryParse(scoreRow["weightcategory"].ToString(), out wId))
                        {
                            weightAssignment = "[Weight: " + DADB.GetWeightNameFromID(wId) + "]";
                        }
                        else
                        {
                            weightAssignment = "";
                        }
                    }
                }                
                retString = retString + this.GetHTMLTable(correctedTestScore, testName + " (" + breaker[0] + "/" + breaker[1] + ") " + weightAssignment);                
            }
            return retString;
        }

        internal string GetClassName()
        {
            return DADB.GetClassFromId(Velvito.SELECTED_CLASS);
        }

        /// <summary>
        /// Computes each student's overall percent in Velvito.SELECTED_CLASS, in the same way as
        /// CreateClassGradeSummary. It returns the bars or notices as a string, and the useNames
        /// argument, not the field, decides whether names appear.
        /// </summary>
        internal string GetClassStudentSummary(bool useNames)
        {
            ArrayList studentsWithGrades = new ArrayList();
            string firstName = string.Empty;
            string lastName = string.Empty;
            StringBuilder classStudentBuilder = new StringBuilder();
            DataSet studentsInClass = DADB.GetStudentsInClass(Velvito.SELECTED_CLASS);
            foreach (DataRow studentRow in studentsInClass.Tables["student_names"].Rows)
            {
                DataSet studentScores;
                firstName = (string)studentRow["fname"];
                lastName = (string)studentRow["lname"];
                studentScores = DADB.GetOverallGradeByAssignmentForStudent(firstName, lastName, Velvito.SELECTED_CLASS);
                double numerator = 0.0;
                double denominator = 0.0;
                foreach (DataRow scoreRow in studentScores.Tables["student_scores"].Rows)
                {
                    string[] split = ((string)scoreRow["score"]).Split(new char[] { '/' });
                    numerator += double.Parse(split[0]);
                    denominator += double.Parse(split[1]);
                }
                StudentWithGrade temp = new StudentWithGrade();
                if (useNames)
                {
                    temp.firstName = firstName;
                    temp.lastName = lastName;
                }
                else
                {
                    temp.firstName = "";
                    temp.lastName = "";
                }
                // Both totals are already 0 here, so a student with no scores still ends up with
                // NaN and gets the notice below.
                if (denominator == 0.0)
                {
                    denominator = 0.0;
                    numerator = 0.0;
                }
                temp.overallGrade = Math.Round((numerator / denominator) * 100.0, Velvito.ROUNDING_DIGITS);
                studentsWithGrades.Add(temp);
            }
            // An empty class returns only the explanatory message.
            if (studentsInClass.Tables["student_names"].Rows.Count == 0)
            {
                classStudentBuilder.Append("There are no student records for this report.<BR>");
                classStudentBuilder.Append("Please either add students to the currently open class, or open an alternate class and recreate this report.");
                return classStudentBuilder.ToString();
            }
            for (int z = 0; z < studentsWithGrades.Count; z++)
            {
                StudentWithGrade student = (StudentWithGrade) studentsWithGrades[z];
                if (student.overallGrade.Equals(double.NaN))
                {
                    classStudentBuilder.Append("<b>" + student.firstName + " " + student.lastName + "</b>&nbsp;&nbsp;[No graded assignments!]<BR>");
                }
                else
                {
                    classStudentBuilder.Append(this.GetHTMLTable(student.overallGrade, student.firstName + " " + student.lastName));
                }
            }
            this.reportTemplate = this.reportTemplate.Replace("<!--BODY-->", this.reportContents);
            return classStudentBuilder.ToString();
        }

        /// <summary>
        /// Returns the same per-subject fragment as CreateClassSubjectSummary, here for
        /// Velvito.SELECTED_CLASS only.
        /// </summary>
        internal string GetClassSubjectSummary()
        {
            ArrayList subjects = DADB.GetSubjectsArrayList(Velvito.SELECTED_CLASS, true);
            DataSet resultSet = DADB.GetAllAssignments(Velvito.SELECTED_CLASS);
            SubjectScores[] scores = new SubjectScores[subjects.Count];
            StringBuilder classSubjectBuilder = new StringBuilder();
            int count = 0;
            foreach (SubjectDO subject in subjects)
            {
                scores[count].subjectId = subject.SUBJECT_ID;
                scores[count].subjectName = subject.SUBJECT_NAME;
                scores[count].numerator = 0.0;
                scores[count].denominator = 0.0;
                foreach (DataRow scoreRow in resultSet.Tables["assignment_scores"].Rows)
                {
                    int sid = (int)scoreRow["subject_id"];
                    if (sid == scores[count].subjectId)
                    {
                        string temp = (string)scoreRow["score"];
                        char[] separator = new char[] { '/' };
                        string[] split = temp.Split(separator);
                        scores[count].numerator += double.Parse(split[0]);
                        scores[count].denominator += double.Parse(split[1]);
                    }
                }
                count++;
            }
            // Only subjects with possible points above 0 produce a bar, rounded to 2 places.
            for (int x = 0; x < scores.Length; x++)
            {
                if (scores[x].denominator > 0.0)
                {
                    double grade = Math.Round((scores[x].numerator / scores[x].denominator) * 100.0, 2);
                    string name = scores[x].subjectName;
                    classSubjectBuilder.Append(this.GetHTMLTable(grade, name));
                }
            }
            return classSubjectBuilder.ToString();
        }

        /// <summary>
        /// Same grouping by assignment id as CreateClassAssignmentSummary, for
        /// Velvito.SELECTED_CLASS, returning the bars instead of writing a file. The same limit
        /// holds: distinct ids must not exceed GetNumberOfAssignments.
        /// </summary>
        internal string GetClassAssignmentSummary()
        {
            int numberOfAssignments = DADB.GetNumberOfAssignments(Velvito.SELECTED_CLASS);
            DataSet resultSet = DADB.GetAllAssignments(Velvito.SELECTED_CLASS);
            AssignmentScores[] assignments = new AssignmentScores[numberOfAssignments];
            StringBuilder classAssignBuilder = new StringBuilder();
            int y = 0;
            while (y < assignments.Length)
            {
                assignments[y] = new AssignmentScores();
                y++;
            }
            int count = 0;
            bool found = false;
            foreach (DataRow scoreRow in resultSet.Tables["assignment_scores"].Rows)
            {
                int idOfAssignment = (int)scoreRow["id"];
                found = false;
                string nameOfAssignment = (string)scoreRow["name"];
                y = 0;
                while (y < assignments.Length)
                {
                    if (idOfAssignment == assignments[y].assignmentId)
                    {
                        string temp = (string)scoreRow["score"];
                        char[] separator = new char[] { '/' };
                        string[] split = temp.Split(separator);
                        assignments[y].numerator += double.Parse(split[0]);
                        assignments[y].denominator += double.Parse(split[1]);
                        found = true;
                        break;
                    }
                    y++;
                }
                if (!found)
                {
                    string[] split = ((string)scoreRow["score"]).Split(new char[] { '/' });
                    assignments[count].assignmentId = idOfAssignment;
                    assignments[count].numerator = double.Parse(split[0]);
                    assignments[count].denominator = double.Parse(split[1]);
                    assignments[count].assignmentName = nameOfAssignment;
                    count++;
                }
            }
            for (y = 0; y < assignments.Length; y++)
            {
                // Unfilled slots and assignments with no possible points give NaN. Slots with a
                // null name are skipped, and named ones with NaN get the text notice.
                double percent = Math.Round((assignments[y].numerator / assignments[y].denominator) * 100.0, 2);
                if (assignments[y].assignmentName != null)
                {
                    if (!percent.Equals(double.NaN))
                    {
                        classAssignBuilder.Append(this.GetHTMLTable(percent, assignments[y].assignmentName));
                    }
                    else
                    {
                        classAssignBuilder.Append("<b>" + assignments[y].assignmentName + "</b>&nbsp;&nbsp;:No graded assignments!");
                    }
                }
            }
            return classAssignBuilder.ToString();
        }

        /// <summary>
        /// Sums earned and possible points over the student's scores in one subject and returns the
        /// percent rounded to 3 places. For example, "8/10" and "9/10" give 85. It returns
        /// double.MinValue when there are no rows. Rows whose possible points total 0 give NaN,
        /// which fails every comparison, so the grade report below never lists it.
        /// </summary>
        private double GetGradeForSubject(string fName, string lName, int subjectId, int classId)
        {
            DataSet subjectGrade = DADB.GetScoresByStudentAndSubject(classId, subjectId, fName, lName);
            if (subjectGrade.Tables["student_scores"].Rows.Count < 1)
            {
                return double.MinValue;
            }
            double testWorth = 0.0;
            double totalTestPoints = 0.0;
            foreach (DataRow scoreRow in subjectGrade.Tables["student_scores"].Rows)
            {
                string[] grade = ((string) scoreRow["score"]).Split(new char[] { '/' });
                testWorth += double.Parse(grade[0]);
                totalTestPoints += double.Parse(grade[1]);
            }
            return Math.Round((testWorth / totalTestPoints) * 100.0, 3);
        }

        internal int GetExcusedAbsenses(string firstName, string lastName, int classId)
        {
            return DADB.GetNumberAbsenses(firstName, lastName, classId, true);
        }

        internal int GetExcusedTardies(string firstName, string lastName, int classId)
        {
            return DADB.GetNumberTardies(firstName, lastName, classId, true);
        }

        /// <summary>
        /// Returns a one-cell table used as a bar. The width is 200 px plus four times the score,
        /// truncated to an int, so 85.7 gives 342 plus 200, which is 542 px. The background image
        /// is chosen by 10-point band: 90 and above, 80 up to 90, 70 up to 80, 60 up to 70, and
        /// below 60. A NaN score matches no band and gets no image.
        /// </summary>
        private string GetHTMLTable(double score, string assignmentName)
        {
            int length = 200 + ((int) (score * 4.0));
            string background = "";
            if (score >= 90.0)
            {
                background = Velvito.STARTUP_PATH + @"\gfx\bargrn.gif";
            }
            else if ((score < 90.0) && (score >= 80.0))
            {
                background = Velvito.STARTUP_PATH + @"\gfx\barygr.gif";
            }
            else if ((score < 80.0) && (score >= 70.0))
            {
                background = Velvito.STARTUP_PATH + @"\gfx\baryel.gif";
            }
            else if ((score < 70.0) && (score >= 60.0))
            {
                background = Velvito.STARTUP_PATH + @"\gfx\barorg.gif";
            }
            else if (score < 60.0)
            {
                background = Velvito.STARTUP_PATH + @"\gfx\barred.gif";
            }
            string bar = "<table style='text-align: left; width: " + length + "px; height: 20px;' border='1' cellpadding='0' cellspacing='0'>";
            bar = bar + "<tr><td height=\"28\" background=\"" + background + "\" style=\"vertical-align: top;\">";
            // The label shows the score with default number formatting, followed by '%'.
            bar = bar + "<small><b>" + assignmentName + ":&nbsp;&nbsp;</b>  " + score + "%</small><br>";
            bar = bar + "</td></tr></table>";
            return bar;
        }

        /// <summary>
        /// Joins the names of the student's missing assignments with &lt;br/&gt; between them and
        /// no trailing break. When there are none, it returns a fixed notice.
        /// </summary>
        internal string GetMissingAssignments(string firstName, string lastName, int classId)
        {
            DataSet resultSet = DADB.GetMissingAssignments(classId, firstName, lastName);
            StringBuilder missingAssignments = new StringBuilder();
            bool hasGottenFirstWithoutComma = false;
            foreach (DataRow missingRow in resultSet.Tables[0].Rows)
            {
                if (hasGottenFirstWithoutComma)
                {
                    missingAssignments.Append("<br/>");
                }
                missingAssignments.Append(missingRow["name"].ToString());
                hasGottenFirstWithoutComma = true;
            }
            if (resultSet.Tables[0].Rows.Count == 0)
            {
                return "[No missing assignments!]";
            }
            return missingAssignments.ToString();
        }

        /// <summary>
        /// The classId argument is ignored, and the grade always comes from
        /// Velvito.SELECTED_CLASS.
        /// </summary>
        internal string GetOverallGrade(string fName, string lName, int classId)
        {
            return this.calculateGradesByAssignments(fName, lName, Velvito.SELECTED_CLASS);
        }

        /// <summary>
        /// Passes the arguments to GetGradeForSubject in its order, subject before class. Returns
        /// double.MinValue when the student has no scores in the subject.
        /// </summary>
        internal double GetOverallGradeForSubject(string fName, string lName, int classId, int subjectId)
        {
            return this.GetGradeForSubject(fName, lName, subjectId, classId);
        }

        /// <summary>
        /// Adds up each weight category's percent multiplied by its share of the grade. For
        /// example, tests at 80% with a 60% weight give 48, and homework at 90% with a 40% weight
        /// gives 36, for 84%. A category with no scores adds nothing, and its share is not given to
        /// the others, so homework alone at 90% gives 36%.
        /// </summary>
        internal string GetOverallWeightedGrade(string firstName, string lastName, int classId)
        {
            double grade = 0.0;

            ArrayList weightNames = DADB.GetWeightsForClass(classId, false);

            foreach (GradeWeight gw in weightNames)
            {
                List<Elvezo.DataObjects.Score> scores = DADB.GetScoresByStudentAndGradeWeight(gw.Id, firstName, lastName, classId);
                if (scores.Count > 0)
                {
                    double numerator = 0;
                    double denominator = 0;
                    foreach (Elvezo.DataObjects.Score s in scores)
                    {
                        string[] split = s.ScoredGrade.Split('/');
                        numerator += double.Parse(split[0]);
                        denominator += double.Parse(split[1]);
                    }
                    // A category whose scores have 0 possible points gives NaN here, and that
                    // carries into the total.
                    grade += ((numerator / denominator) * 100) * (gw.GradePercent / 100.0);
                }
            }

            return Math.Round(grade, Velvito.ROUNDING_DIGITS) + "%";
        }

        internal string GetStudentName(int studentId)
        {
            StudentDO tempDO = DADB.GetStudentName(studentId);
            // The names are joined with a space.
            return (tempDO.FIRST_NAME + " " + tempDO.LAST_NAME);
        }

        /// <summary>
        /// Returns a bar per subject in the given class, using float sums. When the possible total
        /// is 0, it is set to 1 so the division gives 0 instead of NaN.
        /// </summary>
        internal string GetSubjectGradeGrid(string fName, string lName, int classId)
        {
            string retString = string.Empty;
            ArrayList subjects = DADB.GetSubjectsArrayList(classId, true);
            foreach (SubjectDO subject in subjects)
            {
                DataSet scoreSet = DADB.GetScoresByStudentAndSubject(classId, subject.SUBJECT_ID, fName, lName);
                float numerator = 0f;
                float denominator = 0f;
                foreach (DataRow scoreRow in scoreSet.Tables[0].Rows)
                {
                    string[] split = scoreRow["score"].ToString().Split(new char[] { '/' });
                    numerator += float.Parse(split[0]);
                    denominator += float.Parse(split[1]);
                }
                if (denominator == 0.0)
                {
                    denominator = 1f;
                }
                double correctScore = Math.Round((double) ((numerator / denominator) * 100f), Velvito.ROUNDING_DIGITS);
                // A bar appears only if some points were earned or more than 1 point was possible.
                // A subject with no rows ends as 0 of 1 and is left out, and so is a subject whose
                // total is exactly "0/1".
                if ((numerator > 0f) || (denominator > 1f))
                {
                    retString = retString + this.GetHTMLTable(correctScore, subject.SUBJECT_NAME);
                }
            }
            return retString;
        }

        internal int GetUnexcusedAbsenses(string firstName, string lastName, int classId)
        {
            return DADB.GetNumberAbsenses(firstName, lastName, classId, false);
        }

        internal int GetUnexcusedTardies(string firstName, string lastName, int classId)
        {
            return DADB.GetNumberTardies(firstName, lastName, classId, false);
        }

        /// <summary>
        /// Returns a two-column table listing each weight category of the class with its share of
        /// the grade.
        /// </summary>
        internal string GetWeightAndPercentLegend(int classId)
        {
            ArrayList weightNames = DADB.GetWeightsForClass(classId, false);
            StringBuilder legendTable = new StringBuilder();
            legendTable.Append("<table><tr><td><b>Weight Name</b></td><td><b>Percentage of Grade</b></td></tr>");
            foreach (GradeWeight weight in weightNames)
            {
                legendTable.Append("<tr><td>" + weight.GradeName + "</td><td>" + weight.GradePercent + "%</td></tr>");
            }
            return legendTable.Append("</table>").ToString();
        }

        /// <summary>
        /// Returns a bar per weight category that has scores, showing the category's unweighted
        /// percent. For example, "45/50" gives 90. Categories without scores are left out.
        /// </summary>
        internal string GetWeightGradeGrid(string firstName, string lastName, int classId)
        {
            string retString = string.Empty;
            ArrayList weightNames = DADB.GetWeightsForClass(classId, false);
            foreach (GradeWeight weight in weightNames)
            {
                List<Elvezo.DataObjects.Score> scores = DADB.GetScoresByStudentAndGradeWeight(weight.Id, firstName, lastName, classId);
                double correctedTestScore = 0;
                if (scores.Count > 0)
                {
                    double numerator = 0;
                    double denominator = 0;
                    foreach (Elvezo.DataObjects.Score s in scores)
                    {
                        string[] split = s.ScoredGrade.Split('/');
                        numerator += double.Parse(split[0]);
                        denominator += double.Parse(split[1]);
                    }
                    correctedTestScore = Math.Round((numerator / denominator) * 100.0, Velvito.ROUNDING_DIGITS);
                    retString += GetHTMLTable(correctedTestScore, weight.GradeName);
                }
            }
            return retString;
        }
    }
}
