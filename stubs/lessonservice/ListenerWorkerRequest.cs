// Stand-in for the outside lesson/grades/update service: the bridge between one HttpListener request and
// ASP.NET, used by LessonServiceHost.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.Hosting;

namespace LessonServiceStandIn
{
	/// <summary>
	/// Wraps one HttpListener request for ASP.NET. The constructor reads the whole request body
	/// into memory up front, so ASP.NET receives it preloaded and ReadEntityBody never supplies
	/// more. Every response status, header and byte goes straight to the listener's response, which
	/// EndOfRequest closes.
	/// </summary>
	public class ListenerWorkerRequest : SimpleWorkerRequest
	{
		#region request
		private readonly HttpListenerContext context;
		private readonly string root;
		private readonly byte[] body;

		public ListenerWorkerRequest(HttpListenerContext context, string root)
			: base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), new StringWriter())
		{
			this.context = context;
			this.root = root;
			using (MemoryStream ms = new MemoryStream())
			{
				context.Request.InputStream.CopyTo(ms);
				body = ms.ToArray();
			}
		}

		public override string GetUriPath() { return context.Request.Url.AbsolutePath; }
		public override string GetQueryString() { return context.Request.Url.Query.TrimStart('?'); }
		public override string GetRawUrl() { return context.Request.RawUrl; }
		public override string GetHttpVerbName() { return context.Request.HttpMethod; }
		public override string GetHttpVersion() { return "HTTP/" + context.Request.ProtocolVersion; }
		public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
		public override int GetLocalPort() { return context.Request.Url.Port; }
		public override string GetAppPath() { return "/"; }
		public override string GetAppPathTranslated() { return root + Path.DirectorySeparatorChar; }
		public override string GetFilePath() { return context.Request.Url.AbsolutePath; }
		public override string GetFilePathTranslated() { return Path.Combine(root, context.Request.Url.AbsolutePath.TrimStart('/')); }
		public override string GetPathInfo() { return string.Empty; }
		public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
		public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }

		public override string[][] GetUnknownRequestHeaders()
		{
			List<string[]> headers = new List<string[]>();
			foreach (string name in context.Request.Headers.AllKeys)
				if (GetKnownRequestHeaderIndex(name) < 0)
					headers.Add(new string[] { name, context.Request.Headers[name] });
			return headers.ToArray();
		}

		public override byte[] GetPreloadedEntityBody() { return body; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
		#endregion

		#region response
		public override void SendStatus(int statusCode, string statusDescription)
		{
			context.Response.StatusCode = statusCode;
			context.Response.StatusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			// HttpListener writes these itself.
			string name = GetKnownResponseHeaderName(index);
			if (name == "Content-Length" || name == "Transfer-Encoding" || name == "Server" || name == "Date")
				return;
			if (name == "Content-Type")
				context.Response.ContentType = value;
			else
				context.Response.AddHeader(name, value);
		}

		public override void SendUnknownResponseHeader(string name, string value) { context.Response.AddHeader(name, value); }
		public override void SendResponseFromMemory(byte[] data, int length) { context.Response.OutputStream.Write(data, 0, length); }
		public override void FlushResponse(bool finalFlush) { context.Response.OutputStream.Flush(); }

		public override void EndOfRequest()
		{
			context.Response.OutputStream.Close();
			context.Response.Close();
		}
		#endregion
	}
}
