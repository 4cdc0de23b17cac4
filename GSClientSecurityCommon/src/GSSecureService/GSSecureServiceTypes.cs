// The data types of the GS service that the program reads (the contract in Syvetix.TalreVia's GsWebServiceSpace returns them too).
namespace GSClientSecurityCommon.GSSecureService
{
	using System;

	/// <summary>A change of tax law that the service lists for the "Recent Tax Changes" screen.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public partial class RecentChange
	{
		public string type { get; set; }
		public string jurisdiction { get; set; }
		public string title { get; set; }
		public string desc { get; set; }
	}

	/// <summary>Today's weather and tomorrow's forecast for a zip code.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public partial class WeatherStruct
	{
		public string Place { get; set; }
		public string Temperature { get; set; }
		public string FeelsLike { get; set; }
		public string Humidity { get; set; }
		public string Wind { get; set; }
		public string SkyCondition { get; set; }
		public string PictureURL { get; set; }
		public string TomorrowSkyCondition { get; set; }
		public string TomorrowHigh { get; set; }
		public string TomorrowLow { get; set; }
		public string TomorrowPOP { get; set; }
		public string TomorrowPictureURL { get; set; }
	}

	/// <summary>A file of a product on the update server: its name, times and version.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public partial class SerFileInfo
	{
		public string filename { get; set; }
		public DateTime nowtime { get; set; }
		public DateTime modified { get; set; }
		public int filemaj { get; set; }
		public int filemin { get; set; }
		public int filebuild { get; set; }
	}

	/// <summary>A product whose files the update server is asked about.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public partial class WSFileInfoRequest
	{
		public string productname { get; set; }
	}

	/// <summary>An application that a company has installed (the program only counts them).</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public partial class GOUpdaterCompanyApplicationInfo
	{
	}

	/// <summary>A box of a year-end form and the type of its data.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public partial class AtlasFormBoxRow
	{
		public int Year { get; set; }
		public string Type { get; set; }
		public string BoxCode { get; set; }
		public string TFCBoxCode { get; set; }
		public string DataType { get; set; }
		public bool Summable { get; set; }
	}

	/// <summary>What the user did in the deadline calendars (logged for the calendar's usage figures).</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public enum IntelligentCalendarAction
	{
		Added,
		Removed,
		Filed,
		DeadlineEnabled,
		DeadlineDisabled,
		DeadlineCompleted,
		DeadlineMarkedIncomplete,
		OpenClassicCalendar,
		OpenIntelligentCalendar,
		TF_ReminderTaskCreate
	}

	/// <summary>The filing (type and jurisdiction) that a calendar action is about.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public partial class TrackerCollection
	{
		public string FilingType { get; set; }
		public string FilingJurisdiction { get; set; }
	}

	/// <summary>The e-filing or e-payment (its spec) that a calendar action is about.</summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = Contract.Namespace)]
	public partial class FilingPaymentCollection
	{
		public int SpecID { get; set; }
		public string FilingOrPayment { get; set; }
	}
}
