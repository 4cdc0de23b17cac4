/*
 * Checks that the registration client, pointed at the shared local server, refuses a key and
 * carries the server's message and error code in the exception it throws.
 */
using GSClientSecurityCommon;
using Syvetix.Registration.ServiceModels.CloudModels.ProductRegistration;
using Syvetix.Registration.ServiceStackUtils.Clients;
using Xunit;

namespace Syvetix.Tests.Libraries
{
	/// <summary>
	/// Tests in the same xUnit collection share one fixture and run one after another, so no other
	/// test sees the static BaseUrl while it is changed here.
	/// </summary>
	[Collection("StandInServer")]
	public class RegistrationTests
	{
		private readonly StandInServerFixture server;

		public RegistrationTests(StandInServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void TheRegistrationServiceRefusesTheKeyWithItsMessage()
		{
			// BaseUrl is static and applies to every client created afterwards, so the finally
			// block puts it back to null whatever the outcome.
			ServiceAddresses.BaseUrl = server.BaseUrl;
			try
			{
				var client = new RegistrationServiceClient("ABCD1234EFGH");
				var refusal = Assert.Throws<WebServiceException>(() =>
					client.Post(new CompanyRegistrationInformationRequest { CompanyName = "Acme Tools", TheirID = "ACME" }));

				// MainForm.ResolveRegInfo turns exactly this message into "your key has expired".
				Assert.Equal("Invalid UserName or Password", refusal.Message);
				// Besides the message, the refusal carries the error code, which lets callers tell
				// it apart from other failures.
				Assert.Equal("Unauthorized", refusal.ErrorCode);
			}
			finally
			{
				ServiceAddresses.BaseUrl = null;
			}
		}
	}
}
