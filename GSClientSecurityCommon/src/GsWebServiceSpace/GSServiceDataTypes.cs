// The data types of the GS service's contract (Syvetix.TalreVia's GsWebServiceSpace) that no code of the program reads: they
// carry only what the program uses of them, which is nothing but their name in the contract. The ones the program
// reads are in GSClientSecurityCommon.GSSecureService.
namespace Syvetix.TalreVia.GsWebServiceSpace {
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class AdInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class AgencyInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class AutoSubURL {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class Bank401kInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class BankInfoWS {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class BriefLocalCode {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class BriefLocalCode2 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class BriefLocalCode3 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class CanadaAuthorization {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class CanadaForm {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class EFileInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class EFileNameValue {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class EFileOptionWS {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class FICAInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class FieldMap401kInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class GOUpdaterCompanyArgumentsInfos {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class GSLocalTaxCodeMapping {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class GSLocalTaxCodeMappingForReporting {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class GarnishmentRules {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class GetCorrectPAEITFromPSDsResult {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class LocalCode {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class MegaVoyeurInformation {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class MinGPVersionInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class MunicipalityCode {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class NHInstructions {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class PSDJurisdiction {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class PaymentInformation {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class ServiceFormRegistrationInfo2 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class ServiceFormSpecInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class ServiceFormSpecInfo2 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class ServiceProRegistrationInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class SpecGroupWS {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class SpecInfoWS {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class SpecInfoWS2 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class StateJurisdictionInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class SubmitterInfoWS {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class TypicaRegistration {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class VoyeurInformation {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WSBriefTypicaEmployee {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WSDataRow {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WSGarnishmentRegistrationInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WSGarnishmentRegistrationInfo2 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WSGltRegistrationInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WSGltRegistrationInfo2 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WSGltRegistrationInfo3 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WSSolHistRegistrationInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public partial class WageBase {
    }
    
    /// <summary>
    /// Declares no named values, so only its XML type name and namespace take part in the contract.
    /// Calling ToString on any value gives the bare number.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public enum GarnishmentType {
    }
    
    /// <summary>
    /// Same shape as GarnishmentType: an empty enum whose XmlType attribute places its name in the
    /// same namespace as the classes above.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public enum Frequency {
    }
    
    /// <summary>
    /// Message contract for the UploadOneFile call. IsWrapped puts every body member inside one
    /// UploadOneFile element in the wrapper namespace. The Order values fix the sequence of the
    /// members inside that element, so each field must keep its Order number for the body to keep
    /// the element order the service reads.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadOneFile", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadOneFileRequest {
        
        /// <summary>
        /// Every body member repeats the wrapper namespace, so each child element is qualified in
        /// the same namespace as the UploadOneFile wrapper itself.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        /// <summary>
        /// Order numbers, not declaration position, decide the element sequence, so renumbering or
        /// inserting a member reorders the message body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public string name;
        
        /// <summary>
        /// Like the other string members, it is passed on exactly as the caller set it; this class
        /// checks neither length nor content.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public string comp;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        public string companydir;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=4)]
        public string qtrdir;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=5)]
        public string comments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=6)]
        public string fname;
        
        /// <summary>
        /// The @ prefix lets the field use the name file, which C# treats as a contextual keyword;
        /// the element on the wire is still named file. DataType base64Binary makes XmlSerializer
        /// write the bytes as base64 text.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] @file;
        
        /// <summary>
        /// Order 8 and the last member of this message; it is written as an XML boolean, so the
        /// service receives true or false.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=8)]
        public bool zipped;
    }
    
    /// <summary>
    /// Wrapper for the reply. The single body member takes its element name from the field name, so
    /// renaming UploadOneFileResult changes the element the reply is read from.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadOneFileResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadOneFileResponse {
        
        /// <summary>
        /// Order 0 and the only body member; this string is all that the reply carries back.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string UploadOneFileResult;
    }
    
    /// <summary>
    /// Extends UploadOneFileRequest by one member. The wrapper name differs, and postdatefolder is
    /// appended after the nine shared members.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadOneFileWithPost", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadOneFileWithPostRequest {
        
        /// <summary>
        /// The first nine members repeat UploadOneFileRequest member for member, names and Order
        /// numbers alike, so both messages build the same elements up to zipped.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public string comp;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        public string companydir;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=4)]
        public string qtrdir;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=5)]
        public string comments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=6)]
        public string fname;
        
        /// <summary>
        /// As in UploadOneFileRequest, the bytes travel as base64 text under an element named file;
        /// the @ only escapes the identifier in C#.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] @file;
        
        /// <summary>
        /// Order 8; unlike in UploadOneFileRequest, it is not the last element here, because
        /// postdatefolder follows it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=8)]
        public bool zipped;
        
        /// <summary>
        /// Order 9, the only member this message adds; its element comes after zipped inside the
        /// UploadOneFileWithPost wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=9)]
        public string postdatefolder;
    }
    
    /// <summary>
    /// Reply wrapper for UploadOneFileWithPost; like UploadOneFileResponse, it carries a single
    /// string member.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadOneFileWithPostResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadOneFileWithPostResponse {
        
        /// <summary>
        /// The single reply member; as with UploadOneFileResult, the field name becomes the element
        /// name the reply is read by.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string UploadOneFileWithPostResult;
    }
}
