using System.Drawing;
using Newtonsoft.Json;

namespace GSC.Messaging.Objects.GSCObjects
{
	/// <summary>One advertisement as the GSAPI sends it ("gsc/getads/{pcid}" answers a list of these).</summary>
	public class TFCAdvertisementsDto
	{
		public AdInfo Advertisements { get; set; }
	}

	/// <summary>An advertisement: its picture (PNG or JPEG bytes), the page it links to and how long it stays up.</summary>
	public class AdInfo
	{
		public byte[] imageBytes { get; set; }
		public string url { get; set; }
		public int rotationSeconds { get; set; }

		/// <summary>The picture decoded on the client; never sent.</summary>
		[JsonIgnore]
		public Image clientBitmap { get; set; }
	}
}
