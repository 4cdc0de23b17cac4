using System;
using Microsoft.Win32;

namespace Syvetix.GSUtils
{
	/// <summary>What is known about the machine the program runs on.</summary>
	public static class VoyeurUtils
	{
		/// <summary>
		/// The newest .NET Framework installed ("4.8", ...), from the framework's release number in the registry; the
		/// version of the runtime that runs the program where the registry doesn't tell (Mono).
		/// </summary>
		public static string LatestDotNet
		{
			get
			{
				try
				{
					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
					{
						object release = key == null ? null : key.GetValue("Release");
						if (release is int)
						{
							int r = (int)release;
							if (r >= 528040) return "4.8";
							if (r >= 461808) return "4.7.2";
							if (r >= 461308) return "4.7.1";
							if (r >= 460798) return "4.7";
							if (r >= 394802) return "4.6.2";
							if (r >= 394254) return "4.6.1";
							if (r >= 393295) return "4.6";
							if (r >= 379893) return "4.5.2";
							if (r >= 378675) return "4.5.1";
							return "4.5";
						}
					}
				}
				catch (Exception ex)
				{
					Logger.WriteToLog("Can't read the .NET Framework release from the registry.", ex);
				}
				return Environment.Version.ToString();
			}
		}
	}
}
