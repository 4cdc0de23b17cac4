namespace GSClientSecurityCommon.GSSSOSecureService
{
	/// <summary>The single sign-on service: Syvetix.TalreVia's GSSSOWS.SignOnService client, at the address the config names.</summary>
	public class SignOnService : Syvetix.TalreVia.GSSSOWS.SignOnService
	{
	}
}
