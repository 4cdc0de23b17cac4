// STAND-IN: the maker's GS service (gsservice.asmx, SOAP), for the operations around the main screens: the weather
// box's weather for a zip code (data/gsservice/Weather.txt, its pictures in data/gsservice/weather/, served here too)
// and the update check's download of a file that the file list holds newer (data/gsservice/updates/<product>/<file>).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Syvetix.StandIn
{
	public class GSServicePanels : Service
	{
		public override string Path { get { return "/webservices/gsservice"; } }

		public override XElement Call(string operation, XElement request)
		{
			XNamespace ns = request.Name.Namespace;
			switch (operation)
			{
				case "GetWeather":
				{
					// Today's weather and tomorrow's forecast for the zip code; an empty answer for a zip code it doesn't know.
					var row = TabSeparatedRows(DataFile(System.IO.Path.Combine("gsservice", "Weather.txt"))).FirstOrDefault(r => r["Zip"] == (Arg(request, "zip") ?? "").Trim());
					if (row == null)
						return Result(request);
					return Result(request, row.Where(c => c.Key != "Zip").Select(c => new XElement(ns + c.Key, c.Key.EndsWith("PictureURL") ? BaseUrl + Path + "/weather/" + c.Value : c.Value)));
				}
				case "GetUpdatedFile":
				{
					// The server's copy of a product's file, as the file list (UpdateFiles.txt) names them.
					string file = DataFile(System.IO.Path.Combine("gsservice", "updates", Arg(request, "productname").Replace('\\', '/'), System.IO.Path.GetFileName(Arg(request, "filename"))));
					if (!File.Exists(file))
						throw new FileNotFoundException("no update file " + Arg(request, "filename") + " for " + Arg(request, "productname"));
					return Result(request, Convert.ToBase64String(File.ReadAllBytes(file)));
				}
			}
			return null;
		}

		/// <summary>The weather pictures that GetWeather's answers point at.</summary>
		public override byte[] Download(string path)
		{
			string file = DataFile(System.IO.Path.Combine("gsservice", "weather", System.IO.Path.GetFileName(path)));
			return path.StartsWith("/weather/") && File.Exists(file) ? File.ReadAllBytes(file) : null;
		}
	}
}
