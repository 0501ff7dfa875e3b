/*
 * Holds one reminder as plain get/set properties: its own ID, a lesson plan ID and name, a class
 * ID, and the date and time of the reminder.
 */
namespace Elvezo
{
    using System;

    public class ReminderLPDO
    {
        private int _id;
        private int _classId;
        private int _lpid;
        private DateTime _reminderTime;
        private string _lpName;

        /// <summary>
        /// Leaves every field at its default, so the IDs are zero, the date is DateTime.MinValue
        /// and the name is null until set.
        /// </summary>
        public ReminderLPDO()
        {
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int LESSON_PLAN_ID
        {
            get { return _lpid; }
            set { _lpid = value; }
        }

        public int CLASS_ID
        {
            get { return _classId; }
            set { _classId = value; }
        }

        public DateTime REMINDER_DATE
        {
            get { return _reminderTime; }
            set { _reminderTime = value; }
        }

        public string LP_NAME
        {
            get { return _lpName; }
            set { _lpName = value; }
        }
    }
}
