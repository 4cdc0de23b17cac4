// STAND-IN: the maker's web services (GS service, EFP service, forms services, GSAPI, registration) can't be
// reached here. This small HTTP server answers, on 127.0.0.1, the operations that the program's jobs call,
// computing each answer from the request and from the data files in data/ beside it. Each service is one
// Service subclass in its own file; the server finds them all and routes a request by its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public static class Program
	{
		/// <summary>StandInServer [port] [data folder]: serves until the process is ended.</summary>
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
			string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInServerData");
			new Server(port, data).Run();
		}
	}

	/// <summary>One service of the stand-in server, reached under its own path.</summary>
	public abstract class Service
	{
		public static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

		/// <summary>The path prefix that the service answers, such as "/EFPWebService".</summary>
		public abstract string Path { get; }

		/// <summary>The data folder of the server.</summary>
		public string DataDirectory { get; set; }

		/// <summary>The address the server answers at, such as "http://127.0.0.1:8731".</summary>
		public string BaseUrl { get; set; }

		/// <summary>Answers a SOAP operation: the request is the body's first element; null when the operation is unknown.</summary>
		public virtual XElement Call(string operation, XElement request) { return null; }

		/// <summary>Answers a plain HTTP request (REST); null when it is unknown.</summary>
		public virtual string Get(string method, string path, string query, string body) { return null; }

		/// <summary>A file that the service serves as it is (such as a picture): its bytes, or null when it is unknown.</summary>
		public virtual byte[] Download(string path) { return null; }

		/// <summary>The document-literal answer to a request: &lt;OpResponse&gt;&lt;OpResult&gt;content&lt;/OpResult&gt;&lt;/OpResponse&gt;.</summary>
		protected static XElement Result(XElement request, params object[] content)
		{
			XNamespace ns = request.Name.Namespace;
			string op = request.Name.LocalName;
			return new XElement(ns + (op + "Response"), new XElement(ns + (op + "Result"), content));
		}

		/// <summary>The value of a request's parameter, or null.</summary>
		protected static string Arg(XElement request, string name)
		{
			XElement e = request.Elements().FirstOrDefault(x => x.Name.LocalName == name);
			return e == null ? null : e.Value;
		}

		protected string DataFile(string name)
		{
			return System.IO.Path.Combine(DataDirectory, name);
		}

		/// <summary>The rows of a tab-separated data file whose first line names the columns.</summary>
		protected static IEnumerable<Dictionary<string, string>> TabSeparatedRows(string path)
		{
			string[] lines = File.ReadAllLines(path);
			string[] names = lines[0].Split('\t');
			return lines.Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split('\t'))
				.Select(v => names.Select((n, i) => new { n, v = i < v.Length ? v[i].Trim() : "" }).ToDictionary(x => x.n, x => x.v));
		}
	}

	public class Server
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly List<Service> services;

		public Server(int port, string dataDirectory)
		{
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			services = typeof(Server).Assembly.GetTypes()
				.Where(t => t.IsSubclassOf(typeof(Service)) && !t.IsAbstract)
				.Select(t => (Service)Activator.CreateInstance(t)).ToList();
			services.ForEach(s => { s.DataDirectory = dataDirectory; s.BaseUrl = "http://127.0.0.1:" + port; });
		}

		public void Run()
		{
			listener.Start();
			Console.WriteLine("listening on " + listener.Prefixes.First());
			while (listener.IsListening)
			{
				HttpListenerContext context = listener.GetContext();
				try { Answer(context); }
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex);
					Write(context.Response, 500, "text/plain", ex.Message);
				}
			}
		}

		private void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string body;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();
			string path = request.Url.AbsolutePath;
			// Several services may share a path (one file each); the first that knows the operation answers.
			List<Service> candidates = services.Where(s => path.StartsWith(s.Path, StringComparison.OrdinalIgnoreCase))
				.OrderByDescending(s => s.Path.Length).ToList();
			if (body.Contains(Service.Soap.NamespaceName))
			{
				XElement call = XDocument.Parse(body).Root.Element(Service.Soap + "Body").Elements().First();
				XElement answer = candidates.Select(s => s.Call(call.Name.LocalName, call)).FirstOrDefault(a => a != null);
				if (answer == null)
				{
					var fault = new XElement(Service.Soap + "Fault", new XElement("faultcode", "soap:Client"),
						new XElement("faultstring", "unknown operation " + call.Name.LocalName + " at " + path));
					Write(context.Response, 500, "text/xml; charset=utf-8", Envelope(fault));
					return;
				}
				Write(context.Response, 200, "text/xml; charset=utf-8", Envelope(answer));
				return;
			}
			string rest = null;
			foreach (Service service in candidates)
				if ((rest = service.Get(request.HttpMethod, path.Substring(service.Path.Length), request.Url.Query.TrimStart('?'), body)) != null)
					break;
			byte[] download = rest == null ? candidates.Select(s => s.Download(path.Substring(s.Path.Length))).FirstOrDefault(d => d != null) : null;
			if (download != null)
				Write(context.Response, 200, "application/octet-stream", download);
			else if (rest == null)
				Write(context.Response, 404, "text/plain", "unknown request " + path);
			else
				Write(context.Response, 200, rest.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json", rest);
		}

		private static string Envelope(XElement content)
		{
			return new XElement(Service.Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Service.Soap),
				new XElement(Service.Soap + "Body", content)).ToString(SaveOptions.DisableFormatting);
		}

		private static void Write(HttpListenerResponse response, int status, string contentType, string text)
		{
			Write(response, status, contentType, Encoding.UTF8.GetBytes(text));
		}

		private static void Write(HttpListenerResponse response, int status, string contentType, byte[] bytes)
		{
			response.StatusCode = status;
			response.ContentType = contentType;
			// Each answer closes its connection: Mono's listener closes a kept-alive connection that has been idle for
			// 15 s, and a client that sends its next call on it just then fails or waits out its timeouts.
			response.KeepAlive = false;
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.Close();
		}
	}
}
