/*
 * Holds one assignment's record as plain fields behind get/set properties, with no validation; a
 * new instance has zero ids and weight category, a null name, Graded false and DueDate equal to
 * DateTime.MinValue.
 */
using System;

namespace Elvezo
{
	namespace DataObjects
	{
		public class Assignment
		{
			private int _id;
			private int _classId;
			private string _name;
			private int _subjectId;
			private bool _graded;
			private DateTime _dueDate;
			private int _weightCategory;

			public int Id
			{
				get{ return _id; }
				set{ _id = value; }
			}

			public int ClassId
			{
				get{ return _classId; }
				set{ _classId = value; }
			}

			public string Name
			{
				get{ return _name; }
				set{ _name = value; }
			}

			public int SubjectId
			{
				get{ return _subjectId; }
				set{ _subjectId = value; }
			}

			public bool Graded
			{
				get{ return _graded; }
				set{ _graded = value; }
			}

			public DateTime DueDate
			{
				get{ return _dueDate; }
				set{ _dueDate = value; }
			}

			public int WeightCategory
			{
				get{ return _weightCategory; }
				set{ _weightCategory = value; }
			}
		
			/// <summary>
			/// The constructor sets nothing, so callers must assign every property they rely on.
			/// </summary>
			public Assignment()
			{
			}
		}
	}
}
