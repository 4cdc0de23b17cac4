using System.Collections;

namespace SyveTix
{
	/// <summary>Tells a caller how far a long step has come: the step's name, and val of tot done.</summary>
	public delegate void ProgressDelegate(string note, long val, long tot);

	/// <summary>The public calls of the media engine, as other programs make them (InternalDll implements them).</summary>
	public abstract class IMagNet
	{
		/// <summary>The specs (SpecType) in a local archive that the registration may use, without the servers.</summary>
		public abstract ArrayList GetAvailableSpecsOffline(string regkey, string compname, string archpath, string packname);

		/// <summary>The specs (SpecType) that the MagNET service offers the registered company for the package.</summary>
		public abstract ArrayList GetAvailableSpecs(string regKey, string compName, string packname);

		/// <summary>Downloads the spec, runs the engine on the data file and writes the media in mmpath; returns the media's file name.</summary>
		public abstract string ProduceMM(string skey, string compName, string datafname, int specid, string mmpath, string logfname, ProgressDelegate progressCallback);

		/// <summary>ProduceMM with the spec taken from a local archive.</summary>
		public abstract string ProduceMMOffline(string skey, string compName, string datafname, string resourcefname, int specID, string mmpath, string validfname, string logfname, ProgressDelegate progressCallback);

		/// <summary>Totals a merged file again; writes its totals in destpath and returns the totalled file.</summary>
		public abstract byte[] ReTotal(byte[] merged, string compname, string regkey, string destpath);
	}
}
