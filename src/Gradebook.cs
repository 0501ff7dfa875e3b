/*
 * Builds an in-memory gradebook table for one class and computes each student's grade text into
 * it. The classId constructor loads the column headers and raw scores through DADB.
 * CreateGradebookDataSet then creates the "gradebook" table: the name columns, grade columns
 * chosen by the display type, one column per assignment header, one row per student, and the
 * scores. calculateGrades writes into that table, so it must run after CreateGradebookDataSet. The
 * whole-class overload fills every row, and the other overload refreshes one row by index. Every
 * grade mode parses scores as "earned/possible" text, sums both parts and reports unparsable
 * scores through ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;
using Elvezo.DataObjects;

namespace Elvezo.DataObjects
{
    /// <summary>
    /// The display type is set only in the constructor, so the grade columns CreateGradebookDataSet
    /// adds are always the ones the calculate methods write to.
    /// </summary>
    public class Gradebook
    {
        /// <summary>
        /// Scores as loaded by the classId constructor; they are only exposed through GRADES, while
        /// every calculation queries DADB again.
        /// </summary>
        private DataSet _studentScores;
        /// <summary>
        /// Header names from DADB; entries before index 2 are skipped when columns are built,
        /// because the table adds its own two name columns first.
        /// </summary>
        private string[] _gradeBookHeaders;
        /// <summary>
        /// Stays null after the classId constructor until CreateGradebookDataSet assigns it; it is
        /// reachable both directly and through FULL_CLASS_GRADEBOOK.
        /// </summary>
        public DataSet _fullGradebook;
        /// <summary>
        /// Selects both which grade columns CreateGradebookDataSet adds and which calculation
        /// calculateGrades runs.
        /// </summary>
        private GRADE_DISPLAY_TYPE _overallGradeDisplay;
        private int _classId;
        /// <summary>
        /// Gains one message per unparsable score, with no separator between messages; each
        /// calculateGrades call clears it first.
        /// </summary>
        private string _errMsg;

        public Gradebook(int classId, GRADE_DISPLAY_TYPE type)
        {
            _overallGradeDisplay = type;
            _classId = classId;
            _gradeBookHeaders = DADB.GetGradebookHeaders(classId);
            _studentScores = DADB.GetStudentAssignmentScores(classId);
        }
        /// <summary>
        /// Makes an empty gradebook with class id 0 and no database calls; the two empty headers
        /// mean the header loop in CreateGradebookDataSet adds no assignment columns.
        /// </summary>
        public Gradebook()
        {
            _classId = 0;
            _gradeBookHeaders = new string[2] { "", "" };
            _studentScores = new DataSet();
            _fullGradebook = new DataSet();
        }

        public DataSet FULL_CLASS_GRADEBOOK 
        { 
            get 
            {
                return _fullGradebook;
            } 
        }

        public string ErrorMessage
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }

        public string[] GRADEBOOK_COLUMN_NAMES
        {
            get
            {
                return _gradeBookHeaders;
            }
        }

        public DataSet GRADES
        {
            get
            {
                return _studentScores;
            }
        }

        public int CLASS_ID
        {
            get
            {
                return _classId;
            }
        }

        /// <summary>
        /// Replaces _fullGradebook with a newly built table, so any grades calculated before are
        /// gone until calculateGrades runs again.
        /// </summary>
        public void CreateGradebookDataSet()
        {
            DataSet fullClass = new DataSet();
            DataTable gradebook = new DataTable("gradebook");
            gradebook.Columns.Add("first name");
            gradebook.Columns.Add("last name");

            int i = 2;

            switch (_overallGradeDisplay)
            {
                case GRADE_DISPLAY_TYPE.NODISPLAY:
                    break;
                // OVERALL_BY_ASSIGNMENTS and OVERALL_BY_WEIGHT share the single "[overall grade]"
                // column that their calculations write.
                case GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS:
                    i++;
                    gradebook.Columns.Add("[overall grade]");
                    break;
                // One column per subject, named "[" + subject + " grade]"; for example, subjects
                // Math and Art give "[Math grade]" and "[Art grade]", the exact names
                // calculateGradesBySubjects writes to.
                case GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS:
                    string[] subjects = DADB.GetSubjectsInClass(_classId);
                    for (int j = 0; j < subjects.Length; j++)
                    {
                        gradebook.Columns.Add("[" + subjects[j] + " grade]");
                    }
                    i += subjects.Length;
                    break;
                case GRADE_DISPLAY_TYPE.OVERALL_BY_WEIGHT:
                    i++;
                    gradebook.Columns.Add("[overall grade]");
                    break;
            }

            // A header that equals an existing column name, such as "first name", makes
            // Columns.Add throw DuplicateNameException.
            for (i = 2; i < _gradeBookHeaders.Length; i++)
            {
                gradebook.Columns.Add(_gradeBookHeaders[i], typeof(string));
            }

            DataSet studentDataSet = DADB.GetStudentsInClass(_classId);
            // Each student row starts with only the two names set; every grade and score cell
            // stays DBNull until it is filled.
            foreach (System.Data.DataRow row in studentDataSet.Tables["student_names"].Rows)
            {
                gradebook.Rows.Add((string)row["fname"], (string)row["lname"]);
            }

            for (int i2 = 0; i2 < gradebook.Rows.Count; i2++)
            {
                string firstName = (string)gradebook.Rows[i2]["first name"];
                string lastName = (string)gradebook.Rows[i2]["last name"];
                // One DADB query per student row, keyed by class and the first and last name read
                // back from the row.
                DataSet scoresDataSet = DADB.GetStudentScoresByClass(_classId, firstName, lastName);
                foreach (DataRow r in scoresDataSet.Tables["student_scores"].Rows)
                {
                    // Each score goes into the column named after its assignment; a name not among
                    // the headers throws here. A null score leaves the cell empty.
                    gradebook.Rows[i2][(string)r["name"]] = r["score"];
                }
            }

            fullClass.Tables.Add(gradebook);
            _fullGradebook = fullClass;
        }

        /// <summary>
        /// Clears ErrorMessage, then recomputes the grade columns of every row in the built table;
        /// NODISPLAY writes nothing.
        /// </summary>
        public void calculateGrades()
        {
            ErrorMessage = string.Empty;
            switch (_overallGradeDisplay)
            {
                case GRADE_DISPLAY_TYPE.NODISPLAY:
                    break;
                case GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS:
                    calculateGradesByAssignments();
                    break;
                case GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS:
                    calculateGradesBySubjects();
                    break;
                case GRADE_DISPLAY_TYPE.OVERALL_BY_WEIGHT:
                    calculateGradesByWeight();
                    break;
            }
        }
        /// <summary>
        /// calculates a student's grade
        /// </summary>
        /// <param name="fName"></param>
        /// <param name="lName"></param>
        /// <param name="rowIndex"> row index of the student row in the gradebook </param>
        public void calculateGrades(string fName, string lName, int rowIndex)
        {
            // Same dispatch as the whole-class overload, but only row rowIndex is written; the
            // names select the scores and the index selects the row, so both must refer to the
            // same student.
            ErrorMessage = string.Empty;
            switch (_overallGradeDisplay)
            {
                case GRADE_DISPLAY_TYPE.NODISPLAY:
                    break;
                case GRADE_DISPLAY_TYPE.OVERALL_BY_ASSIGNMENTS:
                    calculateGradesByAssignments(fName, lName, rowIndex);
                    break;
                case GRADE_DISPLAY_TYPE.OVERALL_BY_SUBJECTS:
                    calculateGradesBySubjects(fName, lName, rowIndex);
                    break;
                case GRADE_DISPLAY_TYPE.OVERALL_BY_WEIGHT:
                    calculateGradesByWeight(fName, lName, rowIndex);
                    break;
            }
        }

        /// <summary>
        /// For each student, every weight with at least one score adds its percentage times
        /// GradePercent/100, and weights with no scores add nothing. Example: a weight of 40 with
        /// 8/10 and 6/10 gives 14/20 = 70%, times 0.4 = 28; a weight of 60 with 45/50 gives 90% ×
        /// 0.6 = 54; the cell becomes "82%".
        /// </summary>
        private void calculateGradesByWeight()
        {
            // Weights are fetched once and reused for every student row.
            ArrayList weights = DADB.GetWeightsForClass(_classId, false);
            double overallGrade = 0;
            double yourPoints, totalPoints;
            foreach (DataRow r in _fullGradebook.Tables["gradebook"].Rows)
            {
                string fName = (string)r["first name"];
                string lName = (string)r["last name"];
                foreach(GradeWeight w in weights)
                {
                    List<Score> scoresInThisWeight = DADB.GetScoresByStudentAndGradeWeight(w.Id, fName, lName, CLASS_ID);
                    if (scoresInThisWeight.Count > 0)
                    {
                        totalPoints = 0;
                        yourPoints = 0;
                        foreach (Score s in scoresInThisWeight)
                        {
                            // "8/10" splits into "8" and "10"; text without a slash gives one
                            // element, so points[1] throws and the catch reports it.
                            string[] points = s.ScoredGrade.Split('/');
                            try
                            {
                                // The numerator is added only once the denominator has parsed
                                // too, so an invalid score adds to neither sum.
                                double earned = Double.Parse(points[0]);
                                totalPoints += Double.Parse(points[1]);
                                yourPoints += earned;
                            }
                            catch
                            {
                                ErrorMessage += "Student " + fName + " " + lName + " has an invalid grade!";
                            }
                        }
                        overallGrade += ((yourPoints / totalPoints * 100) * (w.GradePercent / 100.0));
                    }
                }
                r["[overall grade]"] = Math.Round(overallGrade,Velvito.ROUNDING_DIGITS) + "%";
                // overallGrade is declared outside the row loop, so it is reset here before the
                // next student.
                overallGrade = 0;
            }
        }

        /// <summary>
        /// Single-row form of the weight calculation, using the same sums and formula; overallGrade
        /// is local to the call, so there is no running total to reset.
        /// </summary>
        private void calculateGradesByWeight(string fName, string lName, int rowIndex)
        {
            ArrayList weights = DADB.GetWeightsForClass(_classId, false);
            double overallGrade = 0;
            double yourPoints, totalPoints;
            foreach (GradeWeight w in weights)
            {
                List<Score> scoresInThisWeight = DADB.GetScoresByStudentAndGradeWeight(w.Id, fName, lName, CLASS_ID);
                if (scoresInThisWeight.Count > 0)
                {
                    totalPoints = 0;
                    yourPoints = 0;
                    foreach (Score s in scoresInThisWeight)
                    {
                        string[] points = s.ScoredGrade.Split('/');
                        try
                        {
                            double earned = Double.Parse(points[0]);
                            totalPoints += Double.Parse(points[1]);
                            yourPoints += earned;
                        }
                        catch
                        {
                            this.ErrorMessage += "Student " + fName + " " + lName + " has an invalid grade!";
                        }
                    }
                    overallGrade += ((yourPoints / totalPoints * 100) * (w.GradePercent / 100.0));
                }
            }
            double totalGrade = Math.Round(overallGrade, Velvito.ROUNDING_DIGITS);
            _fullGradebook.Tables["gradebook"].Rows[rowIndex]["[overall grade]"] = string.Empty + totalGrade + "%";
        }

        /// <summary>
        /// Totals all of one student's assignment scores into a single ratio. Only non-null scores
        /// with a slash at index 1 or later count, so a score with no slash, or one starting with
        /// "/", is skipped without any message. Example: "18/20" and "7/10" sum to 25/30; that is
        /// 83.33…%, rounded to ROUNDING_DIGITS places and written as "…% (25/30)".
        /// </summary>
        private void calculateGradesByAssignments(string fName, string lName, int rowIndex )
        {
            double yourPoints = 0;
            double totalPoints = 0;
            DataSet dataSet = DADB.GetOverallGradeByAssignmentForStudent(fName, lName, CLASS_ID);
            if (dataSet.Tables["student_scores"].Rows.Count <= 0)
            {
                // No scores left: the cell is emptied, as it is when the class is opened.
                _fullGradebook.Tables["gradebook"].Rows[rowIndex]["[overall grade]"] = DBNull.Value;
            }
            else
            {
                if (dataSet == null)
                {
                    return;
                }
                for (int i2 = 0; i2 < dataSet.Tables["student_scores"].Rows.Count; i2++)
                {
                    if (dataSet.Tables["student_scores"].Rows[i2]["score"] != DBNull.Value)
                    {
                        string score = (string)dataSet.Tables["student_scores"].Rows[i2]["score"];
                        // IndexOf at 1 or more requires at least one character before the first
                        // slash.
                        if (score.IndexOf('/') >= 1)
                        {
                            string[] grade = score.Split('/');
                            // As in the whole-class version, a non-numeric part is reported and
                            // adds to neither sum.
                            try
                            {
                                double earned = Double.Parse(grade[0]);
                                totalPoints += Double.Parse(grade[1]);
                                yourPoints += earned;
                            }
                            catch
                            {
                                ErrorMessage += "Student " + fName + " " + lName + " has an invalid grade!";
                            }
                        }
                    }
                }
                double totalGrade = Math.Round((yourPoints / totalPoints) * 100, Velvito.ROUNDING_DIGITS);
                _fullGradebook.Tables["gradebook"].Rows[rowIndex]["[overall grade]"] = string.Empty + totalGrade + "% (" + yourPoints + "/" + totalPoints + ")";
            }
        }

        /// <summary>
        /// Whole-class form of the assignment total. A student with no scores gets nothing written,
        /// so the cell keeps its earlier value, which right after CreateGradebookDataSet is DBNull.
        /// </summary>
        private void calculateGradesByAssignments()
        {
            double yourPoints = 0;
            double totalPoints = 0;
            foreach (DataRow r in _fullGradebook.Tables["gradebook"].Rows)
            {
                string fName = (string)r["first name"];
                string lName = (string)r["last name"];
                // The sums are declared outside the row loop, so they must be reset for each
                // student or one student's points would carry into the next.
                yourPoints = 0;
                totalPoints = 0;
                DataSet dataSet = DADB.GetOverallGradeByAssignmentForStudent(fName, lName, CLASS_ID);
                if (dataSet.Tables["student_scores"].Rows.Count <= 0)
                {
                }
                else
                {
                    if (dataSet == null)
                    {
                        continue;
                    }
                    for (int i2 = 0; i2 < dataSet.Tables["student_scores"].Rows.Count; i2++)
                    {
                        if (dataSet.Tables["student_scores"].Rows[i2]["score"] != DBNull.Value)
                        {
                            string score = (string)dataSet.Tables["student_scores"].Rows[i2]["score"];
                            if (score.IndexOf('/') >= 1)
                            {
                                string[] grade = score.Split('/');
                                try
                                {
                                    double earned = Double.Parse(grade[0]);
                                    totalPoints += Double.Parse(grade[1]);
                                    yourPoints += earned;
                                }
                                catch
                                {
                                    ErrorMessage += "Student " + fName + " " + lName + " has an invalid grade!";
                                }
                            }
                        }
                    }
                    double totalGrade = Math.Round((yourPoints / totalPoints) * 100, Velvito.ROUNDING_DIGITS);
                    r["[overall grade]"] = string.Empty + totalGrade + "% (" + yourPoints + "/" + totalPoints + ")";
                }
            }
        }

        /// <summary>
        /// For each subject in the class, totals the student's scores in that subject and writes
        /// "percent (earned/possible)" to that subject's column. Unlike the assignment mode, a
        /// score without a slash is reported through ErrorMessage rather than skipped. Example:
        /// 9/10 and 3/5 in one subject give 12/15, written as "80% (12/15)".
        /// </summary>
        private void calculateGradesBySubjects(string fName, string lName, int rowIndex)
        {
            // Each subject name selects a "[subject grade]" column, so this list must match the
            // one used when the columns were built.
            string[] subjects = DADB.GetSubjectsInClass(_classId);
            for (int j = 0; j < subjects.Length; j++)
            {
                DataSet studentScoresInSubject = DADB.GetScoresByStudentAndSubject(CLASS_ID, subjects[j], fName, lName);
                if (studentScoresInSubject.Tables["student_scores"].Rows.Count > 0)
                {
                    double totalPoints = 0;
                    double yourPoints = 0;
                    foreach (DataRow studentScore in studentScoresInSubject.Tables["student_scores"].Rows)
                    {
                        // A DBNull score becomes empty text, which fails to parse in the try block
                        // and is reported through ErrorMessage.
                        string[] result = studentScore["score"].ToString().Split('/');
                        try
                        {
                            double earned = Double.Parse(result[0]);
                            totalPoints += Double.Parse(result[1]);
                            yourPoints += earned;
                        }
                        catch
                        {
                            ErrorMessage += "Student " + fName + " " + lName + " has an invalid grade!";
                        }
                    }
                    double totalGrade = Math.Round(yourPoints / totalPoints * 100, Velvito.ROUNDING_DIGITS);
                    _fullGradebook.Tables["gradebook"].Rows[rowIndex]
                        ["[" + subjects[j] + " grade]"] = string.Empty + totalGrade + "% (" + yourPoints + "/" + totalPoints + ")";
                }
                else
                {
                    // No scores left in this subject: its cell is emptied, as when the class is opened.
                    _fullGradebook.Tables["gradebook"].Rows[rowIndex]["[" + subjects[j] + " grade]"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Whole-class subject version: the subject list is fetched once for all rows, and a
        /// subject with no scores leaves its cell unchanged because there is no branch that clears
        /// it.
        /// </summary>
        private void calculateGradesBySubjects()
        {
            string[] subjects = DADB.GetSubjectsInClass(_classId);
            foreach (DataRow r in _fullGradebook.Tables["gradebook"].Rows)
            {
                string fName = (string)r["first name"];
                string lName = (string)r["last name"];
                for (int j = 0; j < subjects.Length; j++)
                {
                    DataSet studentScoresInSubject = DADB.GetScoresByStudentAndSubject(CLASS_ID, subjects[j], fName, lName);
                    if (studentScoresInSubject.Tables["student_scores"].Rows.Count > 0)
                    {
                        double totalPoints = 0;
                        double yourPoints = 0;
                        foreach (DataRow studentScore in studentScoresInSubject.Tables["student_scores"].Rows)
                        {
                            string[] result = studentScore["score"].ToString().Split('/');
                            try
                            {
                                double earned = Double.Parse(result[0]);
                                totalPoints += Double.Parse(result[1]);
                                yourPoints += earned;
                            }
                            catch
                            {
                                ErrorMessage += "Student " + fName + " " + lName + " has an invalid grade!";
                            }
                        }
                        double totalGrade = Math.Round(yourPoints/totalPoints * 100, Velvito.ROUNDING_DIGITS);
                        r["[" + subjects[j] + " grade]"] = string.Empty + totalGrade + "% (" + yourPoints + "/" + totalPoints + ")";
                    }
                }
            }
        }

        /// <summary>
        /// Writes only through DADB; the in-memory table and its grades are not updated, so a
        /// caller who wants them current must rebuild the table or recalculate the affected row.
        /// </summary>
        public void updateStudentGrade(string fName, string lName, string assignment, string score)
        {
            DADB.UpdateStudentGrade(CLASS_ID, fName, lName, assignment, score);
        }

        /// <summary>
        /// Like the update, this changes only the stored data; the deleted score stays visible in
        /// the built table until it is rebuilt.
        /// </summary>
        public void deleteStudentGrade(string fName, string lName, string assignment, string score)
        {
            DADB.DeleteStudentGrade(CLASS_ID, fName, lName, assignment, score);
        }

        /// <summary>
        /// Adds the score through DADB only; the table shows it after CreateGradebookDataSet runs
        /// again, and the grades after a recalculation.
        /// </summary>
        public void insertStudentGrade(string fName, string lName, string assignment, string score)
        {
            DADB.AddStudentGrade(CLASS_ID, fName, lName, assignment, score);
        }
    }
}
