namespace Syvetix.TalreVia.GsWebServiceSpace {

    /// <summary>
    /// A return as the GS service's e-file operations know it (GetLastEFileSubmission, StoreEFileSubmission): whose it is,
    /// which return and period, who sent it and whether it is a test; the submitters fill it (SubmitterUtils.FillEInfo).
    /// </summary>
    public partial class EFileInfo {
        public int ParentCompanyID;
        public string TheirID;
        public string CompanyName;
        public string Jurisdiction;
        public string TaxType;
        public string SubType;
        public System.DateTime RepDate;
        public string ContactName;
        public string ContactEmail;
        public string ContactPhone;
        public bool SendTest;
    }
}
