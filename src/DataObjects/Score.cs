/*
 * Score holds one student's result on one assignment: the student's names, the class and
 * assignment ids, the grade as text, the date it was received and a non-graded flag. Its
 * properties are plain get/set pairs over private fields, with no checks.
 */
using System;

namespace Elvezo.DataObjects
{
    public class Score
    {
        public Score()
        {
            // Creates an empty Assignment, so Assignment is not null after construction unless a
            // caller later sets it to null.
            _assignment = new Assignment();
        }

        private Assignment _assignment;
        public Assignment Assignment
        {
            get { return _assignment; }
            set { _assignment = value; }
        }

        private string _studentFirstName;
        public string StudentFirstName
        {
            get { return _studentFirstName; }
            set { _studentFirstName = value; }
        }

        private string _studentLastName;
        public string StudentLastName
        {
            get { return _studentLastName; }
            set { _studentLastName = value; }
        }

        private int _classId;
        public int ClassId
        {
            get { return _classId; }
            set { _classId = value; }
        }

        /// <summary>
        /// This id is stored apart from the Assignment object, and nothing here keeps the two in
        /// step.
        /// </summary>
        private int _assignmentId;
        public int AssignmentId
        {
            get { return _assignmentId; }
            set { _assignmentId = value; }
        }

        /// <summary>
        /// The grade is kept as text, not as a number, and ScoredGrade reads and writes this field.
        /// </summary>
        private string _score;
        public string ScoredGrade
        {
            get { return _score; }
            set { _score = value; }
        }

        private DateTime _dateReceived;
        public DateTime DateReceived
        {
            get { return _dateReceived; }
            set { _dateReceived = value; }
        }

        private bool _nonGraded;
        public bool NonGraded
        {
            get { return _nonGraded; }
            set { _nonGraded = value; }
        }
    }
}
