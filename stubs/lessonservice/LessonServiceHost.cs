// Stand-in for the outside lesson/grades/update service: a small in-process ASP.NET host that serves
// LessonService.asmx from this folder on 127.0.0.1 (no xsp, no extra packages).
// Start: mono bin/LessonServiceHost.exe [port]   (the port defaults to 18089)
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Web;
using System.Web.Hosting;

namespace LessonServiceStandIn
{
	/// <summary>
	/// Listens on 127.0.0.1 and hands each request to ASP.NET. Runs inside the ASP.NET AppDomain, since an
	/// HttpListenerContext cannot cross domains.
	/// </summary>
	public class LessonServiceHost : MarshalByRefObject
	{
		#region start
		public static void Main(string[] args)
		{
			string port = args.Length > 0 ? args[0] : "18089";
			// The site folder is the one above bin/, where CreateApplicationHost looks for this program.
			string root = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetEntryAssembly().Location)));
			LessonServiceHost host = (LessonServiceHost)ApplicationHost.CreateApplicationHost(typeof(LessonServiceHost), "/", root);
			host.Run("http://127.0.0.1:" + port + "/", root);
		}

		public void Run(string prefix, string root)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("Lesson service stand-in listening on " + prefix + "LessonService.asmx");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context, root));
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
					context.Response.StatusCode = 500;
					context.Response.Close();
				}
			}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
		#endregion
	}
}
