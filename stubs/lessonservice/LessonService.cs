// Stand-in for the outside lesson/grades/update service. It keeps its data in App_Data/ beside
// LessonService.asmx: shared plans in plans/<id>.xml, the accounts that may publish grades in
// accounts.txt, each accepted grades upload in grades/<username>/, and the latest version with its
// release notes in update.xml.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml.Linq;

namespace LessonServiceStandIn
{
	[WebService(Namespace = "http://www.lessonservice.example")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	public class LessonService : WebService
	{
		private static readonly object fileLock = new object();

		private static string DataPath(params string[] parts)
		{
			return Path.Combine(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data"), Path.Combine(parts));
		}

		#region lesson plans
		/// <summary>
		/// Keeps the plan under the next id and returns that id, or 0 for a plan without a name.
		/// Sharing is anonymous: the username and password are not used.
		/// </summary>
		[WebMethod]
		public int SendLessonPlan(string username, string password, string name, string subject, string gradeLevel, string minutes,
			string materials, string details, string goal, string suggestedTasks, string author, string notes)
		{
			if (string.IsNullOrEmpty(name))
				return 0;
			lock (fileLock)
			{
				string folder = DataPath("plans");
				Directory.CreateDirectory(folder);
				int id = Directory.GetFiles(folder, "*.xml").Length + 1;
				new XElement("plan", new XElement("name", name), new XElement("subject", subject), new XElement("gradelevel", gradeLevel),
					new XElement("minutes", minutes), new XElement("materials", materials), new XElement("details", details),
					new XElement("goal", goal), new XElement("suggestedtasks", suggestedTasks), new XElement("author", author),
					new XElement("notes", notes)).Save(Path.Combine(folder, id + ".xml"));
				return id;
			}
		}

		/// <summary>
		/// The plan kept under this id; an unknown id gives a plan without a name.
		/// </summary>
		[WebMethod]
		public LessonPlan GetLessonPlan(int id)
		{
			LessonPlan lp = new LessonPlan();
			string file = DataPath("plans", id + ".xml");
			if (File.Exists(file))
			{
				XElement plan = XElement.Load(file);
				lp.name = (string)plan.Element("name");
				int.TryParse((string)plan.Element("minutes"), out lp.minutes);
				lp.materials = (string)plan.Element("materials");
				lp.details = (string)plan.Element("details");
				lp.goal = (string)plan.Element("goal");
				lp.suggestedtasks = (string)plan.Element("suggestedtasks");
			}
			return lp;
		}
		#endregion

		#region grades
		/// <summary>
		/// Keeps the class's grades for an account of accounts.txt (one "username TAB password" a line);
		/// false for any other username and password, or for no data.
		/// </summary>
		[WebMethod]
		public bool SynchGrades(string username, string password, string className, DataSet grades)
		{
			if (!File.ReadAllLines(DataPath("accounts.txt")).Contains(username + "\t" + password) || grades == null || grades.Tables.Count == 0)
				return false;
			lock (fileLock)
			{
				string folder = DataPath("grades", username);
				Directory.CreateDirectory(folder);
				string name = (Directory.GetFiles(folder).Length + 1) + "-" + string.Join("_", (className ?? string.Empty).Split(Path.GetInvalidFileNameChars()));
				grades.WriteXml(Path.Combine(folder, name + ".xml"), XmlWriteMode.WriteSchema);
			}
			return true;
		}
		#endregion

		#region updates
		/// <summary>
		/// The latest version and its release notes, from update.xml.
		/// </summary>
		[WebMethod]
		public double GetLatestVersion(float currentVersion, out string details)
		{
			XElement update = XElement.Load(DataPath("update.xml"));
			details = (string)update.Element("notes");
			return double.Parse((string)update.Element("version"), CultureInfo.InvariantCulture);
		}
		#endregion
	}
}
