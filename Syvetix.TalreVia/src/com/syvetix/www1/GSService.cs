namespace Syvetix.TalreVia.com.syvetix.www1 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GSServiceSoap", Namespace="http://www.syvetix.com/webservices/gsservice/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSDataRow[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SpecField))]
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event GarnishmentSetup2CompletedEventHandler GarnishmentSetup2Completed {
            add { lf += value; }
            remove { lf -= value; }
        }
        
        /// <remarks/>
        public event GarnishmentSetupCompletedEventHandler GarnishmentSetupCompleted {
            add { lg += value; }
            remove { lg -= value; }
        }
        
        /// <remarks/>
        public event SetGarnishmentsCompletedEventHandler SetGarnishmentsCompleted {
            add { lh += value; }
            remove { lh -= value; }
        }
        
        /// <remarks/>
        public event SetGarnishmentFeesCompletedEventHandler SetGarnishmentFeesCompleted {
            add { li += value; }
            remove { li -= value; }
        }
        
        /// <remarks/>
        public event GetSDUInfoCompletedEventHandler GetSDUInfoCompleted {
            add { lj += value; }
            remove { lj -= value; }
        }
        
        /// <remarks/>
        public event GetAllSDUInfoCompletedEventHandler GetAllSDUInfoCompleted {
            add { lk += value; }
            remove { lk -= value; }
        }
        
        /// <remarks/>
        public event GetGarTableDescriptionsCompletedEventHandler GetGarTableDescriptionsCompleted {
            add { ll += value; }
            remove { ll -= value; }
        }
        
        /// <remarks/>
        public event GetWSSolHistRegistrationInfoCompletedEventHandler GetWSSolHistRegistrationInfoCompleted {
            add { lm += value; }
            remove { lm -= value; }
        }
        
        /// <remarks/>
        public event GetAllPSDJurisdictionsCompletedEventHandler GetAllPSDJurisdictionsCompleted {
            add { ln += value; }
            remove { ln -= value; }
        }
        
        /// <remarks/>
        public event OfferLTInfoCompletedEventHandler OfferLTInfoCompleted {
            add { lo += value; }
            remove { lo -= value; }
        }
        
        /// <remarks/>
        public event ReportLTInfoCompletedEventHandler ReportLTInfoCompleted {
            add { lp += value; }
            remove { lp -= value; }
        }
        
        /// <remarks/>
        public event Get1099TemplateFileCompletedEventHandler Get1099TemplateFileCompleted {
            add { lq += value; }
            remove { lq -= value; }
        }
        
        /// <remarks/>
        public event Get1099DMFToMDSColumnMapCompletedEventHandler Get1099DMFToMDSColumnMapCompleted {
            add { lr += value; }
            remove { lr -= value; }
        }

        /// <remarks/>
        public event GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers2CompletedEventHandler GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers2Completed {
            add { ls += value; }
            remove { ls -= value; }
        }

        /// <remarks/>
        public event GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompletedEventHandler GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbersCompleted {
            add { lt += value; }
            remove { lt -= value; }
        }

        /// <remarks/>
        public event GetAllPaAct32GSLocalTaxCodeMappingsCompletedEventHandler GetAllPaAct32GSLocalTaxCodeMappingsCompleted {
            add { lu += value; }
            remove { lu -= value; }
        }
        
        /// <remarks/>
        public event GetGSLocalTaxConversionMappingCompletedEventHandler GetGSLocalTaxConversionMappingCompleted {
            add { lv += value; }
            remove { lv -= value; }
        }
        
        /// <remarks/>
        public event GetLocalTaxMappingsForReportingCompletedEventHandler GetLocalTaxMappingsForReportingCompleted {
            add { lw += value; }
            remove { lw -= value; }
        }

        /// <remarks/>
        public event GetAllBriefLocalCodes3CompletedEventHandler GetAllBriefLocalCodes3Completed {
            add { lx += value; }
            remove { lx -= value; }
        }

        /// <remarks/>
        public event GetAllBriefLocalCodes5CompletedEventHandler GetAllBriefLocalCodes5Completed {
            add { ly += value; }
            remove { ly -= value; }
        }

        /// <remarks/>
        public event GetAllBriefLocalCodes4CompletedEventHandler GetAllBriefLocalCodes4Completed {
            add { lz += value; }
            remove { lz -= value; }
        }

        /// <remarks/>
        public event GetAllBriefLocalCodes2CompletedEventHandler GetAllBriefLocalCodes2Completed {
            add { ma += value; }
            remove { ma -= value; }
        }

        /// <remarks/>
        public event GetCorrectPAEITFromPSDSCompletedEventHandler GetCorrectPAEITFromPSDSCompleted {
            add { mb += value; }
            remove { mb -= value; }
        }

        /// <remarks/>
        public event GetAllBriefLocalCodesCompletedEventHandler GetAllBriefLocalCodesCompleted {
            add { mc += value; }
            remove { mc -= value; }
        }
    }
}
