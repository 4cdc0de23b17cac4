/*
 * Calls GSAPIMessenger.GetResult against the shared local server and reads its answers as the
 * callers do: ads deserialized from JSON with their images decoded, and other routes compared as
 * raw text. The constructor sets the static BaseUrl for each test, and the fault test swaps it out
 * and puts it back in a finally block.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using GSC.Messaging.Objects.GSCObjects;
using GSC.Messenger.Manager;
using Newtonsoft.Json;
using Xunit;

namespace Syvetix.Tests.Libraries2
{
	/// <summary>The GSAPI client against the stand-in server, read the way the ad panel and the main form read it.</summary>
	[Collection("StandInServer")]
	public class GSAPIMessengerTests
	{
		public GSAPIMessengerTests(StandInServerFixture server)
		{
			// BaseUrl is static, so every test instance points it at the fixture's server before
			// any call is made.
			GSAPIMessenger.BaseUrl = server.BaseUrl + "/GSAPI";
		}

		[Theory]
		[InlineData(4242, new[] { 12, 8 })]
		[InlineData(77, new[] { 12 })]
		public void TheAdsOfACompanyComeWithTheirPictures(int parentCompanyID, int[] rotations)
		{
			// GetResult takes the company ID and a route relative to BaseUrl, and returns the
			// response body as text. For this route the body is a JSON list of ads.
			string ret = GSAPIMessenger.GetResult(parentCompanyID, @"gsc/getads/" + parentCompanyID);
			List<TFCAdvertisementsDto> ads = JsonConvert.DeserializeObject<List<TFCAdvertisementsDto>>(ret);

			// The rotation times come back in the server's order, one per ad. Company 77 has a
			// single ad.
			Assert.Equal(rotations, ads.Select(a => a.Advertisements.rotationSeconds));
			foreach (TFCAdvertisementsDto ad in ads)
			{
				// The image bytes must decode as a bitmap 208 pixels wide, which is what the ad
				// panel shows.
				using (var stream = new MemoryStream(ad.Advertisements.imageBytes))
				using (var bitmap = new Bitmap(stream))
					Assert.Equal(208, bitmap.Width);
				Assert.StartsWith("http://127.0.0.1", ad.Advertisements.url);
			}
		}

		[Theory]
		[InlineData(5150, "gsc/getisyefonlyparentcompanyid/5150", "true")]
		[InlineData(4242, "gsc/getisyefonlyparentcompanyid/4242", "false")]
		[InlineData(4242, "gsc/getCRMContactID?parentCompanyID=4242&contactName=Lee&contactEmail=PAYROLL%40example.com&contactPhone=555", "70012")]
		[InlineData(4242, "gsc/getCRMContactID?parentCompanyID=4242&contactName=Sam&contactEmail=sam%40example.org&contactPhone=555", "null")]
		[InlineData(4242, "gsc/logcalendaraction?parentCompanyID=4242&theirCompanyID=A%26B&action=Filed&filingType=941", "true")]
		[InlineData(77, "gsc/logcalendaraction?parentCompanyID=77&action=Filed", "false")]
		public void RoutesAnswerForTheCompanyAsked(int parentCompanyID, string route, string expected)
		{
			Assert.Equal(expected, GSAPIMessenger.GetResult(parentCompanyID, route));
		}

		[Fact]
		public void AFaultIsThrownAndAServerOutOfReachGivesNothing()
		{
			// A route the server does not know surfaces as a FaultException.
			Assert.Throws<FaultException>(() => GSAPIMessenger.GetResult(4242, "gsc/nosuchroute/4242"));

			string address = GSAPIMessenger.BaseUrl;
			try
			{
				GSAPIMessenger.BaseUrl = "http://127.0.0.1:9/GSAPI";
				// When nothing answers at the address, GetResult returns null instead of throwing.
				Assert.Null(GSAPIMessenger.GetResult(4242, "gsc/getads/4242"));
			}
			finally
			{
				// The fixture's address is put back so that later tests in the collection still
				// reach the server.
				GSAPIMessenger.BaseUrl = address;
			}
		}
	}
}
