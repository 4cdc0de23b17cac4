using System;
using System.CodeDom.Compiler;
using System.ServiceModel;


namespace Syvetix.TalreVia.GscServiceSpace
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "GscServiceSpace.IGscService")]
    public interface IGscService
    {
        [OperationContract(Action = "http://tempuri.org/IGscService/HelloWorld", ReplyAction = "http://tempuri.org/IGscService/HelloWorldResponse")]
        string HelloWorld();

        [OperationContract(Action = "http://tempuri.org/IGscService/GetRegistrationInfo", ReplyAction = "http://tempuri.org/IGscService/GetRegistrationInfoResponse")]
        ServiceRegistrationInfo GetRegistrationInfo(out string error, string companyname, string regkey, string theirID);
    }
}
