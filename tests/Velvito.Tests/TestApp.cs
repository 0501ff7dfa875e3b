using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Elvezo.DataObjects;
using Xunit;

namespace Elvezo.Tests
{
	/// <summary>
	/// The program as the tests drive it: what its start-up runs, opening a class, the forms' private
	/// handlers and controls, and answering the windows a job shows.
	/// </summary>
	public static class TestApp
	{
		private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// The type of dialog that Working hands to its user while it runs; Answering leaves it alone.
		/// </summary>
		private static Type worked;

		#region start-up and classes
		/// <summary>
		/// What velvito.cs's constructor runs on the classroom file before it shows anything.
		/// </summary>
		public static void Start()
		{
			Upgrade();
			if(!DADB.HasVersion21Reports())
				DADB.CreateNewVersion2Reports();
		}

		/// <summary>
		/// The schema upgrade that start-up runs first (UpgradeChecks.AddWeightedGrades).
		/// </summary>
		public static void Upgrade()
		{
			Invoke(null, typeof(UpgradeChecks).GetMethod("AddWeightedGrades", ANY));
		}

		/// <summary>
		/// A fresh class.data as start-up leaves it, with these new classes, the last one open
		/// (without the main window); returns their ids.
		/// </summary>
		public static int[] StartWith(params string[] classNames)
		{
			TestDb.Fresh();
			Start();
			int[] ids = Array.ConvertAll(classNames, DADB.AddNewClass);
			OpenClass(ids[ids.Length - 1]);
			return ids;
		}

		/// <summary>
		/// What velvito.cs's UpdateSelectedClass sets when the class is chosen in the class combo.
		/// </summary>
		public static void OpenClass(int classId)
		{
			Velvito.ALL_CLASSES = DADB.GetClasses();
			Velvito.SELECTED_CLASS = classId;
			Velvito.ROUNDING_DIGITS = DADB.GetVelvitoOptions(classId).RoundingDigits;
		}

		/// <summary>
		/// The main window on a fresh class.data, built as at start-up (which runs the schema upgrade).
		/// </summary>
		public static Velvito MainWindow()
		{
			TestDb.Fresh();
			Velvito.SELECTED_CLASS = 0;
			return new Velvito();
		}

		/// <summary>
		/// The main window on a fresh class.data, with a new class "Biology" opened from the class
		/// combo. The class has no students, so the program offers to add some: the answer is given.
		/// </summary>
		public static int OpenNewClass(DialogResult addStudents = DialogResult.No)
		{
			MainWindow();
			int classId = DADB.AddNewClass("Biology");
			ReloadClasses();
			Assert.Equal(new[] { "No Students In Class" },
				Answering(addStudents, () => Velvito.mainApp._ComboGlobalOpenClass.ComboBox.SelectedValue = classId));
			return classId;
		}

		/// <summary>
		/// Refills the main window's class combo from the file.
		/// </summary>
		public static void ReloadClasses()
		{
			Call(Velvito.mainApp, "PopulateClassesDropdown", 0);
		}

		/// <summary>
		/// Saves a new student in the class (with this site name, if one is given); returns the id.
		/// </summary>
		public static int AddStudent(int classId, string first, string last, string velvitoName = null)
		{
			StudentDO s = new StudentDO(classId);
			s.FIRST_NAME = first;
			s.LAST_NAME = last;
			if(velvitoName != null)
				s.VELVITO_NAME = velvitoName;
			return s.SaveStudent();
		}

		/// <summary>
		/// Saves a new graded assignment of this subject and grade weight in the class.
		/// </summary>
		public static void AddAssignment(int classId, string name, int subjectId, int weightId)
		{
			Assignment a = new Assignment();
			a.ClassId = classId;
			a.Name = name;
			a.SubjectId = subjectId;
			a.WeightCategory = weightId;
			a.Graded = true;
			DADB.SaveNewAssignment(a);
		}

		/// <summary>
		/// The id of the class's subject at this place (0 is the first added).
		/// </summary>
		public static int SubjectId(int classId, int index)
		{
			return ((SubjectDO)DADB.GetSubjectsArrayList(classId, false)[index]).SUBJECT_ID;
		}

		/// <summary>
		/// The id of the class's grade weight at this place (0 is the first added).
		/// </summary>
		public static int WeightId(int classId, int index)
		{
			return ((GradeWeight)DADB.GetWeightsForClass(classId, false)[index]).Id;
		}

		/// <summary>
		/// File > New > Class Term's dialog with the source class chosen, the new name typed and the
		/// box to copy the overall grades set.
		/// </summary>
		public static ClassTermSplitter Splitter(int oldClassId, string newName, bool copyGrades)
		{
			ClassTermSplitter splitter = new ClassTermSplitter();
			splitter.CreateControl();
			Get<ComboBox>(splitter, "_comboAllExistingClasses").SelectedValue = oldClassId;
			Enter(splitter, "_textNewClassName", newName);
			Get<CheckBox>(splitter, "checkBox1").Checked = copyGrades;
			return splitter;
		}

		/// <summary>
		/// The table behind the Gradebook tab's grid.
		/// </summary>
		public static DataTable GradebookTable()
		{
			return Get<Gradebook>(VelvitoGradebook.gradebook, "_grades").FULL_CLASS_GRADEBOOK.Tables["gradebook"];
		}
		#endregion

		#region forms
		/// <summary>
		/// Calls a (private) method of the form, as its event wiring does.
		/// </summary>
		public static object Call(object form, string method, params object[] args)
		{
			return Invoke(form, form.GetType().GetMethod(method, ANY), args);
		}

		private static object Invoke(object target, MethodInfo method, params object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch(TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Runs the form's private event handler as its button does.
		/// </summary>
		public static void Click(object form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
		}

		public static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, ANY).GetValue(form);
		}

		public static void Set(object form, string field, object value)
		{
			form.GetType().GetField(field, ANY).SetValue(form, value);
		}

		/// <summary>
		/// Puts the text into the form's text box (or rich text box).
		/// </summary>
		public static void Enter(object form, string textBox, string text)
		{
			Get<TextBoxBase>(form, textBox).Text = text;
		}
		#endregion

		#region windows a job shows
		/// <summary>
		/// Runs the job, answering with the given button every modal window it shows (message boxes and
		/// dialogs such as Updates Available; one would block the test), and returns their captions.
		/// Only the innermost one is answered, so a dialog that shows a message is not answered in its
		/// place, and a dialog that Working hands to its user is left to it.
		/// </summary>
		public static List<string> Answering(DialogResult answer, Action job)
		{
			List<string> captions = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form innermost = null;
				foreach(Form form in Application.OpenForms)
					if(form.Modal)
						innermost = form;
				if(innermost != null && innermost.DialogResult == DialogResult.None && !(worked != null && worked.IsInstanceOfType(innermost)))
				{
					captions.Add(innermost.Text);
					innermost.DialogResult = answer;
				}
			};
			timer.Start();
			try
			{
				job();
			}
			finally
			{
				timer.Dispose();
			}
			return captions;
		}

		/// <summary>
		/// Runs the job; once it shows a dialog of type T, the user works that dialog (its own save
		/// handler closes it). Should the user fail, the dialog is closed so the job does not block,
		/// and the failure is thrown after it. The dialog is disposed at the end.
		/// </summary>
		public static void Working<T>(Action job, Action<T> user) where T : Form
		{
			T shown = null;
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach(Form f in new ArrayList(Application.OpenForms))
					if(f is T && f.Visible && shown == null)
					{
						shown = (T)f;
						try { user(shown); }
						catch(Exception e)
						{
							failure = e;
							shown.Close();
						}
					}
			};
			worked = typeof(T);
			timer.Start();
			try { job(); }
			finally
			{
				timer.Dispose();
				worked = null;
			}
			Assert.NotNull(shown);
			shown.Dispose();
			if(failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}
		#endregion
	}
}
