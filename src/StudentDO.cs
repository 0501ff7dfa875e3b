using System;

namespace Elvezo
{
	/// <summary>
	/// Data object holding a student's details.
	/// </summary>
	public class StudentDO
	{
		private string _studentFName;
		private string _studentMName;
		private string _studentLName;
		private string _studentAddress1;
		private string _studentAddress2;
		private string _studentCity;
		private string _studentState;
		private string _studentZipcode;
		private string _studentCountry;
		private string _studentPhone;
		private string _studentEmail;
		private string _studentURL;
		private string _studentGWName;
		private string _studentNotes;
		private int	   _id;
		private int	   _classId;

		/// <summary>
		/// Initialize the student's info to a particular class.
		/// </summary>
		/// <param name="classId">ID from DB of the student class.</param>
		public StudentDO(int classId)
		{
			CLASS_ID = classId;
		}//ctor with classId

		public int CLASS_ID
		{
			get{return _classId;}
			set{_classId = value;}
		}

		public string FIRST_NAME
		{
			get{return _studentFName;}
			set{_studentFName = value;}
		}//FIRST_NAME

		public string LAST_NAME
		{
			get{return _studentLName;}
			set{_studentLName = value;}
		}//LAST_NAME

		/// <summary>
		/// Null assigned to this and the other contact fields below is stored as an empty string,
		/// so once set they never read back as null. First and last name keep null as given.
		/// </summary>
		public string MIDDLE_NAME
		{
			get{return _studentMName;}
			set{if (value == null)
				{
					_studentMName = String.Empty;
				}//if..
				else
				{
					_studentMName = value;
				}//else..
			}//set..
		}//MIDDLE_NAME

		public string ADDRESS_1
		{
			get{return _studentAddress1;}
			set{if (value == null)
				{
					_studentAddress1 = String.Empty;
				}//if..
				else
				{
					_studentAddress1 = value;
				}//else..
			}//set..
		}//ADDRESS_1

		public string ADDRESS_2
		{
			get{return _studentAddress2;}
			set{if (value == null)
				{
					_studentAddress2 = String.Empty;
				}//if..
				else
				{
					_studentAddress2 = value;
				}//else..
			}//set..
		}//ADDRESS_2

		public string CITY
		{
			get{return _studentCity;}
			set{if (value == null)
				{
					_studentCity = String.Empty;
				}//if..
				else
				{
					_studentCity = value;
				}//else..
			}//set..
		}//CITY

		public string STATE
		{
			get{return _studentState;}
			set{if (value == null)
				{
					_studentState = String.Empty;
				}//if..
				else
				{
					_studentState = value;
				}//else..
			}//set..
		}//STATE

		public string ZIPCODE
		{
			get{return _studentZipcode;}
			set{if (value == null)
				{
					_studentZipcode = String.Empty;
				}//if..
				else
				{
					_studentZipcode = value;
				}//else..
			}//set..
		}//ZIPCODE

		public string COUNTRY
		{
			get{return _studentCountry;}
			set{if (value == null)
				{
					_studentCountry = String.Empty;
				}//if..
				else
				{
					_studentCountry = value;
				}//else..
			}//set..
		}//COUNTRY

		public string PHONE
		{
			get{return _studentPhone;}
			set{if (value == null)
				{
					_studentPhone = String.Empty;
				}//if..
				else
				{
					_studentPhone = value;
				}//else..
			}//set..
		}//PHONE

		public string EMAIL
		{
			get{return _studentEmail;}
			set{if (value == null)
				{
					_studentEmail = String.Empty;
				}//if..
				else
				{
					_studentEmail = value;
				}//else..
			}//set..
		}//EMAIL

		public string URL
		{
			get{return _studentURL;}
			set{if (value == null)
				{
					_studentURL = String.Empty;
				}//if..
				else
				{
					_studentURL = value;
				}//else..
			}//set..
		}//URL

		public string VELVITO_NAME
		{
			get{return _studentGWName;}
			set{if (value == null)
				{
					_studentGWName = String.Empty;
				}//if..
				else
				{
					_studentGWName = value;
				}//else..
			}//set..
		}//VELVITO_NAME

		public string NOTES
		{
			get{return _studentNotes;}
			set{if (value == null)
				{
					_studentNotes = String.Empty;
				}//if..
				else
				{
					_studentNotes = value;
				}//else..
			}//set..
		}//NOTES

		public int ID
		{
			get{return _id;}
			set{_id = value;}
		}//ID

		public string FULL_NAME
		{
			// Built from first and last name only; a null part simply adds nothing, leaving a
			// stray space.
			get{return (FIRST_NAME + " " + LAST_NAME);}
		}//FULL_NAME

		/// <summary>
		/// Returns whatever DADB.SaveNewStudent returns for this object, using its current field
		/// values.
		/// </summary>
		public int SaveStudent()
		{
			return DADB.SaveNewStudent(this);
		}//SaveStudent()

		public int UpdateStudent()
		{
			return DADB.UpdateStudent(this);
		}//UpdateStudent()

		/// <summary>
		/// Determines whether this student already exists.
		/// </summary>
		public static bool IsDupInClass(int classId, string studentFirst, string studentLast)
		{
			return DADB.IsStudentDuplicate(classId, studentFirst, studentLast);
		}//IsDupInClass(..)

	}//class
}//namespace
