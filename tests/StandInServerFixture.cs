using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Syvetix.Tests
{
	/// <summary>Starts the stand-in server (stubs/StandInServer) on a free port of 127.0.0.1 for the tests of one collection.</summary>
	public class StandInServerFixture : IDisposable
	{
		private readonly Process server;
		public string BaseUrl { get; }

		/// <summary>The folder of the data that the server answers from.</summary>
		public string DataDirectory { get; }

		public StandInServerFixture() : this(null)
		{
		}

		/// <summary>A server on a data folder of its own (a test that changes the data gives its server one), or on the shipped one when null.</summary>
		protected StandInServerFixture(string dataDirectory)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseUrl = "http://127.0.0.1:" + port;
			string exe = Path.Combine(Path.GetDirectoryName(typeof(StandInServerFixture).Assembly.Location), "StandInServer.exe");
			DataDirectory = dataDirectory ?? Path.Combine(Path.GetDirectoryName(exe), "StandInServerData");
			server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + DataDirectory + "\"") { UseShellExecute = false });
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (var client = new TcpClient("127.0.0.1", port))
						return;
				}
				catch (SocketException) { Thread.Sleep(100); }
			}
			throw new InvalidOperationException("the stand-in server did not start");
		}

		public virtual void Dispose()
		{
			if (!server.HasExited) server.Kill();
		}
	}

	[CollectionDefinition("StandInServer")]
	public class StandInServerCollection : ICollectionFixture<StandInServerFixture> { }
}
