namespace Syvetix.TalreVia.GsWebServiceSpace {
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxfilingservice.example/webservices/gsservice/", ConfigurationName="GsWebServiceSpace.GSServiceSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface GSServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/CancelSync", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CancelSync(string key, int syncID, int workspaceID, string connectionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetValidSupportMembersToCancelSyncs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetValidSupportMembersToCancelSyncs(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/AddValidSupportMembersToCancelsyncs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AddValidSupportMembersToCancelsyncs(string key, string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/RemoveFromValidPersonnel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void RemoveFromValidPersonnel(string key, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWageBases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        WageBase[] GetWageBases(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetTransForms", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TransFormInfo[] GetTransForms(int specid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Send", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        void Send(string webkey, bool html, string from, string to, string cc, string bcc, string subject, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        string UploadFile(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAtlasFilingOrPaymentInstructions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAtlasFilingOrPaymentInstructions(string key, string atlasID, string submissionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UploadFileWithPost", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string UploadFileWithPost(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped, string postdatefolder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/testAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        void testAccess();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UploadOneFile", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadOneFileResponse UploadOneFile(UploadOneFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UploadOneFileWithPost", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadOneFileWithPostResponse UploadOneFileWithPost(UploadOneFileWithPostRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UploadPartialFile", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadPartialFileResponse UploadPartialFile(UploadPartialFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UploadPartialFileWithPost", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadPartialFileWithPostResponse UploadPartialFileWithPost(UploadPartialFileWithPostRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSqlUpdates", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SqlUpdate[] GetSqlUpdates(string webKey, string product, int lastUpdateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSupportedFilingDeadlines", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object[] GetSupportedFilingDeadlines(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSupportedFilingDeadlinesNew", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object[] GetSupportedFilingDeadlinesNew(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetIs1099Basic", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetIs1099Basic(string key, int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetTen99Boxes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        Ten99Box[] GetTen99Boxes(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetTen99WithholdingBox", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Ten99Box GetTen99WithholdingBox(string key, string type, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Include1099", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Include1099(string key, string type, string box, string val, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Get1099BoxMins", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        VendorBoxMin[] Get1099BoxMins(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetVendorBoxes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        VendorBox[] GetVendorBoxes(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCompanyAdvancedPassword", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetCompanyAdvancedPassword(string webkey, int parentcompanyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ServiceRegistrationInfo GetRegistrationInfo(out string error, string key, string companyname, string regkey, string theirID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UpdateCompanyAccountingPackage", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UpdateCompanyAccountingPackage(string key, int parentCompanyId, string version, string groupingName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAllAccountingPackagesByGroupingN" +
            "ame", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] GetAllAccountingPackagesByGroupingName(string key, string groupingName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/RefreshFormRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        ServiceFormRegistrationInfo RefreshFormRegistrationInfo(string key, ServiceFormRegistrationInfo oldinfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFormRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ServiceFormRegistrationInfo[] GetFormRegistrationInfo(string key, int parentcompanyid, string theirid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFormRegistrationInfo2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ServiceFormRegistrationInfo2[] GetFormRegistrationInfo2(string key, int parentcompanyid, string theirid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/FormsUsageRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string FormsUsageRequest(string key, int companyid, string theirid, string companyname, string taxtype, int entities, string reportingdate, string regcode, int acctpackid, string regcompanyname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/IsAuthorizedForBinaryStream", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsAuthorizedForBinaryStream(string key, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/IsAuthorizedForBinaryStream1099Only", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsAuthorizedForBinaryStream1099Only(string key, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEmptyEFileInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EFileInfo GetEmptyEFileInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/StoreEFileSubmissionEncrypted2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void StoreEFileSubmissionEncrypted2(string key, EFileInfo einfo, string CompName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/StoreEFileSubmissionEncrypted", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void StoreEFileSubmissionEncrypted(string key, EFileInfo einfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/StoreEFileSubmission", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void StoreEFileSubmission(string key, EFileInfo einfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/StoreEFileSubmission2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void StoreEFileSubmission2(string key, EFileInfo einfo, string CompName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/StoreEFileSubmission3", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void StoreEFileSubmission3(string key, EFileInfo einfo, string CompName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SendEFileConfirmation3", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendEFileConfirmation3(string key, EFileInfo einfo, string CompName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetLastEFileSubmission", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime GetLastEFileSubmission(string key, EFileInfo einfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/StartServerAppRunning", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool StartServerAppRunning(string key, string appName, string appFullPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGenericStatusNew", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetGenericStatusNew();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGenericEFileStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetGenericEFileStatus(out string[] names, out string[] vals, string submissionid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Upload94xSubmission", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int Upload94xSubmission(string key, EFileInfo einfo, string themedCompanyName, string themedSupportName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Cancel94xSubsmission", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Cancel94xSubsmission(string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Get94xSubStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Get94xSubStatus(out string errorString, string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFieldMap401kInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FieldMap401kInfo[] GetFieldMap401kInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSupported401kBanks", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Bank401kInfo[] GetSupported401kBanks(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSupportedNewHireStates", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StateJurisdictionInfo[] GetSupportedNewHireStates(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAgencyInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AgencyInfo GetAgencyInfo(string key, int AgencyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/NHrequiresSUTAid", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool NHrequiresSUTAid(string key, string state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetNewHireInstructionsFromAbbrev", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NHInstructions[] GetNewHireInstructionsFromAbbrev(string key, string jurAbbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetNewHireInstructions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        NHInstructions[] GetNewHireInstructions(string key, int JurisdictionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEFileURLinfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AutoSubURL[] GetEFileURLinfo(string key, int SpecID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SetTypicaPassword", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetTypicaPassword(string webkey, int companyid, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SubmitTypicaVoyeur", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SubmitTypicaVoyeur(string RegistrationKey, string CompanyNameUsed, string IntegrationName, string PluginName, string Action, string Version, int IncludedRecords, int ExtractedRecords, string OperatingSystem, int TotalRAM, int Processor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetTypicaRegistration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TypicaRegistration GetTypicaRegistration(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/AddTypicaEmployees", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddTypicaEmployees(out string error, string webkey, string regkey, string[] empids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/EmailEEOFile", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EmailEEOFileResponse EmailEEOFile(EmailEEOFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSSAPassword", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetSSAPassword(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSSAlogin", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetSSAlogin(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFsetPassword", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFsetPassword(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFsetLogin", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFsetLogin(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEServicesPassword", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetEServicesPassword(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEServicesLogin", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetEServicesLogin(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEServicesPin", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetEServicesPin(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/RequestSSNVerificationPermission", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool RequestSSNVerificationPermission(string key, int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/TestSSNV", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TestSSNV();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/CanIProcessSSNV", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CanIProcessSSNV(int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/FinishedProcessingSSNV", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void FinishedProcessingSSNV();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSSNVFailuresFromBatch", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSBriefTypicaEmployee[] GetSSNVFailuresFromBatch(string key, int batchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SSNVGetPlaceInLine", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SSNVGetPlaceInLine(out int employeesahead, int batchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SSNVBatchCompletedCount", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SSNVBatchCompletedCount(int batchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SSNVCancelBatch", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SSNVCancelBatch(string key, int batchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SubmitSSNVBatch", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SubmitSSNVBatch(int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/ProcessBriefTypicaEmployeeBatch1", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSBriefTypicaEmployee[] ProcessBriefTypicaEmployeeBatch1(out string retstring, int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/CreateSSNVInvoice", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CreateSSNVInvoice(string key, int parentcompanyid, string theircompanyname, string digitalsignature, int quantity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/LogProVoyeur2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LogProVoyeur2(string webkey, int companyid, string action, int emps, string regkey, int totalRAM, string OS, string DotNetVersion, string ProductVersion, int CPUMhz, string[] otherVals);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/LogCalculate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LogCalculate(string webkey, string action, int companyid, string regkey, int emps);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetProRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ServiceProRegistrationInfo GetProRegistrationInfo(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSpecialInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object[] GetSpecialInfo(string key, int packageid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWSGarnishmentRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSGarnishmentRegistrationInfo GetWSGarnishmentRegistrationInfo(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWSGarnishmentRegistrationInfo2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSGarnishmentRegistrationInfo2 GetWSGarnishmentRegistrationInfo2(string webkey, string regkey, int employees);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGarnishmentRules", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GarnishmentRules GetGarnishmentRules(string webkey, string state, int garType, int payFrequency);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGarnishmentFeeRules", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GarnishmentFeeRules GetGarnishmentFeeRules(string webkey, string state, int garType, int payFrequency);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGarnishmentFeeRules2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GarnishmentFeeRules2 GetGarnishmentFeeRules2(string webkey, string state, int garType, int payFrequency);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetDailyFreq", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetDailyFreq();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GarnishmentSetup2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GarnishmentSetup2(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GarnishmentSetup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSGarnishmentsGarnData[] GarnishmentSetup(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SetGarnishments", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSGarnishmentsGarnData[] SetGarnishments(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarns);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SetGarnishmentFees", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSGarnishmentsGarnData[] SetGarnishmentFees(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarnfees);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSDUInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SDUInfo GetSDUInfo(string key, string state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAllSDUInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SDUInfo[] GetAllSDUInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGarTableDescriptions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GarTableDesc[] GetGarTableDescriptions(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWSSolHistRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSSolHistRegistrationInfo GetWSSolHistRegistrationInfo(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAllPSDJurisdictions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PSDJurisdiction[] GetAllPSDJurisdictions(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/OfferLTInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool OfferLTInfo(string webkey, int companyid, string theirid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/ReportLTInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportLTInfoResponse ReportLTInfo(ReportLTInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetPaAct32GSLocalTaxCodeMappingsTh" +
            "atRequireAccountNumbers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GSLocalTaxCodeMapping[] GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAllPaAct32GSLocalTaxCodeMapping" +
            "s", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GSLocalTaxCodeMapping[] GetAllPaAct32GSLocalTaxCodeMappings(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetLocalTaxMappingsForReporting", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GSLocalTaxCodeMappingForReporting[] GetLocalTaxMappingsForReporting(string webkey, string state, string reportingJurisdiction, string localTaxType, string taxType, string parentJurisdiction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAllBriefLocalCodes3", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BriefLocalCode3[] GetAllBriefLocalCodes3(out string error, string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAllBriefLocalCodes2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BriefLocalCode2[] GetAllBriefLocalCodes2(out string error, string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCorrectPAEITFromPSDS", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCorrectPAEITFromPSDsResult GetCorrectPAEITFromPSDS(string webKey, string HomeJurisdictionOrPSD, string WorkJurisdictionOrPSD);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAllBriefLocalCodes", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BriefLocalCode[] GetAllBriefLocalCodes(out string error, string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/AllowGSLBetaRegistration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AllowGSLBetaRegistration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGSLocalTaxCodesChangedSince", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        string[] GetGSLocalTaxCodesChangedSince(string webkey, System.DateTime sinceTimeUTC);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGSLocalTaxCodeRow", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSDataRow GetGSLocalTaxCodeRow(out string error, string webkey, string gslocaltax);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGSLocalTaxTableRows", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSDataRow[] GetGSLocalTaxTableRows(out string error, string webkey, string gslocaltax);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/RequestPermissionLocalUpdateCheck", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool RequestPermissionLocalUpdateCheck(out string publicReason, out string privateReason, string webkey, int companyid, string theirid, string[] gscodes, string[] gpcodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWSGltRegistrationInfo3", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSGltRegistrationInfo3 GetWSGltRegistrationInfo3(string webkey, string regkey, string theirCompanyID, string EIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWSGltRegistrationInfo2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSGltRegistrationInfo2 GetWSGltRegistrationInfo2(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWSGltRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSGltRegistrationInfo GetWSGltRegistrationInfo(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/TKOLocalAbbr", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TKOLocalAbbr(out string Municipality, string webkey, int CompanyID, string fullName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/TestConnection", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TestConnection();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SubmitMegaVoyeur", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SubmitMegaVoyeur(MegaVoyeurInformation mvi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/RetrievePaymentRules", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable RetrievePaymentRules(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/RetrievePaymentRule", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSDataRow RetrievePaymentRule(string key, string jurisdiction, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UpdateApplicationArguments", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UpdateApplicationArguments(string key, string arguments, int ParentCompanyID, string user, string reason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UpdateSQLToRun", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UpdateSQLToRun(string key, string sql, int ParentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Hello20", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Hello20();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/WebServiceVersion", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string WebServiceVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetMinimumRequiredGPVersion", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MinGPVersionInfo GetMinimumRequiredGPVersion(string key, string GPVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/ThrowException", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ThrowException();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetGarCalculationErrorResolutionSte" +
            "ps", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetGarCalculationErrorResolutionSteps(string webkey, string friendlyErrorMessage, string privateErrorMessage, int parentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/IsInHouse", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsInHouse(string webkey, int parentcompanyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAuthorizedSpecInfos2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SpecInfoWS2[] GetAuthorizedSpecInfos2(string key, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/CreateSerenicAuthorization", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CreateSerenicAuthorization(string webkey, string payrollType, string companyName, string userNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/CreateAxaptaAuthorization", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CreateAxaptaAuthorization(string webkey, string payrollType, string companyName, string axaptaSerialNumber, string axaptaVersionNumber, System.DateTime expirationDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCanadaForms", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CanadaForm[] GetCanadaForms(string key, string formname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCanadaMetaFile", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCanadaMetaFileResponse GetCanadaMetaFile(GetCanadaMetaFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCanadaFormSpec", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCanadaFormSpecResponse GetCanadaFormSpec(GetCanadaFormSpecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCanadaEFiler", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCanadaEFilerResponse GetCanadaEFiler(GetCanadaEFilerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCanadaSchemas", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        byte[][] GetCanadaSchemas(string key, System.DateTime modifiedAfter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetQuebecSchemas", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        byte[][] GetQuebecSchemas(string key, System.DateTime modifiedAfter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCanadaAuthorization", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CanadaAuthorization GetCanadaAuthorization(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/DebugGetWeather3", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DebugGetWeather3();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/DebugGetWeather2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DebugGetWeather2(string zip);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWeather", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WeatherStruct GetWeather(string zip);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetWeatherFromRSS", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WeatherStruct GetWeatherFromRSS(string zip);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSoftwareFeeVisible", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetSoftwareFeeVisible(string key, int accountingPackageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetDMFTaxFormUploadOrConsentFeeCos" +
            "t", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal GetDMFTaxFormUploadOrConsentFeeCost(string key, int accountingPackageID, int taxYear);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/HaveAd", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool HaveAd(int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAds", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AdInfo[] GetAds(int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFICAInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FICAInfo GetFICAInfo(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetMinimumWage", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal GetMinimumWage(string key, string state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UploadSubmission2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadSubmission2Response UploadSubmission2(UploadSubmission2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UploadSubmission", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadSubmissionResponse UploadSubmission(UploadSubmissionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/CancelSubsmission", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CancelSubsmission(string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSubStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetSubStatus(out string errorString, string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAgencyEFileID", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAgencyEFileID(out string errorString, string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCRMContactID", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetCRMContactID(string key, string contactName, string contactEmail, string contactPhone, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEfileDeadline", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime GetEfileDeadline(string key, System.DateTime RepDate, string Jurisdiciton, string taxtype, string subtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSutaAutoSpec", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSutaAutoSpecResponse GetSutaAutoSpec(GetSutaAutoSpecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/IsTKOExtendedCompanyKey", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsTKOExtendedCompanyKey(string key, string CompanyKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetLocalCodes", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LocalCode[] GetLocalCodes(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetMunicipalityCodes", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MunicipalityCode[] GetMunicipalityCodes(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetLocalityCodes", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetLocalityCodes(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEfileOptionsFromSpecID", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EFileOptionWS[] GetEfileOptionsFromSpecID(string key, int SpecID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSpecGroups", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SpecGroupWS[] GetSpecGroups(string key, SpecInfoWS[] specs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/IsThirdPartyPaystubClient", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsThirdPartyPaystubClient(string key, int parentCompanyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/UsesGenericConnectorIntegration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UsesGenericConnectorIntegration(string key, int parentCompanyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/FederalConfiguration3", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void FederalConfiguration3(string key, VoyeurInformation voyeur, string[] otherdata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/FederalConfiguration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void FederalConfiguration(string key, VoyeurInformation voyeur);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEFileOptionsMediaBulk", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EFileNameValue[] GetEFileOptionsMediaBulk(string key, SpecInfoWS[] specs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetInternetOptions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EFileOptionWS[] GetInternetOptions(string key, int specID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEFileOptionsInternetBulk", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EFileNameValue[] GetEFileOptionsInternetBulk(string key, SpecInfoWS[] specs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetTCCInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetTCCInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFireTCC", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFireTCC(string key, string filingType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Get8027TCCInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Get8027TCCInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/Get1042TCCInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Get1042TCCInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAuthorizedSpecInfos", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SpecInfoWS[] GetAuthorizedSpecInfos(string key, string companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFormSpecGroup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SpecGroupWS GetFormSpecGroup(string key, string taxtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFormSpecInfoWS", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SpecInfoWS GetFormSpecInfoWS(string key, string taxtype, string subtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetSpecInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SpecInfoWS GetSpecInfo(string key, int specID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAvailableSubmitterInfos", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SubmitterInfoWS[] GetAvailableSubmitterInfos(string key, int specid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAgencyInfoFromSpecAndFormat", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AgencyInfo GetAgencyInfoFromSpecAndFormat(string key, int SpecID, string Format);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEPayInformation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSDataRow[] GetEPayInformation(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEPayFrequencyInformation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WSDataRow[] GetEPayFrequencyInformation(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetTaxTypeCode", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetTaxTypeCode(string key, string juris, string taxtype, string freqID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetTXPFormat", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetTXPFormat(string key, string juris, string taxtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetTaxPayerIDType", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetTaxPayerIDType(string key, string juris, string taxtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetDestinationBankInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BankInfoWS GetDestinationBankInfo(string key, string juris, string taxtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAcceptedPaymentInformation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PaymentInformation[] GetAcceptedPaymentInformation(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/IsEPayAccepted", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsEPayAccepted(string key, string paymentmethod, string jurisdiction, string taxtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEPayMailingLabel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetEPayMailingLabel(string key, string jurisdiction, string taxtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetEPayVoucherLink", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetEPayVoucherLink(string key, string juris, string taxtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetUpdateFoldersWithInternalTwin", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetUpdateFoldersWithInternalTwin(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetUpdateBlockingLevel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetUpdateBlockingLevel(int companyid, string dotnetversion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SendSnapshotToSyvetix", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SendSnapshotToSyvetixResponse SendSnapshotToSyvetix(SendSnapshotToSyvetixRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetUpdateBlockingLevel2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetUpdateBlockingLevel2(out string textForUpdateScreen, out string directLink, int companyid, string dotnetversion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetUpdatedFile", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetUpdatedFileResponse GetUpdatedFile(GetUpdatedFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFileInfos2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SerFileInfo[] GetFileInfos2(string key, WSFileInfoRequest[] infoRequests);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFileInfos", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SerFileInfo[] GetFileInfos(string key, string productname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/RefreshUpdateVersions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string RefreshUpdateVersions(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCompanyApplicationInfos", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GOUpdaterCompanyApplicationInfo[] GetCompanyApplicationInfos(string key, int parentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCompanyApplicationInfos2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GOUpdaterCompanyApplicationInfo[] GetCompanyApplicationInfos2(string key, int parentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCompanyArgumentUpdates", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GOUpdaterCompanyArgumentsInfos[] GetCompanyArgumentUpdates(string key, int ParentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetParentCompanyID", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetParentCompanyID(string key, string regCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetCompanyName", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetCompanyName(string key, int ParentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAvailableForms2", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ServiceFormSpecInfo2[] GetAvailableForms2(string key, int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetAvailableForms", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ServiceFormSpecInfo[] GetAvailableForms(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFormSpecFromInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetFormSpecFromInfoResponse GetFormSpecFromInfo(GetFormSpecFromInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFormSpec", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetFormSpecResponse GetFormSpec(GetFormSpecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/SubmitAutoMailFile", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SubmitAutoMailFileResponse SubmitAutoMailFile(SubmitAutoMailFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetBDSCode", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetBDSCode(string key, int parentcompanyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetIRSPassword", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetIRSPassword(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFIREContactName", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFIREContactName(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetFIREContactEmail", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetFIREContactEmail(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.taxfilingservice.example/webservices/gsservice/GetRecentChanges", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SpecField))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RecentChange[] GetRecentChanges(string key);
    }
}
