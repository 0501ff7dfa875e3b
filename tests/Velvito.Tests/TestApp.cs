using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Elvezo.Tests
{
	/// <summary>
	/// The program as the tests drive it: what its start-up runs, opening a class, the forms' private
	/// handlers and controls, and answering the message boxes a job shows.
	/// </summary>
	public static class TestApp
	{
		private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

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
		/// What velvito.cs's UpdateSelectedClass sets when the class is chosen in the class combo.
		/// </summary>
		public static void OpenClass(int classId)
		{
			Velvito.ALL_CLASSES = DADB.GetClasses();
			Velvito.SELECTED_CLASS = classId;
			Velvito.ROUNDING_DIGITS = DADB.GetVelvitoOptions(classId).RoundingDigits;
		}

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

		public static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, ANY).GetValue(form);
		}

		public static void Set(object form, string field, object value)
		{
			form.GetType().GetField(field, ANY).SetValue(form, value);
		}

		/// <summary>
		/// Runs the job, answering every message box it shows (one would block the test), and returns
		/// their captions.
		/// </summary>
		public static List<string> Answering(DialogResult answer, Action job)
		{
			List<string> captions = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach(Form form in new ArrayList(Application.OpenForms))
					if(form.GetType().Name == "MessageBoxForm" && form.DialogResult == DialogResult.None)
					{
						captions.Add(form.Text);
						form.DialogResult = answer;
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
	}
}
