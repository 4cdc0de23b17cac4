namespace GSClientSecurityCommon.GSSSOSecureService
{
	/// <summary>The single sign-on service: 007's GSSSOWS.SignOnService client, at the address the config names.</summary>
	public class SignOnService : Syvetix.TalreVia.GSSSOWS.SignOnService
	{
	}
}
