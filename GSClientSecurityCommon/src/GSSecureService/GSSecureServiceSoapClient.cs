using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GSClientSecurityCommon.GSSecureService
{
	/// <summary>
	/// The client of the GS service: Syvetix.TalreVia's GsWebServiceSpace.GSServiceSoapClient, with the operations its contract lacks
	/// (GSSecureServiceSoap), sent on a channel to the same address with the same binding and timeout.
	/// </summary>
	public class GSSecureServiceSoapClient : Syvetix.TalreVia.GsWebServiceSpace.GSServiceSoapClient, GSSecureServiceSoap
	{
		private ChannelFactory<GSSecureServiceSoap> secureFactory;

		public GSSecureServiceSoapClient(Binding binding, EndpointAddress remoteAddress) :
				base(binding, remoteAddress)
		{
		}

		private T OnSecureChannel<T>(Func<GSSecureServiceSoap, T> call)
		{
			if (secureFactory == null)
			{
				secureFactory = new ChannelFactory<GSSecureServiceSoap>(Endpoint.Binding, Endpoint.Address);
				if (ClientCredentials.ClientCertificate.Certificate != null)
					secureFactory.Credentials.ClientCertificate.Certificate = ClientCredentials.ClientCertificate.Certificate;
			}
			GSSecureServiceSoap channel = secureFactory.CreateChannel();
			var inner = (IClientChannel)channel;
			inner.OperationTimeout = InnerChannel.OperationTimeout;
			try
			{
				T result = call(channel);
				inner.Close();
				return result;
			}
			catch
			{
				inner.Abort();
				secureFactory = null; // Mono disposes the factory's inner channel factory with a channel that failed: the next call makes a new one
				throw;
			}
		}

		public string TestProofOfConcept()
		{
			return OnSecureChannel(c => c.TestProofOfConcept());
		}

		/// <summary>The filings that are filed together ("Jurisdiction~TaxType").</summary>
		public string[] MarriedFilings(string key)
		{
			return OnSecureChannel(c => c.MarriedFilings(key));
		}

		public AtlasFormBoxRow[] GetAtlasFormBoxes(string key)
		{
			return OnSecureChannel(c => c.GetAtlasFormBoxes(key));
		}

		public byte[] GetSecureSpec(int specid, string password)
		{
			return OnSecureChannel(c => c.GetSecureSpec(specid, password));
		}
	}
}
