/*
 * Carries one parent's contact details for a student in a class and hands itself to DADB to insert
 * or update. The constructor sets the class and student ids, and ID reads 0 until it is assigned.
 * Most string setters turn null into an empty string, but FIRST_NAME and LAST_NAME store null as
 * given. A field that is never assigned still reads as null.
 */
namespace Elvezo
{
	public class ParentDO
	{
		private string _parentFName;
		private string _parentMName;
		private string _parentLName;
		private string _parentAddress1;
		private string _parentAddress2;
		private string _parentCity;
		private string _parentState;
		private string _parentZipcode;
		private string _parentCountry;
		private string _parentPhone;
		private string _parentEmail;
		private string _parentURL;
		private string _parentGWName;
		private string _parentNotes;
		private int _classId;
		private string _relationship;
		private int _studentId;
		private int _id;
		
		public ParentDO( int classId, int studentId )
		{			
			CLASS_ID = classId;
			STUDENT_ID = studentId;
		}

		public int CLASS_ID
		{
			get
			{
				return _classId;
			}
			set
			{
				_classId = value;
			}
		}

		/// <summary>
		/// There is no null check here, unlike the later fields, so a null first name is stored as
		/// is.
		/// </summary>
		public string FIRST_NAME
		{
			get
			{
				return _parentFName;
			}
			set
			{
				_parentFName = value;
			}
		}

		public string LAST_NAME
		{
			get
			{
				return _parentLName;
			}
			set
			{
				_parentLName = value;
			}
		}

		public string MIDDLE_NAME
		{
			get
			{
				return _parentMName;
			}
			set
			{
				// The same null-to-empty rule repeats in every setter from here through
				// RELATIONSHIP.
				if( value == null )
					_parentMName = "";
				else
					_parentMName = value;
			}
		}

		public string ADDRESS_1
		{
			get
			{
				return _parentAddress1;
			}
			set
			{
				if( value == null )
					_parentAddress1 = "";
				else
					_parentAddress1 = value;
			}
		}

		public string ADDRESS_2
		{
			get
			{
				return _parentAddress2;
			}
			set
			{
				if( value == null )
					_parentAddress2 = "";
				else
					_parentAddress2 = value;
			}
		}

		public string CITY
		{
			get
			{
				return _parentCity;
			}
			set
			{
				if( value == null )
					_parentCity = "";
				else
					_parentCity = value;
			}
		}

		public string STATE
		{
			get
			{
				return _parentState;
			}
			set
			{
				if( value == null )
					_parentState = "";
				else
					_parentState = value;
			}
		}

		public string ZIPCODE
		{
			get
			{
				return _parentZipcode;
			}
			set
			{
				if( value == null )
					_parentZipcode = "";
				else
					_parentZipcode = value;
			}
		}

		public string COUNTRY
		{
			get
			{
				return _parentCountry;
			}
			set
			{
				if( value == null )
					_parentCountry = "";
				else
					_parentCountry = value;
			}
		}

		public string PHONE
		{
			get
			{
				return _parentPhone;
			}
			set
			{
				if( value == null )
					_parentPhone = "";
				else
					_parentPhone = value;
			}
		}

		public string EMAIL
		{
			get
			{
				return _parentEmail;
			}
			set
			{
				if( value == null )
					_parentEmail = "";
				else
					_parentEmail = value;
			}
		}

		public string URL
		{
			get
			{
				return _parentURL;
			}
			set
			{
				if( value == null )
					_parentURL = "";
				else
					_parentURL = value;
			}
		}

		public string VELVITO_NAME
		{
			get
			{
				return _parentGWName;
			}
			set
			{
				if( value == null )
					_parentGWName = "";
				else
					_parentGWName = value;
			}
		}

		public string NOTES
		{
			get
			{
				return _parentNotes;
			}
			set
			{
				if( value == null )
					_parentNotes = "";
				else
					_parentNotes = value;
			}
		}
		
		public string RELATIONSHIP
		{
			get
			{
				return _relationship;
			}
			set
			{
				if( value == null )
					_relationship = "";
				else
					_relationship = value;
			}
		}

		public int STUDENT_ID
		{
			get
			{
				return _studentId;
			}
			set
			{
				_studentId = value;
			}
		}

		/// <summary>
		/// The constructor does not set this, so it reads 0 until assigned.
		/// </summary>
		public int ID
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public void SaveParent()
		{
			// Passes the whole object, so every property that should be stored must be set before
			// this call.
			DADB.SaveParent( this );
		}

		public void UpdateParent()
		{
			// Like SaveParent, this sends the property values as they stand; nothing here checks
			// that ID has been set.
			DADB.UpdateParent( this );
		}

		public void DeleteParent()
		{

		}
		
	}
}
