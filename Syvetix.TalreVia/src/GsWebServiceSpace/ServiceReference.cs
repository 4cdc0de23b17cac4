namespace Syvetix.TalreVia.GsWebServiceSpace {
    [System.ServiceModel.MessageContract(WrapperName="UploadSubmission", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UploadSubmissionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public bool isTest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public int CompanyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        public string CompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=4)]
        public System.DateTime repDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=5)]
        public string taxType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=6)]
        public string subType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=7)]
        public string contactName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=8)]
        public string contactEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=9)]
        public string contactPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=10)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] fileToSubmit;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=11)]
        public string themedCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=12)]
        public string themedSupportName;
        
        public UploadSubmissionRequest() {
        }
        
        public UploadSubmissionRequest(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, byte[] fileToSubmit, string themedCompanyName, string themedSupportName) {
            this.key = key;
            this.isTest = isTest;
            this.CompanyID = CompanyID;
            this.CompanyName = CompanyName;
            this.repDate = repDate;
            this.taxType = taxType;
            this.subType = subType;
            this.contactName = contactName;
            this.contactEmail = contactEmail;
            this.contactPhone = contactPhone;
            this.fileToSubmit = fileToSubmit;
            this.themedCompanyName = themedCompanyName;
            this.themedSupportName = themedSupportName;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="UploadSubmissionResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UploadSubmissionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string UploadSubmissionResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public string error;
        
        public UploadSubmissionResponse() {
        }
        
        public UploadSubmissionResponse(string UploadSubmissionResult, string error) {
            this.UploadSubmissionResult = UploadSubmissionResult;
            this.error = error;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="GetSutaAutoSpec", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetSutaAutoSpecRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public int specid;
        
        public GetSutaAutoSpecRequest() {
        }
        
        public GetSutaAutoSpecRequest(string key, int specid) {
            this.key = key;
            this.specid = specid;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="GetSutaAutoSpecResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetSutaAutoSpecResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSutaAutoSpecResult;
        
        public GetSutaAutoSpecResponse() {
        }
        
        public GetSutaAutoSpecResponse(byte[] GetSutaAutoSpecResult) {
            this.GetSutaAutoSpecResult = GetSutaAutoSpecResult;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="SendSnapshotToSyvetix", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SendSnapshotToSyvetixRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string webkey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] snapShotBytes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        public System.DateTime snapShotTime;
        
        public SendSnapshotToSyvetixRequest() {
        }
        
        public SendSnapshotToSyvetixRequest(string webkey, string userName, byte[] snapShotBytes, System.DateTime snapShotTime) {
            this.webkey = webkey;
            this.userName = userName;
            this.snapShotBytes = snapShotBytes;
            this.snapShotTime = snapShotTime;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="SendSnapshotToSyvetixResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SendSnapshotToSyvetixResponse {
        
        public SendSnapshotToSyvetixResponse() {
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="GetUpdatedFile", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetUpdatedFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public string productname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public string filename;
        
        public GetUpdatedFileRequest() {
        }
        
        public GetUpdatedFileRequest(string key, string productname, string filename) {
            this.key = key;
            this.productname = productname;
            this.filename = filename;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="GetUpdatedFileResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetUpdatedFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetUpdatedFileResult;
        
        public GetUpdatedFileResponse() {
        }
        
        public GetUpdatedFileResponse(byte[] GetUpdatedFileResult) {
            this.GetUpdatedFileResult = GetUpdatedFileResult;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="GetFormSpecFromInfo", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetFormSpecFromInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public string formtaxtype;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public int year;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        public string formtype;
        
        public GetFormSpecFromInfoRequest() {
        }
        
        public GetFormSpecFromInfoRequest(string key, string formtaxtype, int year, string formtype) {
            this.key = key;
            this.formtaxtype = formtaxtype;
            this.year = year;
            this.formtype = formtype;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="GetFormSpecFromInfoResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetFormSpecFromInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFormSpecFromInfoResult;
        
        public GetFormSpecFromInfoResponse() {
        }
        
        public GetFormSpecFromInfoResponse(byte[] GetFormSpecFromInfoResult) {
            this.GetFormSpecFromInfoResult = GetFormSpecFromInfoResult;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="GetFormSpec", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetFormSpecRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public int formspecid;
        
        public GetFormSpecRequest() {
        }
        
        public GetFormSpecRequest(string key, int formspecid) {
            this.key = key;
            this.formspecid = formspecid;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="GetFormSpecResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetFormSpecResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFormSpecResult;
        
        public GetFormSpecResponse() {
        }
        
        public GetFormSpecResponse(byte[] GetFormSpecResult) {
            this.GetFormSpecResult = GetFormSpecResult;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="SubmitAutoMailFile", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SubmitAutoMailFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public int parentcompanyid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public string formtaxtype;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        public string TheirID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=5)]
        public string contactname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=6)]
        public string contactemail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=7)]
        public string contactphone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=8)]
        public string totalstring;
        
        public SubmitAutoMailFileRequest() {
        }
        
        public SubmitAutoMailFileRequest(string key, int parentcompanyid, string formtaxtype, string TheirID, byte[] file, string contactname, string contactemail, string contactphone, string totalstring) {
            this.key = key;
            this.parentcompanyid = parentcompanyid;
            this.formtaxtype = formtaxtype;
            this.TheirID = TheirID;
            this.file = file;
            this.contactname = contactname;
            this.contactemail = contactemail;
            this.contactphone = contactphone;
            this.totalstring = totalstring;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="SubmitAutoMailFileResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SubmitAutoMailFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string SubmitAutoMailFileResult;
        
        public SubmitAutoMailFileResponse() {
        }
        
        public SubmitAutoMailFileResponse(string SubmitAutoMailFileResult) {
            this.SubmitAutoMailFileResult = SubmitAutoMailFileResult;
        }
    }
}
