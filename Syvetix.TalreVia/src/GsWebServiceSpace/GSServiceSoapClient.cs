namespace Syvetix.TalreVia.GsWebServiceSpace {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GSServiceSoapClient : System.ServiceModel.ClientBase<GSServiceSoap>, GSServiceSoap {
        
        public GSServiceSoapClient() {
        }
        
        public GSServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GSServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GSServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GSServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool CancelSync(string key, int syncID, int workspaceID, string connectionString) {
            return base.Channel.CancelSync(key, syncID, workspaceID, connectionString);
        }
        
        public string[] GetValidSupportMembersToCancelSyncs(string key) {
            return base.Channel.GetValidSupportMembersToCancelSyncs(key);
        }
        
        public bool AddValidSupportMembersToCancelsyncs(string key, string username) {
            return base.Channel.AddValidSupportMembersToCancelsyncs(key, username);
        }
        
        public void RemoveFromValidPersonnel(string key, string userName) {
            base.Channel.RemoveFromValidPersonnel(key, userName);
        }
        
        public WageBase[] GetWageBases(string key, int year) {
            return base.Channel.GetWageBases(key, year);
        }
        
        public TransFormInfo[] GetTransForms(int specid) {
            return base.Channel.GetTransForms(specid);
        }
        
        public void Send(string webkey, bool html, string from, string to, string cc, string bcc, string subject, string body) {
            base.Channel.Send(webkey, html, from, to, cc, bcc, subject, body);
        }
        
        public string UploadFile(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped) {
            return base.Channel.UploadFile(key, name, comp, companydir, qtrdir, comments, fnames, files, zipped);
        }
        
        public string GetAtlasFilingOrPaymentInstructions(string key, string atlasID, string submissionType) {
            return base.Channel.GetAtlasFilingOrPaymentInstructions(key, atlasID, submissionType);
        }
        
        public string UploadFileWithPost(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped, string postdatefolder) {
            return base.Channel.UploadFileWithPost(key, name, comp, companydir, qtrdir, comments, fnames, files, zipped, postdatefolder);
        }
        
        public void testAccess() {
            base.Channel.testAccess();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadOneFileResponse GSServiceSoap.UploadOneFile(UploadOneFileRequest request) {
            return base.Channel.UploadOneFile(request);
        }
        
        public string UploadOneFile(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] @file, bool zipped) {
            UploadOneFileRequest request = new UploadOneFileRequest();
            request.key = key;
            request.name = name;
            request.comp = comp;
            request.companydir = companydir;
            request.qtrdir = qtrdir;
            request.comments = comments;
            request.fname = fname;
            request.@file = @file;
            request.zipped = zipped;
            UploadOneFileResponse response = ((GSServiceSoap)(this)).UploadOneFile(request);
            return response.UploadOneFileResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadOneFileWithPostResponse GSServiceSoap.UploadOneFileWithPost(UploadOneFileWithPostRequest request) {
            return base.Channel.UploadOneFileWithPost(request);
        }
        
        public string UploadOneFileWithPost(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] @file, bool zipped, string postdatefolder) {
            UploadOneFileWithPostRequest request = new UploadOneFileWithPostRequest();
            request.key = key;
            request.name = name;
            request.comp = comp;
            request.companydir = companydir;
            request.qtrdir = qtrdir;
            request.comments = comments;
            request.fname = fname;
            request.@file = @file;
            request.zipped = zipped;
            request.postdatefolder = postdatefolder;
            UploadOneFileWithPostResponse response = ((GSServiceSoap)(this)).UploadOneFileWithPost(request);
            return response.UploadOneFileWithPostResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadPartialFileResponse GSServiceSoap.UploadPartialFile(UploadPartialFileRequest request) {
            return base.Channel.UploadPartialFile(request);
        }
        
        public string UploadPartialFile(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] filepart, bool zipped, bool final) {
            UploadPartialFileRequest request = new UploadPartialFileRequest();
            request.key = key;
            request.name = name;
            request.comp = comp;
            request.companydir = companydir;
            request.qtrdir = qtrdir;
            request.comments = comments;
            request.fname = fname;
            request.filepart = filepart;
            request.zipped = zipped;
            request.final = final;
            UploadPartialFileResponse response = ((GSServiceSoap)(this)).UploadPartialFile(request);
            return response.UploadPartialFileResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadPartialFileWithPostResponse GSServiceSoap.UploadPartialFileWithPost(UploadPartialFileWithPostRequest request) {
            return base.Channel.UploadPartialFileWithPost(request);
        }
        
        public string UploadPartialFileWithPost(string key, string name, string comp, string companydir, string qtrdir, string comments, string fname, byte[] filepart, bool zipped, bool final, string postdatefolder) {
            UploadPartialFileWithPostRequest request = new UploadPartialFileWithPostRequest();
            request.key = key;
            request.name = name;
            request.comp = comp;
            request.companydir = companydir;
            request.qtrdir = qtrdir;
            request.comments = comments;
            request.fname = fname;
            request.filepart = filepart;
            request.zipped = zipped;
            request.final = final;
            request.postdatefolder = postdatefolder;
            UploadPartialFileWithPostResponse response = ((GSServiceSoap)(this)).UploadPartialFileWithPost(request);
            return response.UploadPartialFileWithPostResult;
        }
        
        public SqlUpdate[] GetSqlUpdates(string webKey, string product, int lastUpdateID) {
            return base.Channel.GetSqlUpdates(webKey, product, lastUpdateID);
        }
        
        public object[] GetSupportedFilingDeadlines(string key) {
            return base.Channel.GetSupportedFilingDeadlines(key);
        }
        
        public object[] GetSupportedFilingDeadlinesNew(string key) {
            return base.Channel.GetSupportedFilingDeadlinesNew(key);
        }
        
        public bool GetIs1099Basic(string key, int companyid) {
            return base.Channel.GetIs1099Basic(key, companyid);
        }
        
        public Ten99Box[] GetTen99Boxes(string key, int year) {
            return base.Channel.GetTen99Boxes(key, year);
        }
        
        public Ten99Box GetTen99WithholdingBox(string key, string type, int year) {
            return base.Channel.GetTen99WithholdingBox(key, type, year);
        }
        
        public bool Include1099(string key, string type, string box, string val, int year) {
            return base.Channel.Include1099(key, type, box, val, year);
        }
        
        public VendorBoxMin[] Get1099BoxMins(string key, int year) {
            return base.Channel.Get1099BoxMins(key, year);
        }
        
        public VendorBox[] GetVendorBoxes(string key) {
            return base.Channel.GetVendorBoxes(key);
        }
        
        public string GetCompanyAdvancedPassword(string webkey, int parentcompanyid) {
            return base.Channel.GetCompanyAdvancedPassword(webkey, parentcompanyid);
        }
        
        public ServiceRegistrationInfo GetRegistrationInfo(out string error, string key, string companyname, string regkey, string theirID) {
            return base.Channel.GetRegistrationInfo(out error, key, companyname, regkey, theirID);
        }
        
        public void UpdateCompanyAccountingPackage(string key, int parentCompanyId, string version, string groupingName) {
            base.Channel.UpdateCompanyAccountingPackage(key, parentCompanyId, version, groupingName);
        }
        
        public int[] GetAllAccountingPackagesByGroupingName(string key, string groupingName) {
            return base.Channel.GetAllAccountingPackagesByGroupingName(key, groupingName);
        }
        
        public ServiceFormRegistrationInfo RefreshFormRegistrationInfo(string key, ServiceFormRegistrationInfo oldinfo) {
            return base.Channel.RefreshFormRegistrationInfo(key, oldinfo);
        }
        
        public ServiceFormRegistrationInfo[] GetFormRegistrationInfo(string key, int parentcompanyid, string theirid) {
            return base.Channel.GetFormRegistrationInfo(key, parentcompanyid, theirid);
        }
        
        public ServiceFormRegistrationInfo2[] GetFormRegistrationInfo2(string key, int parentcompanyid, string theirid) {
            return base.Channel.GetFormRegistrationInfo2(key, parentcompanyid, theirid);
        }
        
        public string FormsUsageRequest(string key, int companyid, string theirid, string companyname, string taxtype, int entities, string reportingdate, string regcode, int acctpackid, string regcompanyname) {
            return base.Channel.FormsUsageRequest(key, companyid, theirid, companyname, taxtype, entities, reportingdate, regcode, acctpackid, regcompanyname);
        }
        
        public bool IsAuthorizedForBinaryStream(string key, int companyID) {
            return base.Channel.IsAuthorizedForBinaryStream(key, companyID);
        }
        
        public bool IsAuthorizedForBinaryStream1099Only(string key, int companyID) {
            return base.Channel.IsAuthorizedForBinaryStream1099Only(key, companyID);
        }
        
        public EFileInfo GetEmptyEFileInfo() {
            return base.Channel.GetEmptyEFileInfo();
        }
        
        public void StoreEFileSubmissionEncrypted2(string key, EFileInfo einfo, string CompName) {
            base.Channel.StoreEFileSubmissionEncrypted2(key, einfo, CompName);
        }
        
        public void StoreEFileSubmissionEncrypted(string key, EFileInfo einfo) {
            base.Channel.StoreEFileSubmissionEncrypted(key, einfo);
        }
        
        public void StoreEFileSubmission(string key, EFileInfo einfo) {
            base.Channel.StoreEFileSubmission(key, einfo);
        }
        
        public void StoreEFileSubmission2(string key, EFileInfo einfo, string CompName) {
            base.Channel.StoreEFileSubmission2(key, einfo, CompName);
        }
        
        public void StoreEFileSubmission3(string key, EFileInfo einfo, string CompName) {
            base.Channel.StoreEFileSubmission3(key, einfo, CompName);
        }
        
        public void SendEFileConfirmation3(string key, EFileInfo einfo, string CompName) {
            base.Channel.SendEFileConfirmation3(key, einfo, CompName);
        }
        
        public System.DateTime GetLastEFileSubmission(string key, EFileInfo einfo) {
            return base.Channel.GetLastEFileSubmission(key, einfo);
        }
        
        public bool StartServerAppRunning(string key, string appName, string appFullPath) {
            return base.Channel.StartServerAppRunning(key, appName, appFullPath);
        }
        
        public bool GetGenericStatusNew() {
            return base.Channel.GetGenericStatusNew();
        }
        
        public bool GetGenericEFileStatus(out string[] names, out string[] vals, string submissionid) {
            return base.Channel.GetGenericEFileStatus(out names, out vals, submissionid);
        }
        
        public int Upload94xSubmission(string key, EFileInfo einfo, string themedCompanyName, string themedSupportName) {
            return base.Channel.Upload94xSubmission(key, einfo, themedCompanyName, themedSupportName);
        }
        
        public bool Cancel94xSubsmission(string key, string GSid) {
            return base.Channel.Cancel94xSubsmission(key, GSid);
        }
        
        public string Get94xSubStatus(out string errorString, string key, string GSid) {
            return base.Channel.Get94xSubStatus(out errorString, key, GSid);
        }
        
        public FieldMap401kInfo[] GetFieldMap401kInfo(string key) {
            return base.Channel.GetFieldMap401kInfo(key);
        }
        
        public Bank401kInfo[] GetSupported401kBanks(string key) {
            return base.Channel.GetSupported401kBanks(key);
        }
        
        public StateJurisdictionInfo[] GetSupportedNewHireStates(string key) {
            return base.Channel.GetSupportedNewHireStates(key);
        }
        
        public AgencyInfo GetAgencyInfo(string key, int AgencyID) {
            return base.Channel.GetAgencyInfo(key, AgencyID);
        }
        
        public bool NHrequiresSUTAid(string key, string state) {
            return base.Channel.NHrequiresSUTAid(key, state);
        }
        
        public NHInstructions[] GetNewHireInstructionsFromAbbrev(string key, string jurAbbr) {
            return base.Channel.GetNewHireInstructionsFromAbbrev(key, jurAbbr);
        }
        
        public NHInstructions[] GetNewHireInstructions(string key, int JurisdictionID) {
            return base.Channel.GetNewHireInstructions(key, JurisdictionID);
        }
        
        public AutoSubURL[] GetEFileURLinfo(string key, int SpecID) {
            return base.Channel.GetEFileURLinfo(key, SpecID);
        }
        
        public void SetTypicaPassword(string webkey, int companyid, string password) {
            base.Channel.SetTypicaPassword(webkey, companyid, password);
        }
        
        public void SubmitTypicaVoyeur(string RegistrationKey, string CompanyNameUsed, string IntegrationName, string PluginName, string Action, string Version, int IncludedRecords, int ExtractedRecords, string OperatingSystem, int TotalRAM, int Processor) {
            base.Channel.SubmitTypicaVoyeur(RegistrationKey, CompanyNameUsed, IntegrationName, PluginName, Action, Version, IncludedRecords, ExtractedRecords, OperatingSystem, TotalRAM, Processor);
        }
        
        public TypicaRegistration GetTypicaRegistration(string webkey, string regkey) {
            return base.Channel.GetTypicaRegistration(webkey, regkey);
        }
        
        public int AddTypicaEmployees(out string error, string webkey, string regkey, string[] empids) {
            return base.Channel.AddTypicaEmployees(out error, webkey, regkey, empids);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EmailEEOFileResponse GSServiceSoap.EmailEEOFile(EmailEEOFileRequest request) {
            return base.Channel.EmailEEOFile(request);
        }
        
        public void EmailEEOFile(string webkey, int companyid, string companyname, string contactname, string contactemail, byte[] EEOFile) {
            EmailEEOFileRequest request = new EmailEEOFileRequest();
            request.webkey = webkey;
            request.companyid = companyid;
            request.companyname = companyname;
            request.contactname = contactname;
            request.contactemail = contactemail;
            request.EEOFile = EEOFile;
            ((GSServiceSoap)(this)).EmailEEOFile(request);
        }
        
        public string GetSSAPassword(string key) {
            return base.Channel.GetSSAPassword(key);
        }
        
        public string GetSSAlogin(string key) {
            return base.Channel.GetSSAlogin(key);
        }
        
        public string GetFsetPassword(string key) {
            return base.Channel.GetFsetPassword(key);
        }
        
        public string GetFsetLogin(string key) {
            return base.Channel.GetFsetLogin(key);
        }
        
        public string GetEServicesPassword(string key) {
            return base.Channel.GetEServicesPassword(key);
        }
        
        public string GetEServicesLogin(string key) {
            return base.Channel.GetEServicesLogin(key);
        }
        
        public string GetEServicesPin(string key) {
            return base.Channel.GetEServicesPin(key);
        }
        
        public bool RequestSSNVerificationPermission(string key, int companyid) {
            return base.Channel.RequestSSNVerificationPermission(key, companyid);
        }
        
        public string TestSSNV() {
            return base.Channel.TestSSNV();
        }
        
        public bool CanIProcessSSNV(int companyID) {
            return base.Channel.CanIProcessSSNV(companyID);
        }
        
        public void FinishedProcessingSSNV() {
            base.Channel.FinishedProcessingSSNV();
        }
        
        public WSBriefTypicaEmployee[] GetSSNVFailuresFromBatch(string key, int batchid) {
            return base.Channel.GetSSNVFailuresFromBatch(key, batchid);
        }
        
        public int SSNVGetPlaceInLine(out int employeesahead, int batchid) {
            return base.Channel.SSNVGetPlaceInLine(out employeesahead, batchid);
        }
        
        public int SSNVBatchCompletedCount(int batchid) {
            return base.Channel.SSNVBatchCompletedCount(batchid);
        }
        
        public void SSNVCancelBatch(string key, int batchid) {
            base.Channel.SSNVCancelBatch(key, batchid);
        }
        
        public int SubmitSSNVBatch(int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees) {
            return base.Channel.SubmitSSNVBatch(companyID, key, EIN, briefemployees);
        }
        
        public WSBriefTypicaEmployee[] ProcessBriefTypicaEmployeeBatch1(out string retstring, int companyID, string key, string EIN, WSBriefTypicaEmployee[] briefemployees) {
            return base.Channel.ProcessBriefTypicaEmployeeBatch1(out retstring, companyID, key, EIN, briefemployees);
        }
        
        public void CreateSSNVInvoice(string key, int parentcompanyid, string theircompanyname, string digitalsignature, int quantity) {
            base.Channel.CreateSSNVInvoice(key, parentcompanyid, theircompanyname, digitalsignature, quantity);
        }
        
        public void LogProVoyeur2(string webkey, int companyid, string action, int emps, string regkey, int totalRAM, string OS, string DotNetVersion, string ProductVersion, int CPUMhz, string[] otherVals) {
            base.Channel.LogProVoyeur2(webkey, companyid, action, emps, regkey, totalRAM, OS, DotNetVersion, ProductVersion, CPUMhz, otherVals);
        }
        
        public void LogCalculate(string webkey, string action, int companyid, string regkey, int emps) {
            base.Channel.LogCalculate(webkey, action, companyid, regkey, emps);
        }
        
        public ServiceProRegistrationInfo GetProRegistrationInfo(string webkey, string regkey) {
            return base.Channel.GetProRegistrationInfo(webkey, regkey);
        }
        
        public object[] GetSpecialInfo(string key, int packageid) {
            return base.Channel.GetSpecialInfo(key, packageid);
        }
        
        public WSGarnishmentRegistrationInfo GetWSGarnishmentRegistrationInfo(string webkey, string regkey) {
            return base.Channel.GetWSGarnishmentRegistrationInfo(webkey, regkey);
        }
        
        public WSGarnishmentRegistrationInfo2 GetWSGarnishmentRegistrationInfo2(string webkey, string regkey, int employees) {
            return base.Channel.GetWSGarnishmentRegistrationInfo2(webkey, regkey, employees);
        }
        
        public GarnishmentRules GetGarnishmentRules(string webkey, string state, int garType, int payFrequency) {
            return base.Channel.GetGarnishmentRules(webkey, state, garType, payFrequency);
        }
        
        public GarnishmentFeeRules GetGarnishmentFeeRules(string webkey, string state, int garType, int payFrequency) {
            return base.Channel.GetGarnishmentFeeRules(webkey, state, garType, payFrequency);
        }
        
        public GarnishmentFeeRules2 GetGarnishmentFeeRules2(string webkey, string state, int garType, int payFrequency) {
            return base.Channel.GetGarnishmentFeeRules2(webkey, state, garType, payFrequency);
        }
        
        public int GetDailyFreq() {
            return base.Channel.GetDailyFreq();
        }
        
        public string GarnishmentSetup2(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns) {
            return base.Channel.GarnishmentSetup2(webkey, CurGarn, AllGarns);
        }
        
        public WSGarnishmentsGarnData[] GarnishmentSetup(string webkey, WSGarnishmentsGarnData CurGarn, WSGarnishmentsGarnData[] AllGarns) {
            return base.Channel.GarnishmentSetup(webkey, CurGarn, AllGarns);
        }
        
        public WSGarnishmentsGarnData[] SetGarnishments(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarns) {
            return base.Channel.SetGarnishments(garndata, allGarns);
        }
        
        public WSGarnishmentsGarnData[] SetGarnishmentFees(WSGarnishmentsGarnData garndata, WSGarnishmentsGarnData[] allGarnfees) {
            return base.Channel.SetGarnishmentFees(garndata, allGarnfees);
        }
        
        public SDUInfo GetSDUInfo(string key, string state) {
            return base.Channel.GetSDUInfo(key, state);
        }
        
        public SDUInfo[] GetAllSDUInfo(string key) {
            return base.Channel.GetAllSDUInfo(key);
        }
        
        public GarTableDesc[] GetGarTableDescriptions(string key) {
            return base.Channel.GetGarTableDescriptions(key);
        }
        
        public WSSolHistRegistrationInfo GetWSSolHistRegistrationInfo(string webkey, string regkey) {
            return base.Channel.GetWSSolHistRegistrationInfo(webkey, regkey);
        }
        
        public PSDJurisdiction[] GetAllPSDJurisdictions(string webkey) {
            return base.Channel.GetAllPSDJurisdictions(webkey);
        }
        
        public bool OfferLTInfo(string webkey, int companyid, string theirid) {
            return base.Channel.OfferLTInfo(webkey, companyid, theirid);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportLTInfoResponse GSServiceSoap.ReportLTInfo(ReportLTInfoRequest request) {
            return base.Channel.ReportLTInfo(request);
        }
        
        public string ReportLTInfo(string webkey, int companyid, string theirid, object[][] mstrrows, object[][] tablerows, object[][] oziprows) {
            ReportLTInfoRequest request = new ReportLTInfoRequest();
            request.webkey = webkey;
            request.companyid = companyid;
            request.theirid = theirid;
            request.mstrrows = mstrrows;
            request.tablerows = tablerows;
            request.oziprows = oziprows;
            ReportLTInfoResponse response = ((GSServiceSoap)(this)).ReportLTInfo(request);
            return response.ReportLTInfoResult;
        }
        
        public GSLocalTaxCodeMapping[] GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers(string webkey) {
            return base.Channel.GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers(webkey);
        }
        
        public GSLocalTaxCodeMapping[] GetAllPaAct32GSLocalTaxCodeMappings(string webkey) {
            return base.Channel.GetAllPaAct32GSLocalTaxCodeMappings(webkey);
        }
        
        public GSLocalTaxCodeMappingForReporting[] GetLocalTaxMappingsForReporting(string webkey, string state, string reportingJurisdiction, string localTaxType, string taxType, string parentJurisdiction) {
            return base.Channel.GetLocalTaxMappingsForReporting(webkey, state, reportingJurisdiction, localTaxType, taxType, parentJurisdiction);
        }
        
        public BriefLocalCode3[] GetAllBriefLocalCodes3(out string error, string webkey) {
            return base.Channel.GetAllBriefLocalCodes3(out error, webkey);
        }
        
        public BriefLocalCode2[] GetAllBriefLocalCodes2(out string error, string webkey) {
            return base.Channel.GetAllBriefLocalCodes2(out error, webkey);
        }
        
        public GetCorrectPAEITFromPSDsResult GetCorrectPAEITFromPSDS(string webKey, string HomeJurisdictionOrPSD, string WorkJurisdictionOrPSD) {
            return base.Channel.GetCorrectPAEITFromPSDS(webKey, HomeJurisdictionOrPSD, WorkJurisdictionOrPSD);
        }
        
        public BriefLocalCode[] GetAllBriefLocalCodes(out string error, string webkey) {
            return base.Channel.GetAllBriefLocalCodes(out error, webkey);
        }
        
        public bool AllowGSLBetaRegistration() {
            return base.Channel.AllowGSLBetaRegistration();
        }
        
        public string[] GetGSLocalTaxCodesChangedSince(string webkey, System.DateTime sinceTimeUTC) {
            return base.Channel.GetGSLocalTaxCodesChangedSince(webkey, sinceTimeUTC);
        }
        
        public WSDataRow GetGSLocalTaxCodeRow(out string error, string webkey, string gslocaltax) {
            return base.Channel.GetGSLocalTaxCodeRow(out error, webkey, gslocaltax);
        }
        
        public WSDataRow[] GetGSLocalTaxTableRows(out string error, string webkey, string gslocaltax) {
            return base.Channel.GetGSLocalTaxTableRows(out error, webkey, gslocaltax);
        }
        
        public bool RequestPermissionLocalUpdateCheck(out string publicReason, out string privateReason, string webkey, int companyid, string theirid, string[] gscodes, string[] gpcodes) {
            return base.Channel.RequestPermissionLocalUpdateCheck(out publicReason, out privateReason, webkey, companyid, theirid, gscodes, gpcodes);
        }
        
        public WSGltRegistrationInfo3 GetWSGltRegistrationInfo3(string webkey, string regkey, string theirCompanyID, string EIN) {
            return base.Channel.GetWSGltRegistrationInfo3(webkey, regkey, theirCompanyID, EIN);
        }
        
        public WSGltRegistrationInfo2 GetWSGltRegistrationInfo2(string webkey, string regkey) {
            return base.Channel.GetWSGltRegistrationInfo2(webkey, regkey);
        }
        
        public WSGltRegistrationInfo GetWSGltRegistrationInfo(string webkey, string regkey) {
            return base.Channel.GetWSGltRegistrationInfo(webkey, regkey);
        }
        
        public string TKOLocalAbbr(out string Municipality, string webkey, int CompanyID, string fullName) {
            return base.Channel.TKOLocalAbbr(out Municipality, webkey, CompanyID, fullName);
        }
        
        public bool TestConnection() {
            return base.Channel.TestConnection();
        }
        
        public void SubmitMegaVoyeur(MegaVoyeurInformation mvi) {
            base.Channel.SubmitMegaVoyeur(mvi);
        }
        
        public System.Data.DataTable RetrievePaymentRules(string key) {
            return base.Channel.RetrievePaymentRules(key);
        }
        
        public WSDataRow RetrievePaymentRule(string key, string jurisdiction, string type) {
            return base.Channel.RetrievePaymentRule(key, jurisdiction, type);
        }
        
        public int UpdateApplicationArguments(string key, string arguments, int ParentCompanyID, string user, string reason) {
            return base.Channel.UpdateApplicationArguments(key, arguments, ParentCompanyID, user, reason);
        }
        
        public int UpdateSQLToRun(string key, string sql, int ParentCompanyID) {
            return base.Channel.UpdateSQLToRun(key, sql, ParentCompanyID);
        }
        
        public string Hello20() {
            return base.Channel.Hello20();
        }
        
        public string WebServiceVersion() {
            return base.Channel.WebServiceVersion();
        }
        
        public MinGPVersionInfo GetMinimumRequiredGPVersion(string key, string GPVersion) {
            return base.Channel.GetMinimumRequiredGPVersion(key, GPVersion);
        }
        
        public string ThrowException() {
            return base.Channel.ThrowException();
        }
        
        public string[] GetGarCalculationErrorResolutionSteps(string webkey, string friendlyErrorMessage, string privateErrorMessage, int parentCompanyID) {
            return base.Channel.GetGarCalculationErrorResolutionSteps(webkey, friendlyErrorMessage, privateErrorMessage, parentCompanyID);
        }
        
        public bool IsInHouse(string webkey, int parentcompanyid) {
            return base.Channel.IsInHouse(webkey, parentcompanyid);
        }
        
        public SpecInfoWS2[] GetAuthorizedSpecInfos2(string key, int companyID) {
            return base.Channel.GetAuthorizedSpecInfos2(key, companyID);
        }
        
        public string CreateSerenicAuthorization(string webkey, string payrollType, string companyName, string userNumber) {
            return base.Channel.CreateSerenicAuthorization(webkey, payrollType, companyName, userNumber);
        }
        
        public string CreateAxaptaAuthorization(string webkey, string payrollType, string companyName, string axaptaSerialNumber, string axaptaVersionNumber, System.DateTime expirationDate) {
            return base.Channel.CreateAxaptaAuthorization(webkey, payrollType, companyName, axaptaSerialNumber, axaptaVersionNumber, expirationDate);
        }
        
        public CanadaForm[] GetCanadaForms(string key, string formname) {
            return base.Channel.GetCanadaForms(key, formname);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCanadaMetaFileResponse GSServiceSoap.GetCanadaMetaFile(GetCanadaMetaFileRequest request) {
            return base.Channel.GetCanadaMetaFile(request);
        }
        
        public byte[] GetCanadaMetaFile(string key, int canadaformid, System.DateTime lastmodified) {
            GetCanadaMetaFileRequest request = new GetCanadaMetaFileRequest();
            request.key = key;
            request.canadaformid = canadaformid;
            request.lastmodified = lastmodified;
            GetCanadaMetaFileResponse response = ((GSServiceSoap)(this)).GetCanadaMetaFile(request);
            return response.GetCanadaMetaFileResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCanadaFormSpecResponse GSServiceSoap.GetCanadaFormSpec(GetCanadaFormSpecRequest request) {
            return base.Channel.GetCanadaFormSpec(request);
        }
        
        public byte[] GetCanadaFormSpec(string key, int canadaformid) {
            GetCanadaFormSpecRequest request = new GetCanadaFormSpecRequest();
            request.key = key;
            request.canadaformid = canadaformid;
            GetCanadaFormSpecResponse response = ((GSServiceSoap)(this)).GetCanadaFormSpec(request);
            return response.GetCanadaFormSpecResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCanadaEFilerResponse GSServiceSoap.GetCanadaEFiler(GetCanadaEFilerRequest request) {
            return base.Channel.GetCanadaEFiler(request);
        }
        
        public byte[] GetCanadaEFiler(string key, string taxtype, int major, int minor, int build) {
            GetCanadaEFilerRequest request = new GetCanadaEFilerRequest();
            request.key = key;
            request.taxtype = taxtype;
            request.major = major;
            request.minor = minor;
            request.build = build;
            GetCanadaEFilerResponse response = ((GSServiceSoap)(this)).GetCanadaEFiler(request);
            return response.GetCanadaEFilerResult;
        }
        
        public byte[][] GetCanadaSchemas(string key, System.DateTime modifiedAfter) {
            return base.Channel.GetCanadaSchemas(key, modifiedAfter);
        }
        
        public byte[][] GetQuebecSchemas(string key, System.DateTime modifiedAfter) {
            return base.Channel.GetQuebecSchemas(key, modifiedAfter);
        }
        
        public CanadaAuthorization GetCanadaAuthorization(string webkey, string regkey) {
            return base.Channel.GetCanadaAuthorization(webkey, regkey);
        }
        
        public string DebugGetWeather3() {
            return base.Channel.DebugGetWeather3();
        }
        
        public string DebugGetWeather2(string zip) {
            return base.Channel.DebugGetWeather2(zip);
        }
        
        public WeatherStruct GetWeather(string zip) {
            return base.Channel.GetWeather(zip);
        }
        
        public WeatherStruct GetWeatherFromRSS(string zip) {
            return base.Channel.GetWeatherFromRSS(zip);
        }
        
        public bool GetSoftwareFeeVisible(string key, int accountingPackageID) {
            return base.Channel.GetSoftwareFeeVisible(key, accountingPackageID);
        }
        
        public decimal GetDMFTaxFormUploadOrConsentFeeCost(string key, int accountingPackageID, int taxYear) {
            return base.Channel.GetDMFTaxFormUploadOrConsentFeeCost(key, accountingPackageID, taxYear);
        }
        
        public bool HaveAd(int companyid) {
            return base.Channel.HaveAd(companyid);
        }
        
        public AdInfo[] GetAds(int companyid) {
            return base.Channel.GetAds(companyid);
        }
        
        public FICAInfo GetFICAInfo(string key, int year) {
            return base.Channel.GetFICAInfo(key, year);
        }
        
        public decimal GetMinimumWage(string key, string state) {
            return base.Channel.GetMinimumWage(key, state);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadSubmission2Response GSServiceSoap.UploadSubmission2(UploadSubmission2Request request) {
            return base.Channel.UploadSubmission2(request);
        }
        
        public string UploadSubmission2(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, byte[] fileToSubmit, string themedCompanyName, string themedSupportName, string workspaceType, int workspaceID, int filingHistoryID, string theirCompanyID, out string error) {
            UploadSubmission2Request request = new UploadSubmission2Request();
            request.key = key;
            request.isTest = isTest;
            request.CompanyID = CompanyID;
            request.CompanyName = CompanyName;
            request.repDate = repDate;
            request.taxType = taxType;
            request.subType = subType;
            request.contactName = contactName;
            request.contactEmail = contactEmail;
            request.contactPhone = contactPhone;
            request.fileToSubmit = fileToSubmit;
            request.themedCompanyName = themedCompanyName;
            request.themedSupportName = themedSupportName;
            request.workspaceType = workspaceType;
            request.workspaceID = workspaceID;
            request.filingHistoryID = filingHistoryID;
            request.theirCompanyID = theirCompanyID;
            UploadSubmission2Response response = ((GSServiceSoap)(this)).UploadSubmission2(request);
            error = response.error;
            return response.UploadSubmission2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadSubmissionResponse GSServiceSoap.UploadSubmission(UploadSubmissionRequest request) {
            return base.Channel.UploadSubmission(request);
        }
        
        public string UploadSubmission(string key, bool isTest, int CompanyID, string CompanyName, System.DateTime repDate, string taxType, string subType, string contactName, string contactEmail, string contactPhone, byte[] fileToSubmit, string themedCompanyName, string themedSupportName, out string error) {
            UploadSubmissionRequest request = new UploadSubmissionRequest();
            request.key = key;
            request.isTest = isTest;
            request.CompanyID = CompanyID;
            request.CompanyName = CompanyName;
            request.repDate = repDate;
            request.taxType = taxType;
            request.subType = subType;
            request.contactName = contactName;
            request.contactEmail = contactEmail;
            request.contactPhone = contactPhone;
            request.fileToSubmit = fileToSubmit;
            request.themedCompanyName = themedCompanyName;
            request.themedSupportName = themedSupportName;
            UploadSubmissionResponse response = ((GSServiceSoap)(this)).UploadSubmission(request);
            error = response.error;
            return response.UploadSubmissionResult;
        }
        
        public bool CancelSubsmission(string key, string GSid) {
            return base.Channel.CancelSubsmission(key, GSid);
        }
        
        public string GetSubStatus(out string errorString, string key, string GSid) {
            return base.Channel.GetSubStatus(out errorString, key, GSid);
        }
        
        public string GetAgencyEFileID(out string errorString, string key, string GSid) {
            return base.Channel.GetAgencyEFileID(out errorString, key, GSid);
        }
        
        public int GetCRMContactID(string key, string contactName, string contactEmail, string contactPhone, int companyID) {
            return base.Channel.GetCRMContactID(key, contactName, contactEmail, contactPhone, companyID);
        }
        
        public System.DateTime GetEfileDeadline(string key, System.DateTime RepDate, string Jurisdiciton, string taxtype, string subtype) {
            return base.Channel.GetEfileDeadline(key, RepDate, Jurisdiciton, taxtype, subtype);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSutaAutoSpecResponse GSServiceSoap.GetSutaAutoSpec(GetSutaAutoSpecRequest request) {
            return base.Channel.GetSutaAutoSpec(request);
        }
        
        public byte[] GetSutaAutoSpec(string key, int specid) {
            GetSutaAutoSpecRequest request = new GetSutaAutoSpecRequest();
            request.key = key;
            request.specid = specid;
            GetSutaAutoSpecResponse response = ((GSServiceSoap)(this)).GetSutaAutoSpec(request);
            return response.GetSutaAutoSpecResult;
        }
        
        public bool IsTKOExtendedCompanyKey(string key, string CompanyKey) {
            return base.Channel.IsTKOExtendedCompanyKey(key, CompanyKey);
        }
        
        public LocalCode[] GetLocalCodes(string webkey) {
            return base.Channel.GetLocalCodes(webkey);
        }
        
        public MunicipalityCode[] GetMunicipalityCodes(string webkey) {
            return base.Channel.GetMunicipalityCodes(webkey);
        }
        
        public string[] GetLocalityCodes(string webkey) {
            return base.Channel.GetLocalityCodes(webkey);
        }
        
        public EFileOptionWS[] GetEfileOptionsFromSpecID(string key, int SpecID) {
            return base.Channel.GetEfileOptionsFromSpecID(key, SpecID);
        }
        
        public SpecGroupWS[] GetSpecGroups(string key, SpecInfoWS[] specs) {
            return base.Channel.GetSpecGroups(key, specs);
        }
        
        public bool IsThirdPartyPaystubClient(string key, int parentCompanyId) {
            return base.Channel.IsThirdPartyPaystubClient(key, parentCompanyId);
        }
        
        public bool UsesGenericConnectorIntegration(string key, int parentCompanyId) {
            return base.Channel.UsesGenericConnectorIntegration(key, parentCompanyId);
        }
        
        public void FederalConfiguration3(string key, VoyeurInformation voyeur, string[] otherdata) {
            base.Channel.FederalConfiguration3(key, voyeur, otherdata);
        }
        
        public void FederalConfiguration(string key, VoyeurInformation voyeur) {
            base.Channel.FederalConfiguration(key, voyeur);
        }
        
        public EFileNameValue[] GetEFileOptionsMediaBulk(string key, SpecInfoWS[] specs) {
            return base.Channel.GetEFileOptionsMediaBulk(key, specs);
        }
        
        public EFileOptionWS[] GetInternetOptions(string key, int specID) {
            return base.Channel.GetInternetOptions(key, specID);
        }
        
        public EFileNameValue[] GetEFileOptionsInternetBulk(string key, SpecInfoWS[] specs) {
            return base.Channel.GetEFileOptionsInternetBulk(key, specs);
        }
        
        public string GetTCCInfo(string key) {
            return base.Channel.GetTCCInfo(key);
        }
        
        public string GetFireTCC(string key, string filingType) {
            return base.Channel.GetFireTCC(key, filingType);
        }
        
        public string Get8027TCCInfo(string key) {
            return base.Channel.Get8027TCCInfo(key);
        }
        
        public string Get1042TCCInfo(string key) {
            return base.Channel.Get1042TCCInfo(key);
        }
        
        public SpecInfoWS[] GetAuthorizedSpecInfos(string key, string companyID) {
            return base.Channel.GetAuthorizedSpecInfos(key, companyID);
        }
        
        public SpecGroupWS GetFormSpecGroup(string key, string taxtype) {
            return base.Channel.GetFormSpecGroup(key, taxtype);
        }
        
        public SpecInfoWS GetFormSpecInfoWS(string key, string taxtype, string subtype) {
            return base.Channel.GetFormSpecInfoWS(key, taxtype, subtype);
        }
        
        public SpecInfoWS GetSpecInfo(string key, int specID) {
            return base.Channel.GetSpecInfo(key, specID);
        }
        
        public SubmitterInfoWS[] GetAvailableSubmitterInfos(string key, int specid) {
            return base.Channel.GetAvailableSubmitterInfos(key, specid);
        }
        
        public AgencyInfo GetAgencyInfoFromSpecAndFormat(string key, int SpecID, string Format) {
            return base.Channel.GetAgencyInfoFromSpecAndFormat(key, SpecID, Format);
        }
        
        public WSDataRow[] GetEPayInformation(string key) {
            return base.Channel.GetEPayInformation(key);
        }
        
        public WSDataRow[] GetEPayFrequencyInformation(string key) {
            return base.Channel.GetEPayFrequencyInformation(key);
        }
        
        public string GetTaxTypeCode(string key, string juris, string taxtype, string freqID) {
            return base.Channel.GetTaxTypeCode(key, juris, taxtype, freqID);
        }
        
        public string[] GetTXPFormat(string key, string juris, string taxtype) {
            return base.Channel.GetTXPFormat(key, juris, taxtype);
        }
        
        public string GetTaxPayerIDType(string key, string juris, string taxtype) {
            return base.Channel.GetTaxPayerIDType(key, juris, taxtype);
        }
        
        public BankInfoWS GetDestinationBankInfo(string key, string juris, string taxtype) {
            return base.Channel.GetDestinationBankInfo(key, juris, taxtype);
        }
        
        public PaymentInformation[] GetAcceptedPaymentInformation(string key) {
            return base.Channel.GetAcceptedPaymentInformation(key);
        }
        
        public bool IsEPayAccepted(string key, string paymentmethod, string jurisdiction, string taxtype) {
            return base.Channel.IsEPayAccepted(key, paymentmethod, jurisdiction, taxtype);
        }
        
        public string GetEPayMailingLabel(string key, string jurisdiction, string taxtype) {
            return base.Channel.GetEPayMailingLabel(key, jurisdiction, taxtype);
        }
        
        public string GetEPayVoucherLink(string key, string juris, string taxtype) {
            return base.Channel.GetEPayVoucherLink(key, juris, taxtype);
        }
        
        public string[] GetUpdateFoldersWithInternalTwin(string key) {
            return base.Channel.GetUpdateFoldersWithInternalTwin(key);
        }
        
        public int GetUpdateBlockingLevel(int companyid, string dotnetversion) {
            return base.Channel.GetUpdateBlockingLevel(companyid, dotnetversion);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendSnapshotToSyvetixResponse GSServiceSoap.SendSnapshotToSyvetix(SendSnapshotToSyvetixRequest request) {
            return base.Channel.SendSnapshotToSyvetix(request);
        }
        
        public void SendSnapshotToSyvetix(string webkey, string userName, byte[] snapShotBytes, System.DateTime snapShotTime) {
            SendSnapshotToSyvetixRequest request = new SendSnapshotToSyvetixRequest();
            request.webkey = webkey;
            request.userName = userName;
            request.snapShotBytes = snapShotBytes;
            request.snapShotTime = snapShotTime;
            ((GSServiceSoap)(this)).SendSnapshotToSyvetix(request);
        }
        
        public int GetUpdateBlockingLevel2(out string textForUpdateScreen, out string directLink, int companyid, string dotnetversion) {
            return base.Channel.GetUpdateBlockingLevel2(out textForUpdateScreen, out directLink, companyid, dotnetversion);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUpdatedFileResponse GSServiceSoap.GetUpdatedFile(GetUpdatedFileRequest request) {
            return base.Channel.GetUpdatedFile(request);
        }
        
        public byte[] GetUpdatedFile(string key, string productname, string filename) {
            GetUpdatedFileRequest request = new GetUpdatedFileRequest();
            request.key = key;
            request.productname = productname;
            request.filename = filename;
            GetUpdatedFileResponse response = ((GSServiceSoap)(this)).GetUpdatedFile(request);
            return response.GetUpdatedFileResult;
        }
        
        public SerFileInfo[] GetFileInfos2(string key, WSFileInfoRequest[] infoRequests) {
            return base.Channel.GetFileInfos2(key, infoRequests);
        }
        
        public SerFileInfo[] GetFileInfos(string key, string productname) {
            return base.Channel.GetFileInfos(key, productname);
        }
        
        public string RefreshUpdateVersions(string key) {
            return base.Channel.RefreshUpdateVersions(key);
        }
        
        public GOUpdaterCompanyApplicationInfo[] GetCompanyApplicationInfos(string key, int parentCompanyID) {
            return base.Channel.GetCompanyApplicationInfos(key, parentCompanyID);
        }
        
        public GOUpdaterCompanyApplicationInfo[] GetCompanyApplicationInfos2(string key, int parentCompanyID) {
            return base.Channel.GetCompanyApplicationInfos2(key, parentCompanyID);
        }
        
        public GOUpdaterCompanyArgumentsInfos[] GetCompanyArgumentUpdates(string key, int ParentCompanyID) {
            return base.Channel.GetCompanyArgumentUpdates(key, ParentCompanyID);
        }
        
        public int GetParentCompanyID(string key, string regCode) {
            return base.Channel.GetParentCompanyID(key, regCode);
        }
        
        public string GetCompanyName(string key, int ParentCompanyID) {
            return base.Channel.GetCompanyName(key, ParentCompanyID);
        }
        
        public ServiceFormSpecInfo2[] GetAvailableForms2(string key, int companyid) {
            return base.Channel.GetAvailableForms2(key, companyid);
        }
        
        public ServiceFormSpecInfo[] GetAvailableForms(string key) {
            return base.Channel.GetAvailableForms(key);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFormSpecFromInfoResponse GSServiceSoap.GetFormSpecFromInfo(GetFormSpecFromInfoRequest request) {
            return base.Channel.GetFormSpecFromInfo(request);
        }
        
        public byte[] GetFormSpecFromInfo(string key, string formtaxtype, int year, string formtype) {
            GetFormSpecFromInfoRequest request = new GetFormSpecFromInfoRequest();
            request.key = key;
            request.formtaxtype = formtaxtype;
            request.year = year;
            request.formtype = formtype;
            GetFormSpecFromInfoResponse response = ((GSServiceSoap)(this)).GetFormSpecFromInfo(request);
            return response.GetFormSpecFromInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFormSpecResponse GSServiceSoap.GetFormSpec(GetFormSpecRequest request) {
            return base.Channel.GetFormSpec(request);
        }
        
        public byte[] GetFormSpec(string key, int formspecid) {
            GetFormSpecRequest request = new GetFormSpecRequest();
            request.key = key;
            request.formspecid = formspecid;
            GetFormSpecResponse response = ((GSServiceSoap)(this)).GetFormSpec(request);
            return response.GetFormSpecResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubmitAutoMailFileResponse GSServiceSoap.SubmitAutoMailFile(SubmitAutoMailFileRequest request) {
            return base.Channel.SubmitAutoMailFile(request);
        }
        
        public string SubmitAutoMailFile(string key, int parentcompanyid, string formtaxtype, string TheirID, byte[] @file, string contactname, string contactemail, string contactphone, string totalstring) {
            SubmitAutoMailFileRequest request = new SubmitAutoMailFileRequest();
            request.key = key;
            request.parentcompanyid = parentcompanyid;
            request.formtaxtype = formtaxtype;
            request.TheirID = TheirID;
            request.@file = @file;
            request.contactname = contactname;
            request.contactemail = contactemail;
            request.contactphone = contactphone;
            request.totalstring = totalstring;
            SubmitAutoMailFileResponse response = ((GSServiceSoap)(this)).SubmitAutoMailFile(request);
            return response.SubmitAutoMailFileResult;
        }
        
        public string GetBDSCode(string key, int parentcompanyid) {
            return base.Channel.GetBDSCode(key, parentcompanyid);
        }
        
        public string GetIRSPassword(string key) {
            return base.Channel.GetIRSPassword(key);
        }
        
        public string GetFIREContactName(string key) {
            return base.Channel.GetFIREContactName(key);
        }
        
        public string GetFIREContactEmail(string key) {
            return base.Channel.GetFIREContactEmail(key);
        }
        
        public RecentChange[] GetRecentChanges(string key) {
            return base.Channel.GetRecentChanges(key);
        }
    }
}
