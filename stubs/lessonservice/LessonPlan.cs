// Stand-in for the outside lesson/grades/update service: the shared lesson plan as the service sends it
// (the client's copy is src/GWOnline/LessonPlan.cs).
using System.Xml.Serialization;

namespace LessonServiceStandIn
{
	[XmlType(Namespace = "http://www.lessonservice.example")]
	public class LessonPlan
	{
		public string name;
		public int minutes;
		public string materials;
		public string details;
		public string goal;
		public string suggestedtasks;
	}
}
