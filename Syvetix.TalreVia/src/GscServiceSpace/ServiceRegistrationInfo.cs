namespace Syvetix.TalreVia.GscServiceSpace
{
    /// <summary>The registration as the GSC service returns it: the same data contract as the GS service's.</summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class ServiceRegistrationInfo : Syvetix.TalreVia.GsWebServiceSpace.ServiceRegistrationInfo
    {
    }
}
