namespace Syvetix.TalreVia.GsWebServiceSpace {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadPartialFile", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadPartialFileRequest {
        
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] filepart;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=8)]
        public bool zipped;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=9)]
        public bool final;
        
        public UploadPartialFileRequest() {
        }
        
        public UploadPartialFileRequest(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] filepart, bool zipped, bool final) {
            this.key = key;
            this.name = name;
            this.comp = comp;
            this.companydir = companydir;
            this.qtrdir = qtrdir;
            this.comments = comments;
            this.fname = fname;
            this.filepart = filepart;
            this.zipped = zipped;
            this.final = final;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadPartialFileResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadPartialFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string UploadPartialFileResult;
        
        public UploadPartialFileResponse() {
        }
        
        public UploadPartialFileResponse(string UploadPartialFileResult) {
            this.UploadPartialFileResult = UploadPartialFileResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadPartialFileWithPost", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadPartialFileWithPostRequest {
        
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] filepart;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=8)]
        public bool zipped;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=9)]
        public bool final;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=10)]
        public string postdatefolder;
        
        public UploadPartialFileWithPostRequest() {
        }
        
        public UploadPartialFileWithPostRequest(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] filepart, bool zipped, bool final, string postdatefolder) {
            this.key = key;
            this.name = name;
            this.comp = comp;
            this.companydir = companydir;
            this.qtrdir = qtrdir;
            this.comments = comments;
            this.fname = fname;
            this.filepart = filepart;
            this.zipped = zipped;
            this.final = final;
            this.postdatefolder = postdatefolder;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadPartialFileWithPostResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadPartialFileWithPostResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string UploadPartialFileWithPostResult;
        
        public UploadPartialFileWithPostResponse() {
        }
        
        public UploadPartialFileWithPostResponse(string UploadPartialFileWithPostResult) {
            this.UploadPartialFileWithPostResult = UploadPartialFileWithPostResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EmailEEOFile", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class EmailEEOFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string webkey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public int companyid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public string companyname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        public string contactname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=4)]
        public string contactemail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] EEOFile;
        
        public EmailEEOFileRequest() {
        }
        
        public EmailEEOFileRequest(string webkey, int companyid, string companyname, string contactname, string contactemail, byte[] EEOFile) {
            this.webkey = webkey;
            this.companyid = companyid;
            this.companyname = companyname;
            this.contactname = contactname;
            this.contactemail = contactemail;
            this.EEOFile = EEOFile;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EmailEEOFileResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class EmailEEOFileResponse {
        
        public EmailEEOFileResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReportLTInfo", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class ReportLTInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string webkey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public int companyid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public string theirid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfAnyType")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public object[][] mstrrows;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfAnyType")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public object[][] tablerows;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfAnyType")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public object[][] oziprows;
        
        public ReportLTInfoRequest() {
        }
        
        public ReportLTInfoRequest(string webkey, int companyid, string theirid, object[][] mstrrows, object[][] tablerows, object[][] oziprows) {
            this.webkey = webkey;
            this.companyid = companyid;
            this.theirid = theirid;
            this.mstrrows = mstrrows;
            this.tablerows = tablerows;
            this.oziprows = oziprows;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReportLTInfoResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class ReportLTInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string ReportLTInfoResult;
        
        public ReportLTInfoResponse() {
        }
        
        public ReportLTInfoResponse(string ReportLTInfoResult) {
            this.ReportLTInfoResult = ReportLTInfoResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCanadaMetaFile", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class GetCanadaMetaFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public int canadaformid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public System.DateTime lastmodified;
        
        public GetCanadaMetaFileRequest() {
        }
        
        public GetCanadaMetaFileRequest(string key, int canadaformid, System.DateTime lastmodified) {
            this.key = key;
            this.canadaformid = canadaformid;
            this.lastmodified = lastmodified;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCanadaMetaFileResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class GetCanadaMetaFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCanadaMetaFileResult;
        
        public GetCanadaMetaFileResponse() {
        }
        
        public GetCanadaMetaFileResponse(byte[] GetCanadaMetaFileResult) {
            this.GetCanadaMetaFileResult = GetCanadaMetaFileResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCanadaFormSpec", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class GetCanadaFormSpecRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public int canadaformid;
        
        public GetCanadaFormSpecRequest() {
        }
        
        public GetCanadaFormSpecRequest(string key, int canadaformid) {
            this.key = key;
            this.canadaformid = canadaformid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCanadaFormSpecResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class GetCanadaFormSpecResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCanadaFormSpecResult;
        
        public GetCanadaFormSpecResponse() {
        }
        
        public GetCanadaFormSpecResponse(byte[] GetCanadaFormSpecResult) {
            this.GetCanadaFormSpecResult = GetCanadaFormSpecResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCanadaEFiler", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class GetCanadaEFilerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public string taxtype;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=2)]
        public int major;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=3)]
        public int minor;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=4)]
        public int build;
        
        public GetCanadaEFilerRequest() {
        }
        
        public GetCanadaEFilerRequest(string key, string taxtype, int major, int minor, int build) {
            this.key = key;
            this.taxtype = taxtype;
            this.major = major;
            this.minor = minor;
            this.build = build;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCanadaEFilerResponse", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class GetCanadaEFilerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCanadaEFilerResult;
        
        public GetCanadaEFilerResponse() {
        }
        
        public GetCanadaEFilerResponse(byte[] GetCanadaEFilerResult) {
            this.GetCanadaEFilerResult = GetCanadaEFilerResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadSubmission2", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadSubmission2Request {
        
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=13)]
        public string workspaceType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=14)]
        public int workspaceID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=15)]
        public int filingHistoryID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=16)]
        public string theirCompanyID;
        
        public UploadSubmission2Request() {
        }
        
        public UploadSubmission2Request(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, byte[] fileToSubmit, string themedCompanyName, string themedSupportName, string workspaceType, int workspaceID, int filingHistoryID, string theirCompanyID) {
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
            this.workspaceType = workspaceType;
            this.workspaceID = workspaceID;
            this.filingHistoryID = filingHistoryID;
            this.theirCompanyID = theirCompanyID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadSubmission2Response", WrapperNamespace="http://www.syvetix.com/webservices/gsservice/", IsWrapped=true)]
    public class UploadSubmission2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=0)]
        public string UploadSubmission2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/", Order=1)]
        public string error;
        
        public UploadSubmission2Response() {
        }
        
        public UploadSubmission2Response(string UploadSubmission2Result, string error) {
            this.UploadSubmission2Result = UploadSubmission2Result;
            this.error = error;
        }
    }
}
