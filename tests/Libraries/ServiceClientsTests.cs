using System;
using System.Threading;
using System.Windows.Forms;
using GSClientSecurityCommon.DMFSecureService;
using Xunit;

namespace Syvetix.Tests.Libraries
{
	[Collection("StandInServer")]
	public class ServiceClientsTests
	{
		private readonly StandInServerFixture server;

		public ServiceClientsTests(StandInServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void CallsFromAWindowsThreadGetTheirAnswers()
		{
			// The program calls the services from its windows' thread and waits there (the forms wizard's contacts, the
			// tracking entry); under Mono such a call now and then waited out its timeout, its answer handed to that thread.
			GSClientSecurityCommon.ServiceAddresses.BaseUrl = server.BaseUrl;
			int answered = 0;
			Exception failed = null;
			var ui = new Thread(() =>
			{
				using (var form = new Form())
				{
					form.Load += delegate
					{
						form.BeginInvoke(new Action(() =>
						{
							SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
							try
							{
								var dmf = new DMFService();
								for (; answered < 2000; answered++)
									dmf.GetAllContacts("key", 1001);
							}
							catch (Exception ex) { failed = ex; }
							form.Close();
						}));
					};
					Application.Run(form);
				}
			}) { IsBackground = true };
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(ui.Join(TimeSpan.FromSeconds(60)), answered + " calls answered");
			Assert.Null(failed);
		}
	}
}
