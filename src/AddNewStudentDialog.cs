/*
 * Edits one StudentDO and at most one ParentDO through two tab pages, in a mode chosen by the
 * constructor used. The parameterless constructor hides the student picker and starts from a blank
 * student in the open class. The id constructor fills the picker, whose SelectedIndexChanged
 * handler StudentChanged loads the chosen records and shows them through ShowStudent. SaveClicked
 * checks the names and copies the fields back with ReadStudent and ReadParent. It then saves or
 * updates the student before the parent, because a new parent is built from the student's id.
 */
using System;
using System.Windows.Forms;

namespace Elvezo
{
	/// <summary>
	/// Adds a student, with one parent, to the open class; given a student id it shows the open
	/// class's students and updates the chosen one. Its callers refresh nothing, so after saving
	/// the dialog reloads the gradebook and attendance itself.
	/// </summary>
	public class AddNewStudentDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label _labelSelectStudent;
		private System.Windows.Forms.ComboBox _comboStudents;
		private System.Windows.Forms.TabControl _tabStudentParent;
		private System.Windows.Forms.TabPage _tabPageStudent;
		private System.Windows.Forms.TabPage _tabPageParent;
		private System.Windows.Forms.Label _labelStudentFirstName;
		private System.Windows.Forms.TextBox _textStudentFirstName;
		private System.Windows.Forms.Label _labelStudentMiddleName;
		private System.Windows.Forms.TextBox _textStudentMiddleName;
		private System.Windows.Forms.Label _labelStudentLastName;
		private System.Windows.Forms.TextBox _textStudentLastName;
		private System.Windows.Forms.Label _labelStudentAddress1;
		private System.Windows.Forms.TextBox _textStudentAddress1;
		private System.Windows.Forms.Label _labelStudentAddress2;
		private System.Windows.Forms.TextBox _textStudentAddress2;
		private System.Windows.Forms.Label _labelStudentCity;
		private System.Windows.Forms.TextBox _textStudentCity;
		private System.Windows.Forms.Label _labelStudentState;
		private System.Windows.Forms.TextBox _textStudentState;
		private System.Windows.Forms.Label _labelStudentZipcode;
		private System.Windows.Forms.TextBox _textStudentZipcode;
		private System.Windows.Forms.Label _labelStudentCountry;
		private System.Windows.Forms.TextBox _textStudentCountry;
		private System.Windows.Forms.Label _labelStudentPhone;
		private System.Windows.Forms.TextBox _textStudentPhone;
		private System.Windows.Forms.Label _labelStudentEmail;
		private System.Windows.Forms.TextBox _textStudentEmail;
		private System.Windows.Forms.Label _labelStudentURL;
		private System.Windows.Forms.TextBox _textStudentURL;
		private System.Windows.Forms.Label _labelStudentVelvitoName;
		private System.Windows.Forms.TextBox _textStudentVelvitoName;
		private System.Windows.Forms.Label _labelStudentNotes;
		private System.Windows.Forms.TextBox _textStudentNotes;
		private System.Windows.Forms.Label _labelParentRelationship;
		private System.Windows.Forms.TextBox _textParentRelationship;
		private System.Windows.Forms.Label _labelParentFirstName;
		private System.Windows.Forms.TextBox _textParentFirstName;
		private System.Windows.Forms.Label _labelParentMiddleName;
		private System.Windows.Forms.TextBox _textParentMiddleName;
		private System.Windows.Forms.Label _labelParentLastName;
		private System.Windows.Forms.TextBox _textParentLastName;
		private System.Windows.Forms.Label _labelParentAddress1;
		private System.Windows.Forms.TextBox _textParentAddress1;
		private System.Windows.Forms.Label _labelParentAddress2;
		private System.Windows.Forms.TextBox _textParentAddress2;
		private System.Windows.Forms.Label _labelParentCity;
		private System.Windows.Forms.TextBox _textParentCity;
		private System.Windows.Forms.Label _labelParentState;
		private System.Windows.Forms.TextBox _textParentState;
		private System.Windows.Forms.Label _labelParentZipcode;
		private System.Windows.Forms.TextBox _textParentZipcode;
		private System.Windows.Forms.Label _labelParentCountry;
		private System.Windows.Forms.TextBox _textParentCountry;
		private System.Windows.Forms.Label _labelParentPhone;
		private System.Windows.Forms.TextBox _textParentPhone;
		private System.Windows.Forms.Label _labelParentEmail;
		private System.Windows.Forms.TextBox _textParentEmail;
		private System.Windows.Forms.Label _labelParentURL;
		private System.Windows.Forms.TextBox _textParentURL;
		private System.Windows.Forms.Label _labelParentVelvitoName;
		private System.Windows.Forms.TextBox _textParentVelvitoName;
		private System.Windows.Forms.Label _labelParentNotes;
		private System.Windows.Forms.TextBox _textParentNotes;
		private System.Windows.Forms.Button _buttonSave;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.ToolTip _toolTip;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set only by the id constructor. It selects UpdateStudent over SaveStudent and changes
		/// the verb in the no-class message.
		/// </summary>
		private bool _updateMode;
		/// <summary>
		/// The record the student fields edit. In add mode it is one blank record; in update mode
		/// StudentChanged replaces it each time the picker's selection changes.
		/// </summary>
		private StudentDO _student;
		/// <summary>
		/// Null while the student has no parent record; saving then adds one.
		/// </summary>
		private ParentDO _parent;

		#region constructors
		public AddNewStudentDialog()
		{
			InitializeComponent();
			// The picker has no data source in add mode, so it never raises StudentChanged. As a
			// result, _student stays the blank record built below and _parent stays null.
			_labelSelectStudent.Visible = false;
			_comboStudents.Visible = false;
			// Built with the open class's id, so the saved student joins that class.
			_student = new StudentDO(Velvito.SELECTED_CLASS);
		}

		/// <summary>
		/// View and update mode. The id is the student shown first; 0 means none is chosen yet.
		/// </summary>
		public AddNewStudentDialog(int studentId)
		{
			InitializeComponent();
			_updateMode = true;
			// Title, button text and tooltip are set after InitializeComponent, which would
			// otherwise overwrite them.
			this.Text = "View/Update Student";
			_buttonSave.Text = "Save Changes";
			this._toolTip.SetToolTip(this._buttonSave, "Save the changes to this student and close this window.");
			_comboStudents.DisplayMember = "FULL_NAME";
			_comboStudents.ValueMember = "ID";
			// DisplayMember and ValueMember are set before DataSource. This means SelectedValue is
			// already the int ID whenever binding raises SelectedIndexChanged and StudentChanged
			// casts it.
			_comboStudents.DataSource = DADB.GetStudentNamesAndIDs(Velvito.SELECTED_CLASS);
			// Selecting the given id raises StudentChanged, which loads that student. An id of 0
			// selects the "no student chosen" entry and leaves Save disabled.
			_comboStudents.SelectedValue = studentId;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._labelSelectStudent = new System.Windows.Forms.Label();
			this._comboStudents = new System.Windows.Forms.ComboBox();
			this._tabStudentParent = new System.Windows.Forms.TabControl();
			this._tabPageStudent = new System.Windows.Forms.TabPage();
			this._tabPageParent = new System.Windows.Forms.TabPage();
			this._labelStudentFirstName = new System.Windows.Forms.Label();
			this._textStudentFirstName = new System.Windows.Forms.TextBox();
			this._labelStudentMiddleName = new System.Windows.Forms.Label();
			this._textStudentMiddleName = new System.Windows.Forms.TextBox();
			this._labelStudentLastName = new System.Windows.Forms.Label();
			this._textStudentLastName = new System.Windows.Forms.TextBox();
			this._labelStudentAddress1 = new System.Windows.Forms.Label();
			this._textStudentAddress1 = new System.Windows.Forms.TextBox();
			this._labelStudentAddress2 = new System.Windows.Forms.Label();
			this._textStudentAddress2 = new System.Windows.Forms.TextBox();
			this._labelStudentCity = new System.Windows.Forms.Label();
			this._textStudentCity = new System.Windows.Forms.TextBox();
			this._labelStudentState = new System.Windows.Forms.Label();
			this._textStudentState = new System.Windows.Forms.TextBox();
			this._labelStudentZipcode = new System.Windows.Forms.Label();
			this._textStudentZipcode = new System.Windows.Forms.TextBox();
			this._labelStudentCountry = new System.Windows.Forms.Label();
			this._textStudentCountry = new System.Windows.Forms.TextBox();
			this._labelStudentPhone = new System.Windows.Forms.Label();
			this._textStudentPhone = new System.Windows.Forms.TextBox();
			this._labelStudentEmail = new System.Windows.Forms.Label();
			this._textStudentEmail = new System.Windows.Forms.TextBox();
			this._labelStudentURL = new System.Windows.Forms.Label();
			this._textStudentURL = new System.Windows.Forms.TextBox();
			this._labelStudentVelvitoName = new System.Windows.Forms.Label();
			this._textStudentVelvitoName = new System.Windows.Forms.TextBox();
			this._labelStudentNotes = new System.Windows.Forms.Label();
			this._textStudentNotes = new System.Windows.Forms.TextBox();
			this._labelParentRelationship = new System.Windows.Forms.Label();
			this._textParentRelationship = new System.Windows.Forms.TextBox();
			this._labelParentFirstName = new System.Windows.Forms.Label();
			this._textParentFirstName = new System.Windows.Forms.TextBox();
			this._labelParentMiddleName = new System.Windows.Forms.Label();
			this._textParentMiddleName = new System.Windows.Forms.TextBox();
			this._labelParentLastName = new System.Windows.Forms.Label();
			this._textParentLastName = new System.Windows.Forms.TextBox();
			this._labelParentAddress1 = new System.Windows.Forms.Label();
			this._textParentAddress1 = new System.Windows.Forms.TextBox();
			this._labelParentAddress2 = new System.Windows.Forms.Label();
			this._textParentAddress2 = new System.Windows.Forms.TextBox();
			this._labelParentCity = new System.Windows.Forms.Label();
			this._textParentCity = new System.Windows.Forms.TextBox();
			this._labelParentState = new System.Windows.Forms.Label();
			this._textParentState = new System.Windows.Forms.TextBox();
			this._labelParentZipcode = new System.Windows.Forms.Label();
			this._textParentZipcode = new System.Windows.Forms.TextBox();
			this._labelParentCountry = new System.Windows.Forms.Label();
			this._textParentCountry = new System.Windows.Forms.TextBox();
			this._labelParentPhone = new System.Windows.Forms.Label();
			this._textParentPhone = new System.Windows.Forms.TextBox();
			this._labelParentEmail = new System.Windows.Forms.Label();
			this._textParentEmail = new System.Windows.Forms.TextBox();
			this._labelParentURL = new System.Windows.Forms.Label();
			this._textParentURL = new System.Windows.Forms.TextBox();
			this._labelParentVelvitoName = new System.Windows.Forms.Label();
			this._textParentVelvitoName = new System.Windows.Forms.TextBox();
			this._labelParentNotes = new System.Windows.Forms.Label();
			this._textParentNotes = new System.Windows.Forms.TextBox();
			this._buttonSave = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._tabStudentParent.SuspendLayout();
			this._tabPageStudent.SuspendLayout();
			this._tabPageParent.SuspendLayout();
			this.SuspendLayout();
			//
			//_labelSelectStudent
			//
			this._labelSelectStudent.AutoSize = true;
			this._labelSelectStudent.Location = new System.Drawing.Point(12, 15);
			this._labelSelectStudent.Name = "_labelSelectStudent";
			this._labelSelectStudent.TabIndex = 0;
			this._labelSelectStudent.Text = "Student:";
			//
			//_comboStudents
			//
			this._comboStudents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboStudents.FormattingEnabled = true;
			this._comboStudents.Location = new System.Drawing.Point(156, 12);
			this._comboStudents.Name = "_comboStudents";
			this._comboStudents.Size = new System.Drawing.Size(220, 21);
			this._comboStudents.TabIndex = 1;
			this._toolTip.SetToolTip(this._comboStudents, "Choose the student to view or update.");
			this._comboStudents.SelectedIndexChanged += new System.EventHandler(this.StudentChanged);
			//
			//_tabStudentParent
			//
			this._tabStudentParent.Controls.Add(this._tabPageStudent);
			this._tabStudentParent.Controls.Add(this._tabPageParent);
			this._tabStudentParent.Location = new System.Drawing.Point(12, 39);
			this._tabStudentParent.Name = "_tabStudentParent";
			this._tabStudentParent.SelectedIndex = 0;
			this._tabStudentParent.Size = new System.Drawing.Size(376, 464);
			this._tabStudentParent.TabIndex = 2;
			//
			//_tabPageStudent
			//
			this._tabPageStudent.Controls.Add(this._labelStudentFirstName);
			this._tabPageStudent.Controls.Add(this._textStudentFirstName);
			this._tabPageStudent.Controls.Add(this._labelStudentMiddleName);
			this._tabPageStudent.Controls.Add(this._textStudentMiddleName);
			this._tabPageStudent.Controls.Add(this._labelStudentLastName);
			this._tabPageStudent.Controls.Add(this._textStudentLastName);
			this._tabPageStudent.Controls.Add(this._labelStudentAddress1);
			this._tabPageStudent.Controls.Add(this._textStudentAddress1);
			this._tabPageStudent.Controls.Add(this._labelStudentAddress2);
			this._tabPageStudent.Controls.Add(this._textStudentAddress2);
			this._tabPageStudent.Controls.Add(this._labelStudentCity);
			this._tabPageStudent.Controls.Add(this._textStudentCity);
			this._tabPageStudent.Controls.Add(this._labelStudentState);
			this._tabPageStudent.Controls.Add(this._textStudentState);
			this._tabPageStudent.Controls.Add(this._labelStudentZipcode);
			this._tabPageStudent.Controls.Add(this._textStudentZipcode);
			this._tabPageStudent.Controls.Add(this._labelStudentCountry);
			this._tabPageStudent.Controls.Add(this._textStudentCountry);
			this._tabPageStudent.Controls.Add(this._labelStudentPhone);
			this._tabPageStudent.Controls.Add(this._textStudentPhone);
			this._tabPageStudent.Controls.Add(this._labelStudentEmail);
			this._tabPageStudent.Controls.Add(this._textStudentEmail);
			this._tabPageStudent.Controls.Add(this._labelStudentURL);
			this._tabPageStudent.Controls.Add(this._textStudentURL);
			this._tabPageStudent.Controls.Add(this._labelStudentVelvitoName);
			this._tabPageStudent.Controls.Add(this._textStudentVelvitoName);
			this._tabPageStudent.Controls.Add(this._labelStudentNotes);
			this._tabPageStudent.Controls.Add(this._textStudentNotes);
			this._tabPageStudent.Location = new System.Drawing.Point(4, 22);
			this._tabPageStudent.Name = "_tabPageStudent";
			this._tabPageStudent.Padding = new System.Windows.Forms.Padding(3);
			this._tabPageStudent.Size = new System.Drawing.Size(368, 438);
			this._tabPageStudent.TabIndex = 0;
			this._tabPageStudent.Text = "Student";
			this._tabPageStudent.UseVisualStyleBackColor = true;
			//
			//_tabPageParent
			//
			this._tabPageParent.Controls.Add(this._labelParentRelationship);
			this._tabPageParent.Controls.Add(this._textParentRelationship);
			this._tabPageParent.Controls.Add(this._labelParentFirstName);
			this._tabPageParent.Controls.Add(this._textParentFirstName);
			this._tabPageParent.Controls.Add(this._labelParentMiddleName);
			this._tabPageParent.Controls.Add(this._textParentMiddleName);
			this._tabPageParent.Controls.Add(this._labelParentLastName);
			this._tabPageParent.Controls.Add(this._textParentLastName);
			this._tabPageParent.Controls.Add(this._labelParentAddress1);
			this._tabPageParent.Controls.Add(this._textParentAddress1);
			this._tabPageParent.Controls.Add(this._labelParentAddress2);
			this._tabPageParent.Controls.Add(this._textParentAddress2);
			this._tabPageParent.Controls.Add(this._labelParentCity);
			this._tabPageParent.Controls.Add(this._textParentCity);
			this._tabPageParent.Controls.Add(this._labelParentState);
			this._tabPageParent.Controls.Add(this._textParentState);
			this._tabPageParent.Controls.Add(this._labelParentZipcode);
			this._tabPageParent.Controls.Add(this._textParentZipcode);
			this._tabPageParent.Controls.Add(this._labelParentCountry);
			this._tabPageParent.Controls.Add(this._textParentCountry);
			this._tabPageParent.Controls.Add(this._labelParentPhone);
			this._tabPageParent.Controls.Add(this._textParentPhone);
			this._tabPageParent.Controls.Add(this._labelParentEmail);
			this._tabPageParent.Controls.Add(this._textParentEmail);
			this._tabPageParent.Controls.Add(this._labelParentURL);
			this._tabPageParent.Controls.Add(this._textParentURL);
			this._tabPageParent.Controls.Add(this._labelParentVelvitoName);
			this._tabPageParent.Controls.Add(this._textParentVelvitoName);
			this._tabPageParent.Controls.Add(this._labelParentNotes);
			this._tabPageParent.Controls.Add(this._textParentNotes);
			this._tabPageParent.Location = new System.Drawing.Point(4, 22);
			this._tabPageParent.Name = "_tabPageParent";
			this._tabPageParent.Padding = new System.Windows.Forms.Padding(3);
			this._tabPageParent.Size = new System.Drawing.Size(368, 438);
			this._tabPageParent.TabIndex = 1;
			this._tabPageParent.Text = "Parent";
			this._tabPageParent.UseVisualStyleBackColor = true;
			//
			//_labelStudentFirstName
			//
			this._labelStudentFirstName.AutoSize = true;
			this._labelStudentFirstName.Location = new System.Drawing.Point(6, 9);
			this._labelStudentFirstName.Name = "_labelStudentFirstName";
			this._labelStudentFirstName.TabIndex = 0;
			this._labelStudentFirstName.Text = "First Name:";
			//
			//_textStudentFirstName
			//
			this._textStudentFirstName.Location = new System.Drawing.Point(140, 6);
			this._textStudentFirstName.Name = "_textStudentFirstName";
			this._textStudentFirstName.Size = new System.Drawing.Size(220, 20);
			this._textStudentFirstName.TabIndex = 1;
			//
			//_labelStudentMiddleName
			//
			this._labelStudentMiddleName.AutoSize = true;
			this._labelStudentMiddleName.Location = new System.Drawing.Point(6, 35);
			this._labelStudentMiddleName.Name = "_labelStudentMiddleName";
			this._labelStudentMiddleName.TabIndex = 2;
			this._labelStudentMiddleName.Text = "Middle Name:";
			//
			//_textStudentMiddleName
			//
			this._textStudentMiddleName.Location = new System.Drawing.Point(140, 32);
			this._textStudentMiddleName.Name = "_textStudentMiddleName";
			this._textStudentMiddleName.Size = new System.Drawing.Size(220, 20);
			this._textStudentMiddleName.TabIndex = 3;
			//
			//_labelStudentLastName
			//
			this._labelStudentLastName.AutoSize = true;
			this._labelStudentLastName.Location = new System.Drawing.Point(6, 61);
			this._labelStudentLastName.Name = "_labelStudentLastName";
			this._labelStudentLastName.TabIndex = 4;
			this._labelStudentLastName.Text = "Last Name:";
			//
			//_textStudentLastName
			//
			this._textStudentLastName.Location = new System.Drawing.Point(140, 58);
			this._textStudentLastName.Name = "_textStudentLastName";
			this._textStudentLastName.Size = new System.Drawing.Size(220, 20);
			this._textStudentLastName.TabIndex = 5;
			//
			//_labelStudentAddress1
			//
			this._labelStudentAddress1.AutoSize = true;
			this._labelStudentAddress1.Location = new System.Drawing.Point(6, 87);
			this._labelStudentAddress1.Name = "_labelStudentAddress1";
			this._labelStudentAddress1.TabIndex = 6;
			this._labelStudentAddress1.Text = "Address:";
			//
			//_textStudentAddress1
			//
			this._textStudentAddress1.Location = new System.Drawing.Point(140, 84);
			this._textStudentAddress1.Name = "_textStudentAddress1";
			this._textStudentAddress1.Size = new System.Drawing.Size(220, 20);
			this._textStudentAddress1.TabIndex = 7;
			//
			//_labelStudentAddress2
			//
			this._labelStudentAddress2.AutoSize = true;
			this._labelStudentAddress2.Location = new System.Drawing.Point(6, 113);
			this._labelStudentAddress2.Name = "_labelStudentAddress2";
			this._labelStudentAddress2.TabIndex = 8;
			this._labelStudentAddress2.Text = "Address (line 2):";
			//
			//_textStudentAddress2
			//
			this._textStudentAddress2.Location = new System.Drawing.Point(140, 110);
			this._textStudentAddress2.Name = "_textStudentAddress2";
			this._textStudentAddress2.Size = new System.Drawing.Size(220, 20);
			this._textStudentAddress2.TabIndex = 9;
			//
			//_labelStudentCity
			//
			this._labelStudentCity.AutoSize = true;
			this._labelStudentCity.Location = new System.Drawing.Point(6, 139);
			this._labelStudentCity.Name = "_labelStudentCity";
			this._labelStudentCity.TabIndex = 10;
			this._labelStudentCity.Text = "City:";
			//
			//_textStudentCity
			//
			this._textStudentCity.Location = new System.Drawing.Point(140, 136);
			this._textStudentCity.Name = "_textStudentCity";
			this._textStudentCity.Size = new System.Drawing.Size(220, 20);
			this._textStudentCity.TabIndex = 11;
			//
			//_labelStudentState
			//
			this._labelStudentState.AutoSize = true;
			this._labelStudentState.Location = new System.Drawing.Point(6, 165);
			this._labelStudentState.Name = "_labelStudentState";
			this._labelStudentState.TabIndex = 12;
			this._labelStudentState.Text = "State:";
			//
			//_textStudentState
			//
			this._textStudentState.Location = new System.Drawing.Point(140, 162);
			this._textStudentState.Name = "_textStudentState";
			this._textStudentState.Size = new System.Drawing.Size(220, 20);
			this._textStudentState.TabIndex = 13;
			//
			//_labelStudentZipcode
			//
			this._labelStudentZipcode.AutoSize = true;
			this._labelStudentZipcode.Location = new System.Drawing.Point(6, 191);
			this._labelStudentZipcode.Name = "_labelStudentZipcode";
			this._labelStudentZipcode.TabIndex = 14;
			this._labelStudentZipcode.Text = "Zip Code:";
			//
			//_textStudentZipcode
			//
			this._textStudentZipcode.Location = new System.Drawing.Point(140, 188);
			this._textStudentZipcode.Name = "_textStudentZipcode";
			this._textStudentZipcode.Size = new System.Drawing.Size(220, 20);
			this._textStudentZipcode.TabIndex = 15;
			//
			//_labelStudentCountry
			//
			this._labelStudentCountry.AutoSize = true;
			this._labelStudentCountry.Location = new System.Drawing.Point(6, 217);
			this._labelStudentCountry.Name = "_labelStudentCountry";
			this._labelStudentCountry.TabIndex = 16;
			this._labelStudentCountry.Text = "Country:";
			//
			//_textStudentCountry
			//
			this._textStudentCountry.Location = new System.Drawing.Point(140, 214);
			this._textStudentCountry.Name = "_textStudentCountry";
			this._textStudentCountry.Size = new System.Drawing.Size(220, 20);
			this._textStudentCountry.TabIndex = 17;
			//
			//_labelStudentPhone
			//
			this._labelStudentPhone.AutoSize = true;
			this._labelStudentPhone.Location = new System.Drawing.Point(6, 243);
			this._labelStudentPhone.Name = "_labelStudentPhone";
			this._labelStudentPhone.TabIndex = 18;
			this._labelStudentPhone.Text = "Phone:";
			//
			//_textStudentPhone
			//
			this._textStudentPhone.Location = new System.Drawing.Point(140, 240);
			this._textStudentPhone.Name = "_textStudentPhone";
			this._textStudentPhone.Size = new System.Drawing.Size(220, 20);
			this._textStudentPhone.TabIndex = 19;
			//
			//_labelStudentEmail
			//
			this._labelStudentEmail.AutoSize = true;
			this._labelStudentEmail.Location = new System.Drawing.Point(6, 269);
			this._labelStudentEmail.Name = "_labelStudentEmail";
			this._labelStudentEmail.TabIndex = 20;
			this._labelStudentEmail.Text = "E-mail:";
			//
			//_textStudentEmail
			//
			this._textStudentEmail.Location = new System.Drawing.Point(140, 266);
			this._textStudentEmail.Name = "_textStudentEmail";
			this._textStudentEmail.Size = new System.Drawing.Size(220, 20);
			this._textStudentEmail.TabIndex = 21;
			//
			//_labelStudentURL
			//
			this._labelStudentURL.AutoSize = true;
			this._labelStudentURL.Location = new System.Drawing.Point(6, 295);
			this._labelStudentURL.Name = "_labelStudentURL";
			this._labelStudentURL.TabIndex = 22;
			this._labelStudentURL.Text = "Web Page:";
			//
			//_textStudentURL
			//
			this._textStudentURL.Location = new System.Drawing.Point(140, 292);
			this._textStudentURL.Name = "_textStudentURL";
			this._textStudentURL.Size = new System.Drawing.Size(220, 20);
			this._textStudentURL.TabIndex = 23;
			//
			//_labelStudentVelvitoName
			//
			this._labelStudentVelvitoName.AutoSize = true;
			this._labelStudentVelvitoName.Location = new System.Drawing.Point(6, 321);
			this._labelStudentVelvitoName.Name = "_labelStudentVelvitoName";
			this._labelStudentVelvitoName.TabIndex = 24;
			this._labelStudentVelvitoName.Text = "Markbook.example Name:";
			//
			//_textStudentVelvitoName
			//
			this._textStudentVelvitoName.Location = new System.Drawing.Point(140, 318);
			this._textStudentVelvitoName.Name = "_textStudentVelvitoName";
			this._textStudentVelvitoName.Size = new System.Drawing.Size(220, 20);
			this._textStudentVelvitoName.TabIndex = 25;
			//
			//_labelStudentNotes
			//
			this._labelStudentNotes.AutoSize = true;
			this._labelStudentNotes.Location = new System.Drawing.Point(6, 347);
			this._labelStudentNotes.Name = "_labelStudentNotes";
			this._labelStudentNotes.TabIndex = 26;
			this._labelStudentNotes.Text = "Notes:";
			//
			//_textStudentNotes
			//
			this._textStudentNotes.Location = new System.Drawing.Point(140, 344);
			this._textStudentNotes.Multiline = true;
			this._textStudentNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._textStudentNotes.Name = "_textStudentNotes";
			this._textStudentNotes.Size = new System.Drawing.Size(220, 50);
			this._textStudentNotes.TabIndex = 27;
			//
			//_labelParentRelationship
			//
			this._labelParentRelationship.AutoSize = true;
			this._labelParentRelationship.Location = new System.Drawing.Point(6, 9);
			this._labelParentRelationship.Name = "_labelParentRelationship";
			this._labelParentRelationship.TabIndex = 0;
			this._labelParentRelationship.Text = "Relationship:";
			//
			//_textParentRelationship
			//
			this._textParentRelationship.Location = new System.Drawing.Point(140, 6);
			this._textParentRelationship.Name = "_textParentRelationship";
			this._textParentRelationship.Size = new System.Drawing.Size(220, 20);
			this._textParentRelationship.TabIndex = 1;
			//
			//_labelParentFirstName
			//
			this._labelParentFirstName.AutoSize = true;
			this._labelParentFirstName.Location = new System.Drawing.Point(6, 35);
			this._labelParentFirstName.Name = "_labelParentFirstName";
			this._labelParentFirstName.TabIndex = 2;
			this._labelParentFirstName.Text = "First Name:";
			//
			//_textParentFirstName
			//
			this._textParentFirstName.Location = new System.Drawing.Point(140, 32);
			this._textParentFirstName.Name = "_textParentFirstName";
			this._textParentFirstName.Size = new System.Drawing.Size(220, 20);
			this._textParentFirstName.TabIndex = 3;
			//
			//_labelParentMiddleName
			//
			this._labelParentMiddleName.AutoSize = true;
			this._labelParentMiddleName.Location = new System.Drawing.Point(6, 61);
			this._labelParentMiddleName.Name = "_labelParentMiddleName";
			this._labelParentMiddleName.TabIndex = 4;
			this._labelParentMiddleName.Text = "Middle Name:";
			//
			//_textParentMiddleName
			//
			this._textParentMiddleName.Location = new System.Drawing.Point(140, 58);
			this._textParentMiddleName.Name = "_textParentMiddleName";
			this._textParentMiddleName.Size = new System.Drawing.Size(220, 20);
			this._textParentMiddleName.TabIndex = 5;
			//
			//_labelParentLastName
			//
			this._labelParentLastName.AutoSize = true;
			this._labelParentLastName.Location = new System.Drawing.Point(6, 87);
			this._labelParentLastName.Name = "_labelParentLastName";
			this._labelParentLastName.TabIndex = 6;
			this._labelParentLastName.Text = "Last Name:";
			//
			//_textParentLastName
			//
			this._textParentLastName.Location = new System.Drawing.Point(140, 84);
			this._textParentLastName.Name = "_textParentLastName";
			this._textParentLastName.Size = new System.Drawing.Size(220, 20);
			this._textParentLastName.TabIndex = 7;
			//
			//_labelParentAddress1
			//
			this._labelParentAddress1.AutoSize = true;
			this._labelParentAddress1.Location = new System.Drawing.Point(6, 113);
			this._labelParentAddress1.Name = "_labelParentAddress1";
			this._labelParentAddress1.TabIndex = 8;
			this._labelParentAddress1.Text = "Address:";
			//
			//_textParentAddress1
			//
			this._textParentAddress1.Location = new System.Drawing.Point(140, 110);
			this._textParentAddress1.Name = "_textParentAddress1";
			this._textParentAddress1.Size = new System.Drawing.Size(220, 20);
			this._textParentAddress1.TabIndex = 9;
			//
			//_labelParentAddress2
			//
			this._labelParentAddress2.AutoSize = true;
			this._labelParentAddress2.Location = new System.Drawing.Point(6, 139);
			this._labelParentAddress2.Name = "_labelParentAddress2";
			this._labelParentAddress2.TabIndex = 10;
			this._labelParentAddress2.Text = "Address (line 2):";
			//
			//_textParentAddress2
			//
			this._textParentAddress2.Location = new System.Drawing.Point(140, 136);
			this._textParentAddress2.Name = "_textParentAddress2";
			this._textParentAddress2.Size = new System.Drawing.Size(220, 20);
			this._textParentAddress2.TabIndex = 11;
			//
			//_labelParentCity
			//
			this._labelParentCity.AutoSize = true;
			this._labelParentCity.Location = new System.Drawing.Point(6, 165);
			this._labelParentCity.Name = "_labelParentCity";
			this._labelParentCity.TabIndex = 12;
			this._labelParentCity.Text = "City:";
			//
			//_textParentCity
			//
			this._textParentCity.Location = new System.Drawing.Point(140, 162);
			this._textParentCity.Name = "_textParentCity";
			this._textParentCity.Size = new System.Drawing.Size(220, 20);
			this._textParentCity.TabIndex = 13;
			//
			//_labelParentState
			//
			this._labelParentState.AutoSize = true;
			this._labelParentState.Location = new System.Drawing.Point(6, 191);
			this._labelParentState.Name = "_labelParentState";
			this._labelParentState.TabIndex = 14;
			this._labelParentState.Text = "State:";
			//
			//_textParentState
			//
			this._textParentState.Location = new System.Drawing.Point(140, 188);
			this._textParentState.Name = "_textParentState";
			this._textParentState.Size = new System.Drawing.Size(220, 20);
			this._textParentState.TabIndex = 15;
			//
			//_labelParentZipcode
			//
			this._labelParentZipcode.AutoSize = true;
			this._labelParentZipcode.Location = new System.Drawing.Point(6, 217);
			this._labelParentZipcode.Name = "_labelParentZipcode";
			this._labelParentZipcode.TabIndex = 16;
			this._labelParentZipcode.Text = "Zip Code:";
			//
			//_textParentZipcode
			//
			this._textParentZipcode.Location = new System.Drawing.Point(140, 214);
			this._textParentZipcode.Name = "_textParentZipcode";
			this._textParentZipcode.Size = new System.Drawing.Size(220, 20);
			this._textParentZipcode.TabIndex = 17;
			//
			//_labelParentCountry
			//
			this._labelParentCountry.AutoSize = true;
			this._labelParentCountry.Location = new System.Drawing.Point(6, 243);
			this._labelParentCountry.Name = "_labelParentCountry";
			this._labelParentCountry.TabIndex = 18;
			this._labelParentCountry.Text = "Country:";
			//
			//_textParentCountry
			//
			this._textParentCountry.Location = new System.Drawing.Point(140, 240);
			this._textParentCountry.Name = "_textParentCountry";
			this._textParentCountry.Size = new System.Drawing.Size(220, 20);
			this._textParentCountry.TabIndex = 19;
			//
			//_labelParentPhone
			//
			this._labelParentPhone.AutoSize = true;
			this._labelParentPhone.Location = new System.Drawing.Point(6, 269);
			this._labelParentPhone.Name = "_labelParentPhone";
			this._labelParentPhone.TabIndex = 20;
			this._labelParentPhone.Text = "Phone:";
			//
			//_textParentPhone
			//
			this._textParentPhone.Location = new System.Drawing.Point(140, 266);
			this._textParentPhone.Name = "_textParentPhone";
			this._textParentPhone.Size = new System.Drawing.Size(220, 20);
			this._textParentPhone.TabIndex = 21;
			//
			//_labelParentEmail
			//
			this._labelParentEmail.AutoSize = true;
			this._labelParentEmail.Location = new System.Drawing.Point(6, 295);
			this._labelParentEmail.Name = "_labelParentEmail";
			this._labelParentEmail.TabIndex = 22;
			this._labelParentEmail.Text = "E-mail:";
			//
			//_textParentEmail
			//
			this._textParentEmail.Location = new System.Drawing.Point(140, 292);
			this._textParentEmail.Name = "_textParentEmail";
			this._textParentEmail.Size = new System.Drawing.Size(220, 20);
			this._textParentEmail.TabIndex = 23;
			//
			//_labelParentURL
			//
			this._labelParentURL.AutoSize = true;
			this._labelParentURL.Location = new System.Drawing.Point(6, 321);
			this._labelParentURL.Name = "_labelParentURL";
			this._labelParentURL.TabIndex = 24;
			this._labelParentURL.Text = "Web Page:";
			//
			//_textParentURL
			//
			this._textParentURL.Location = new System.Drawing.Point(140, 318);
			this._textParentURL.Name = "_textParentURL";
			this._textParentURL.Size = new System.Drawing.Size(220, 20);
			this._textParentURL.TabIndex = 25;
			//
			//_labelParentVelvitoName
			//
			this._labelParentVelvitoName.AutoSize = true;
			this._labelParentVelvitoName.Location = new System.Drawing.Point(6, 347);
			this._labelParentVelvitoName.Name = "_labelParentVelvitoName";
			this._labelParentVelvitoName.TabIndex = 26;
			this._labelParentVelvitoName.Text = "Markbook.example Name:";
			//
			//_textParentVelvitoName
			//
			this._textParentVelvitoName.Location = new System.Drawing.Point(140, 344);
			this._textParentVelvitoName.Name = "_textParentVelvitoName";
			this._textParentVelvitoName.Size = new System.Drawing.Size(220, 20);
			this._textParentVelvitoName.TabIndex = 27;
			//
			//_labelParentNotes
			//
			this._labelParentNotes.AutoSize = true;
			this._labelParentNotes.Location = new System.Drawing.Point(6, 373);
			this._labelParentNotes.Name = "_labelParentNotes";
			this._labelParentNotes.TabIndex = 28;
			this._labelParentNotes.Text = "Notes:";
			//
			//_textParentNotes
			//
			this._textParentNotes.Location = new System.Drawing.Point(140, 370);
			this._textParentNotes.Multiline = true;
			this._textParentNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._textParentNotes.Name = "_textParentNotes";
			this._textParentNotes.Size = new System.Drawing.Size(220, 50);
			this._textParentNotes.TabIndex = 29;
			this._toolTip.SetToolTip(this._textStudentVelvitoName, "The student's Markbook.example name, needed to send grades online.");
			//
			//_buttonSave
			//
			this._buttonSave.Location = new System.Drawing.Point(304, 511);
			this._buttonSave.Name = "_buttonSave";
			this._buttonSave.Size = new System.Drawing.Size(84, 23);
			this._buttonSave.TabIndex = 4;
			this._buttonSave.Text = "Add Student!";
			this._toolTip.SetToolTip(this._buttonSave, "Add this student to the open class.");
			this._buttonSave.UseVisualStyleBackColor = true;
			this._buttonSave.Click += new System.EventHandler(this.SaveClicked);
			//
			//_buttonCancel
			//
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Location = new System.Drawing.Point(214, 511);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(84, 23);
			this._buttonCancel.TabIndex = 3;
			this._buttonCancel.Text = "Cancel";
			this._toolTip.SetToolTip(this._buttonCancel, "Close this window without saving.");
			this._buttonCancel.UseVisualStyleBackColor = true;
			//
			//AddNewStudentDialog
			//
			this.AcceptButton = this._buttonSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 546);
			this.Controls.Add(this._buttonCancel);
			this.Controls.Add(this._buttonSave);
			this.Controls.Add(this._tabStudentParent);
			this.Controls.Add(this._comboStudents);
			this.Controls.Add(this._labelSelectStudent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddNewStudentDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Add New Student";
			this.Load += new System.EventHandler(this.DialogLoad);
			this._tabStudentParent.ResumeLayout(false);
			this._tabPageStudent.ResumeLayout(false);
			this._tabPageStudent.PerformLayout();
			this._tabPageParent.ResumeLayout(false);
			this._tabPageParent.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Students belong to a class, so with none open the dialog says so and closes.
		/// </summary>
		private void DialogLoad(object sender, EventArgs e)
		{
			if(Velvito.SELECTED_CLASS == 0)
			{
				MessageBox.Show(this, "Please open a class before " + (_updateMode ? "viewing" : "adding") + " students.",
					"No Open Class", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Closing from Load ends the dialog before any field can be edited.
				Close();
			}
		}

		/// <summary>
		/// Loads the chosen student and parent. Id 0 is the "no student chosen" entry, which shows
		/// empty fields and cannot be saved.
		/// </summary>
		private void StudentChanged(object sender, EventArgs e)
		{
			// SelectedValue is the bound ID column, unboxed to int.
			int studentId = (int)_comboStudents.SelectedValue;
			// Id 0 gets a fresh blank record for the open class instead of a lookup.
			_student = (studentId == 0) ? new StudentDO(Velvito.SELECTED_CLASS) : DADB.GetStudent(studentId);
			// Whatever GetParent returns is kept. A null leaves _parent null, which ShowStudent
			// shows as empty fields and SaveClicked treats as a parent to add.
			_parent = DADB.GetParent(studentId);
			// Save is disabled only for the blank entry, id 0.
			_buttonSave.Enabled = (studentId != 0);
			ShowStudent();
		}

		/// <summary>
		/// First and last name are required, and no other student of the class may have them:
		/// the gradebook and attendance know students by these names only.
		/// </summary>
		private void SaveClicked(object sender, EventArgs e)
		{
			// Only the first and last names are trimmed; every other field is stored as typed.
			string first = _textStudentFirstName.Text.Trim();
			string last = _textStudentLastName.Text.Trim();
			if(first.Length == 0 || last.Length == 0)
			{
				MessageBox.Show(this, "Students must have a first and a last name.\n\nPlease enter both names and try again.",
					"Invalid Student Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// An update that keeps the student's own name is no duplicate.
			bool sameName = String.Equals(first, _student.FIRST_NAME, StringComparison.OrdinalIgnoreCase) &&
				String.Equals(last, _student.LAST_NAME, StringComparison.OrdinalIgnoreCase);
			// Renaming "Ann Lee" to "ann lee" counts as the same name and skips the lookup.
			// Renaming to "Ann Leigh" is checked against the class.
			if(!sameName && StudentDO.IsDupInClass(Velvito.SELECTED_CLASS, first, last))
			{
				MessageBox.Show(this, "A student with this name is already in this class.\n\nPlease change the name and try again.",
					"Duplicate Student Detected", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// The trimmed names that passed the checks are the ones stored.
			ReadStudent(first, last);
			// Add mode keeps the id SaveStudent returns, because a new parent below is built from
			// _student.ID.
			if(_updateMode)
				_student.UpdateStudent();
			else
				_student.ID = _student.SaveStudent();

			// Taken before _parent is replaced, so it still tells whether a parent record existed
			// when the fields were loaded.
			bool newParent = (_parent == null);
			if(newParent)
				_parent = new ParentDO(Velvito.SELECTED_CLASS, _student.ID);
			// Reaching this point always writes a parent, even when every parent field is empty,
			// so each saved student gets a parent record.
			ReadParent();
			if(newParent)
				_parent.SaveParent();
			else
				_parent.UpdateParent();

			// The callers refresh nothing, so the open class's views are reloaded here.
			Velvito.mainApp.reloadGradebook();
			// Both views are refreshed only after the student and the parent have been written.
			VelvitoAttendance.attendance.InitAttendance();
			Close();
		}
		#endregion

		#region fields to and from the data objects
		/// <summary>
		/// Fills every field on both tabs from _student and _parent. StudentChanged calls it on
		/// each selection, so anything typed before switching students is replaced.
		/// </summary>
		private void ShowStudent()
		{
			_textStudentFirstName.Text = _student.FIRST_NAME;
			_textStudentMiddleName.Text = _student.MIDDLE_NAME;
			_textStudentLastName.Text = _student.LAST_NAME;
			_textStudentAddress1.Text = _student.ADDRESS_1;
			_textStudentAddress2.Text = _student.ADDRESS_2;
			_textStudentCity.Text = _student.CITY;
			_textStudentState.Text = _student.STATE;
			_textStudentZipcode.Text = _student.ZIPCODE;
			_textStudentCountry.Text = _student.COUNTRY;
			_textStudentPhone.Text = _student.PHONE;
			_textStudentEmail.Text = _student.EMAIL;
			_textStudentURL.Text = _student.URL;
			_textStudentVelvitoName.Text = _student.VELVITO_NAME;
			_textStudentNotes.Text = _student.NOTES;

			// A student with no parent record shows empty parent fields.
			ParentDO parent = _parent ?? new ParentDO(Velvito.SELECTED_CLASS, 0);
			// The placeholder is only displayed and never assigned to _parent, so SaveClicked
			// still sees null and adds a new record.
			_textParentRelationship.Text = parent.RELATIONSHIP;
			_textParentFirstName.Text = parent.FIRST_NAME;
			_textParentMiddleName.Text = parent.MIDDLE_NAME;
			_textParentLastName.Text = parent.LAST_NAME;
			_textParentAddress1.Text = parent.ADDRESS_1;
			_textParentAddress2.Text = parent.ADDRESS_2;
			_textParentCity.Text = parent.CITY;
			_textParentState.Text = parent.STATE;
			_textParentZipcode.Text = parent.ZIPCODE;
			_textParentCountry.Text = parent.COUNTRY;
			_textParentPhone.Text = parent.PHONE;
			_textParentEmail.Text = parent.EMAIL;
			_textParentURL.Text = parent.URL;
			_textParentVelvitoName.Text = parent.VELVITO_NAME;
			_textParentNotes.Text = parent.NOTES;
		}

		/// <summary>
		/// Takes the trimmed names from SaveClicked rather than the text boxes, so the stored names
		/// match the ones checked for duplicates.
		/// </summary>
		private void ReadStudent(string first, string last)
		{
			_student.FIRST_NAME = first;
			_student.MIDDLE_NAME = _textStudentMiddleName.Text;
			_student.LAST_NAME = last;
			_student.ADDRESS_1 = _textStudentAddress1.Text;
			_student.ADDRESS_2 = _textStudentAddress2.Text;
			_student.CITY = _textStudentCity.Text;
			_student.STATE = _textStudentState.Text;
			_student.ZIPCODE = _textStudentZipcode.Text;
			_student.COUNTRY = _textStudentCountry.Text;
			_student.PHONE = _textStudentPhone.Text;
			_student.EMAIL = _textStudentEmail.Text;
			_student.URL = _textStudentURL.Text;
			_student.VELVITO_NAME = _textStudentVelvitoName.Text;
			_student.NOTES = _textStudentNotes.Text;
		}

		/// <summary>
		/// Requires a non-null _parent; SaveClicked creates one first when the student had none.
		/// </summary>
		private void ReadParent()
		{
			_parent.RELATIONSHIP = _textParentRelationship.Text;
			_parent.FIRST_NAME = _textParentFirstName.Text;
			_parent.MIDDLE_NAME = _textParentMiddleName.Text;
			_parent.LAST_NAME = _textParentLastName.Text;
			_parent.ADDRESS_1 = _textParentAddress1.Text;
			_parent.ADDRESS_2 = _textParentAddress2.Text;
			_parent.CITY = _textParentCity.Text;
			_parent.STATE = _textParentState.Text;
			_parent.ZIPCODE = _textParentZipcode.Text;
			_parent.COUNTRY = _textParentCountry.Text;
			_parent.PHONE = _textParentPhone.Text;
			_parent.EMAIL = _textParentEmail.Text;
			_parent.URL = _textParentURL.Text;
			_parent.VELVITO_NAME = _textParentVelvitoName.Text;
			_parent.NOTES = _textParentNotes.Text;
		}
		#endregion
	}
}
