namespace Syvetix.GSUtils
{
	/// <summary>A file that the update server holds newer than the program's copy.</summary>
	public class NeededUpdate
	{
		/// <summary>The file's name.</summary>
		public string FileName { get; set; }

		/// <summary>The folder where the program keeps the file.</summary>
		public string localPath { get; set; }

		/// <summary>The product (update key) under which the server keeps the file.</summary>
		public string serverPath { get; set; }

		/// <summary>True when it can be replaced without asking (no new major or minor version).</summary>
		public bool Transparent { get; set; }
	}
}
