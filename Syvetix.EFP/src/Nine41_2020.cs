/*
 * Builds a Form 941 electronic return for 2020 as an ordered list of Nine41XmlNode entries,
 * starting from a company dictionary and a parameter dictionary placed on the base class's data
 * stack. The constructor runs a fixed pipeline: load raw values into fields, normalize them, count
 * the documents, emit the nodes, validate, then gather totals. Every node method appends
 * Beginning, Standard or End entries to the shared nodes list, so the order of calls inside
 * GenerateNodes is the element order of the output, and each Beginning entry needs a matching End.
 * Validation appends EFPError entries to Errors and reads values that node generation fills, such
 * as the Schedule B quarterly sum. Several items appear only for 2020 quarters other than the one
 * ending in March.
 */
using System;
using System.Collections.Generic;
using XmlExecutor;
using Syvetix.EFP.Nine41Classes;

namespace Syvetix.EFP
{
    /// <summary>
    /// Inherits its data stack, lookup helpers, formatters, validators, the nodes list and the
    /// Errors and Totals collections from Nine41_Base. All work happens in the constructor, so a
    /// new instance already holds its nodes and its errors.
    /// </summary>
    public class Nine41_2020 : Nine41_Base
    {
        /// <summary>
        /// Company is pushed first and eParameters second, so eParameters sits on top of the data
        /// stack. The order of the later steps matters: FormatData rewrites fields that SetValues
        /// loaded, GetDocCount must run before GenerateNodes writes documentCnt, and ValidateData
        /// must follow GenerateNodes because the semiweekly check compares line12 with
        /// quarterlySum, which only Schedule B generation fills.
        /// </summary>
        public Nine41_2020(Dictionary<string, object> Company, IDataProvider dataProvider, Dictionary<string, object> eParameters) : base(dataProvider) {
            this.dataStack.Push(Company);
            this.dataStack.Push(eParameters);
            SetValues();
            FormatData();
            GetDocCount();
            GenerateNodes();
            ValidateData();
            GetTotals();
            // These two assignments come after GetTotals, so they pick up the errors and totals
            // left at the end of the whole pipeline.
            this.eFPErrors = base.Errors;
            this.eFPTotals = base.Totals;
        }

        private void SetValues()
        {
            // Loads every raw input into fields before any formatting or node work; the two
            // constants set last never come from the input.
            SetIndicatorValues();
            SetExtraGroupValues();
            SetBasicCompanyValues();
            SetAddressValues();
            Set941LineValues();
            // Both values are fixed here. returnVersion becomes the returnVersion attribute on the
            // Return root element, and softwareId becomes the SoftwareId element in the header.
            this.softwareId = "20990380";
            this.returnVersion = "2020v1.0";
        }


        private void SetBasicCompanyValues() {
            this.ein = GetString("EIN");
            this.companyName = GetString("CompanyName");
            // The ternary turns a null or empty lookup into "", so BNC and efin always hold a
            // string when FormatData, the regex checks and ValidateStringHasValue read them later.
            this.BNC = !string.IsNullOrEmpty(GetString("BusinessNameControlCode")) ? GetString("BusinessNameControlCode") : "";
            this.efin = !string.IsNullOrEmpty(GetString("EFIN")) ? GetString("EFIN") : "";
            // reportingDate drives QuarterEndingDt, every 2020-only branch, and the monthly
            // liability lookups used by Schedule B.
            this.reportingDate = GetDateTime("ReportingDate");
            this.companyID = GetString("CompanyID");
        }

        private void SetExtraGroupValues() {
            this.thirdPartyDesigneeName = GetString("ThirdPartyDesigneeName");
            this.thirdPartyDesigneePhone = GetString("ThirdPartyDesigneePhone");
            this.paidPreparerName = GetString("PaidPreparerName");
            this.paidPreparerState = GetString("PaidPreparerState");
            this.contactName = GetString("ContactName");
            this.reportingAgentCompanyName = GetString("94xReportingAgentCompanyName");
            this.reportingAgentPin = !string.IsNullOrEmpty(GetString("94xReportingAgentPin")) ? GetString("94xReportingAgentPin") : "";
            this.reportingAgentState = GetString("94xReportingAgentState");
            this.finalWagesPaidDate = GetDateTime("FinalWagesPaidDate");
            // preparerEmailExists is only ever set to true here; when EmailAddressTxt is absent
            // the field keeps whatever value it already had.
            if (IfExists("EmailAddressTxt")) {
                this.preparerEmailExists = true;
            }
            // The field is assigned only when the key exists. It alone decides the
            // binaryAttachmentCnt attribute, the docCount increment, the PayrollTaxCreditAmt node
            // and the BinaryAttachment document, and all of these test it with IsNullOrWhiteSpace,
            // so a blank name counts as no attachment.
            if (IfExists("Form8974FileNameAndExt")) {
                this.form8974FileNameAndExt = GetString("Form8974FileNameAndExt"); 
            }
            this.thirdPartyDesigneePin = GetString("ThirdPartyDesigneePin");
            this.PTIN = GetString("PaidPreparerPTIN");
            this.paidPreparerCity = GetString("PaidPreparerCity");
            this.paidPreparerPhone = GetString("PaidPreparerPhone");
            this.reportingAgentCity = GetString("94xReportingAgentCity");
            // The same null-or-empty to "" mapping keeps every return signer and reporting agent
            // field non-null for the has-value and regex validators.
            this.returnSignerName = !string.IsNullOrEmpty(GetString("ReturnSignerName")) ? GetString("ReturnSignerName") : "";
            this.returnSignerTitle = !string.IsNullOrEmpty(GetString("ReturnSignerTitle")) ? GetString("ReturnSignerTitle") : "";
            this.returnSignerPhone =  !string.IsNullOrEmpty(GetString("ReturnSignerPhone")) ? GetString("ReturnSignerPhone") : "";
            this.returnSignerEmail =  !string.IsNullOrEmpty(GetString("ReturnSignerEmail")) ? GetString("ReturnSignerEmail") : "";
            this.returnSignerSignature = !string.IsNullOrEmpty(GetString("ReturnSignerSignature")) ? GetString("ReturnSignerSignature") : "";
            this.returnSignerDate = !string.IsNullOrEmpty(GetString("ReturnSignerDate")) ? GetString("ReturnSignerDate") : "";
            this.paidPreparerEIN = GetString("PaidPreparerEIN");
            this.paidPreparerAddress = GetString("PaidPreparerAddress");
            this.paidPreparerZip = GetString("PaidPreparerZip");
            this.paidPreparerEmail = GetString("PaidPreparerEmail");
            this.reportingAgentEIN = !string.IsNullOrEmpty(GetString("94xReportingAgentEIN")) ? GetString("94xReportingAgentEIN") : "";
            this.reportingAgentBNC = !string.IsNullOrEmpty(GetString("94xReportingAgentBusinessNameControlCode")) ? GetString("94xReportingAgentBusinessNameControlCode") : "";
            this.reportingAgentAddressLine1 = !string.IsNullOrEmpty(GetString("94xReportingAgentAddressLine1")) ? GetString("94xReportingAgentAddressLine1") : "";
            this.reportingAgentAddressLine2 = !string.IsNullOrEmpty(GetString("94xReportingAgentAddressLine2")) ? GetString("94xReportingAgentAddressLine2") : "";
            this.reportingAgentZip = !string.IsNullOrEmpty(GetString("94xReportingAgentZip")) ? GetString("94xReportingAgentZip") : "";
        }

        private void SetIndicatorValues() {
            // These flags choose branches later: the depositor flags pick Schedule B, the IRS941
            // attributes and the depositor group; reportingAgentIndicator picks the agent group or
            // the ReturnSigner group; final941ReturnIndicator adds the business-closed group and
            // the final payroll statement.
            this.seasonalEmployerIndicator = GetBool("SeasonalEmployerIndicator");
            this.minimusExceptionIndicator = GetBool("MinimusExceptionIndicator");
            this.reportingAgentIndicator = GetBool("94xReportingAgentIndicator");
            this.paidPreparerSelfEmployedIndicator = GetBool("PaidPreparerSelfEmployedIndicator");
            this.paidPreparerIndicator = GetBool("PaidPreparerIndicator");
            this.thirdPartyDesigneeIndicator = GetBool("ThirdPartyDesigneeIndicator");
            this.applyToNextIndicator = GetBool("ApplyToNextIndicator");
            this.semiweeklyDepositorIndicator = GetBool("SemiweeklyDepositorIndicator");
            this.monthlyDepositorIndicator = GetBool("MonthlyDepositorIndicator");
            this.final941ReturnIndicator = GetBool("Final941ReturnIndicator");
        }

        private void Set941LineValues() {
            // Inputs are read as given and the derived lines are built from them in a chain, each
            // total feeding the next, so the order of assignments in this method must be kept.
            this.line1 = GetInt("Total941Employees");
            this.line2 = GetDecimal("Total941Wages");
            this.line3 = GetDecimal("Total941IncomeTaxWithheld");
            this.line5aColumn1 = GetDecimal("TaxableSocialSecurityWages");
            // Each column-2 tax is its wage times a fixed rate, rounded to 2 places. For example,
            // 10,000.00 of social security wages gives 1,240.00, and 2,000.00 of sick leave wages
            // at 0.062 gives 124.00.
            this.line5aColumn2 = Round(this.line5aColumn1 * 0.124m, 2);
            this.line5aiColumn1 = GetDecimal("QualifiedSickLeaveWages");
            this.line5aiColumn2 = Round(this.line5aiColumn1 * 0.062m, 2);
            this.line5aiiColumn1 = GetDecimal("QualifiedFamilyLeaveWages");
            this.line5aiiColumn2 = Round(this.line5aiiColumn1 * 0.062m, 2);
            this.line5bColumn1 = GetDecimal("TaxableSocialSecurityTips");
            this.line5bColumn2 = Round(this.line5bColumn1 * 0.124m, 2);
            this.line5cColumn1 = GetDecimal("TaxableMedicareWagesTips");
            // With 10,000.00 of Medicare wages this gives 290.00; 5,000.00 of additional Medicare
            // wages at 0.009 gives 45.00.
            this.line5cColumn2 = Round(this.line5cColumn1 * 0.029m, 2);
            this.line5dColumn1 = GetDecimal("AdditionalTaxableMedicareWagesTips");
            this.line5dColumn2 = Round(this.line5dColumn1 * 0.009m, 2);
            // line5e sums the six already rounded column-2 amounts, so rounding happens per item
            // and not on the total. With the example figures: 1,240 + 124 + 290 + 45 = 1,699.00
            // when the tips line is zero.
            this.line5e = this.line5aColumn2 + this.line5aiColumn2 + this.line5aiiColumn2 + this.line5bColumn2 + this.line5cColumn2 + this.line5dColumn2;
            this.line5f = GetDecimal("TaxDueOnUnreportedTips");
            // line6 adds withheld income tax, line5e and unreported-tip tax; for example 500 +
            // 1,699 + 0 = 2,199.00.
            this.line6 = this.line3 + this.line5e + this.line5f;
            this.line7 = GetDecimal("FractionOfCentsAdjustment");
            this.line8 = GetDecimal("SickPayAdjustment");
            this.line9 = GetDecimal("OtherAdjustment");
            // The three adjustment inputs are added as given, so a negative adjustment lowers
            // line10.
            this.line10 = this.line6 + this.line7 + this.line8 + this.line9;
            this.line11 = GetDecimal("PayrollTaxCreditAmount");
            this.line11b = GetDecimal("NonrefundableSickAndFamilyLeaveCredit");
            this.line11c = GetDecimal("NonrefundableEmployeeRetentionCredit");
            // line11d always includes line11, and line12 is line10 minus all three nonrefundable
            // credits; for example 2,199 − 100 = 2,099.00.
            this.line11d = this.line11 + this.line11b + this.line11c;
            this.line12 = this.line10 - this.line11d;
            this.line13 = GetDecimal("Total941Deposits");
            this.line13b = GetDecimal("DeferredEmployerShareSocialSecurityTax");
            this.line13c = GetDecimal("RefundableSickAndFamilyLeaveCredit");
            this.line13d = GetDecimal("RefundableEmployeeRetentionCredit");
            // line13e adds deposits, the deferral and the two refundable credits, and line13g
            // removes advances already received; for example 2,200 + 0 + 0 + 0 − 0 = 2,200.00.
            this.line13e = this.line13 + this.line13b + this.line13c + this.line13d;
            this.line13f = GetDecimal("Form7200TotalQuarterlyAdvancesReceived");
            this.line13g = this.line13e - this.line13f;
            // line14 and line15 are always negatives of each other. With line12 2,099 and line13g
            // 2,200, line14 is −101 and line15 is 101, and BalanceNodes then emits an overpayment
            // of 101.
            this.line14 = this.line12 - this.line13g;
            this.line15 = this.line13g - this.line12;
            this.line19 = GetDecimal("QualifiedHealthPlanExpensesAndSickLeaveWages");
            this.line20 = GetDecimal("QualifiedHealthPlanExpensesAndFamilyLeaveWages");
            this.line21 = GetDecimal("QualifiedEmployeeRetentionCreditWages");
            this.line22 = GetDecimal("QualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages");
            this.line23 = GetDecimal("Form5884CQuarterlyCredit");
            this.line24 = GetDecimal("QualifiedMarchEmployeeRetentionCreditWages");
            this.line25 = GetDecimal("QualifiedHealthPlanExpensesFromMarchEmployeeRetentionCreditWages");
            this.month1Liability = GetDecimal("FirstMonthLiability");
            this.month2Liability = GetDecimal("SecondMonthLiability");
            this.month3Liability = GetDecimal("ThirdMonthLiability");
            // quarterLiability is the sum of the three input monthly liabilities. It is computed
            // here only, so it does not follow the month fields when Schedule B generation later
            // overwrites them.
            this.quarterLiability = this.month1Liability + this.month2Liability + this.month3Liability;
        }

        private void SetAddressValues() {
            // Without a CountryCode key nothing here changes countryCode, isUSAddress or the
            // foreign fields.
            if (IfExists("CountryCode")) {
                this.countryCode = GetString("CountryCode");
                // Compares the first two characters of the raw CountryCode with "US"; only a
                // non-US code clears isUSAddress and loads the foreign state and postal code.
                // GetAddressNodes decides instead from the formatted countryCode.
                if (SubString(0, 2, GetString("CountryCode")) != "US") {
                    this.isUSAddress = false;
                    this.cForeignState = GetString("cForeignState");
                    this.cForeignPostal = GetString("cForeignPostal");
                }
            }
            // The street, city, state and ZIP fields are read for every address, foreign or not;
            // the foreign branch of GetAddressNodes still uses the street and city.
            this.cAddress1 = GetString("cAddress1");
            this.cCity = GetString("cCity");
            this.cState = GetString("cState");
            this.cZip = GetString("cZip");
            this.cZipExtension = GetString("cZipExtension");
        }

        /// <summary>
        /// The return itself counts as 1. Schedule B adds one for semiweekly depositors, and the
        /// Form 8974 attachment adds one whenever it is emitted. The final payroll statement
        /// adds one.
        /// </summary>
        private void GetDocCount() {
            // Each increment matches one document emitted after IRS941. Example: a semiweekly
            // depositor filing a final return with no Form 8974 file gets 1 + 1 + 1 = 3.
            this.docCount = 1;
            if (this.semiweeklyDepositorIndicator) {
                this.docCount++;
            }
            if (!string.IsNullOrWhiteSpace(this.form8974FileNameAndExt)) {
                this.docCount++;
            }
            if (this.final941ReturnIndicator) {
                this.docCount++;
            }
        }
        
        //////////////////// Node Generation ///////////////////////
        public List<Nine41XmlNode> GenerateNodes() {
            // The first entry is the XML declaration; nodes is only appended to, so this must be
            // the first Add of the whole build.
            this.nodes.Add(new Nine41XmlNode(NodeType.Header, "?xml", new List<Nine41XmlAttributes>() {
                new Nine41XmlAttributes("Version", "1.0"),
                new Nine41XmlAttributes("Encoding", "UTF-8") }));
            // Opens the Return root with its namespaces and returnVersion; the matching End is the
            // very last node added by this method.
            this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "Return", new List<Nine41XmlAttributes>() {
                new Nine41XmlAttributes("xmlns:efile", "http://www.irs.gov/efile"),
                new Nine41XmlAttributes("xmlns:xsd", "http://www.w3.org/2001/XMLSchema"),
                new Nine41XmlAttributes("xmlns", "http://www.irs.gov/efile"),
                new Nine41XmlAttributes("returnVersion", this.returnVersion) }));
            // The binary attachment count is "1" when a Form 8974 attachment is emitted, else "0".
            this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "ReturnHeader", new List<Nine41XmlAttributes>() {
                new Nine41XmlAttributes("binaryAttachmentCnt", string.IsNullOrWhiteSpace(this.form8974FileNameAndExt) ? "0" : "1") }));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ReturnTypeCd", "941")); //Standard node are ones that have a value and have no attributes
            // ReturnTs is taken from GetDateUTC at build time, and the format ends in a literal Z.
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ReturnTs", Format(GetDateUTC(), "yyyy-MM-ddTHH:mm:ssZ")));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "SoftwareId", this.softwareId));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "MultSoftwarePackagesUsedInd", "0"));
            // QuarterEndingDt carries only year and month, for example 2020-06 for a reportingDate
            // in June 2020.
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "QuarterEndingDt", Format(this.reportingDate, "yyyy-MM")));
            this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "Filer"));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "EIN", this.ein));
            this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "BusinessName"));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "BusinessNameLine1Txt", this.companyName));
            this.nodes.Add(new Nine41XmlNode(NodeType.End, "BusinessName"));//End nodes are the checkout nodes for beginning nodes
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "BusinessNameControlTxt", this.BNC));
            // GetAddressNodes writes either USAddress or ForeignAddress inside Filer; it is called
            // again for the final payroll statement.
            GetAddressNodes();
            this.nodes.Add(new Nine41XmlNode(NodeType.End, "Filer"));
            this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "OriginatorGrp"));
            // OriginatorGrp and ReportingAgentPINGrp are written for every return with fixed type
            // codes; the PIN is "" when no agent PIN was given.
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "EFIN", this.efin));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "OriginatorTypeCd", "ReportingAgent"));
            this.nodes.Add(new Nine41XmlNode(NodeType.End, "OriginatorGrp"));
            this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "ReportingAgentPINGrp"));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "PIN", this.reportingAgentPin));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "RAPINEnteredByCd", "REPORTING AGENT"));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "JuratDisclosureCd", "REPORTING AGENT PIN"));
            this.nodes.Add(new Nine41XmlNode(NodeType.End, "ReportingAgentPINGrp"));

            // These three optional groups appear inside ReturnHeader in this order, each one only
            // when its own flag is set.
            DiscussWithThirdPartyNodes();
            PaidPreparerInformationNodes();
            ReportingAgent94XFilerNodes();

            this.nodes.Add(new Nine41XmlNode(NodeType.End, "ReturnHeader"));

            // documentCnt comes from GetDocCount and has to agree with the documents written
            // inside ReturnData: IRS941 plus any Schedule B, final payroll statement and binary
            // attachment.
            this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "ReturnData", new List<Nine41XmlAttributes>() {
                new Nine41XmlAttributes("documentCnt", docCount.ToString())
            }));
            // The two IRS941 openings differ only in referenceDocumentId, which a semiweekly
            // return adds so that IRS941 points at the documentId IRS941ScheduleB used by
            // ScheduleBNodes.
            if (!this.semiweeklyDepositorIndicator) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "IRS941", new List<Nine41XmlAttributes> {
                        new Nine41XmlAttributes("documentId", "IRS941"),
                        new Nine41XmlAttributes("referenceDocumentName", "BinaryAttachment GeneralDependencySmall FinalPayrollInformationStatement TransferOfBusinessStatement IRS941ScheduleR IRS941ScheduleD IRS941ScheduleB"),
                        new Nine41XmlAttributes("documentName", "IRS941")
                }));
            } else {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "IRS941", new List<Nine41XmlAttributes> {
                        new Nine41XmlAttributes("documentId", "IRS941"),
                        new Nine41XmlAttributes("referenceDocumentId", "IRS941ScheduleB"),
                        new Nine41XmlAttributes("referenceDocumentName", "BinaryAttachment GeneralDependencySmall FinalPayrollInformationStatement TransferOfBusinessStatement IRS941ScheduleR IRS941ScheduleD IRS941ScheduleB"),
                        new Nine41XmlAttributes("documentName", "IRS941")
                }));
            }
            // EmployeeCnt is the only Integer node; the money amounts that follow use
            // DataType.Decimal.
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Integer, "EmployeeCnt", this.line1));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "WagesAmt", this.line2));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "FederalIncomeTaxWithheldAmt", this.line3));
            WageSubjToSSMedcrTaxNodes();
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalTaxBeforeAdjustmentAmt", this.line6));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "CurrentQtrFractionsCentsAmt", this.line7));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "CurrentQuarterSickPaymentAmt", this.line8));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "CurrQtrTipGrpTermLifeInsAdjAmt", this.line9));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalTaxAfterAdjustmentAmt", this.line10));
            PayrollTaxCreditNodes();
            // The 2020 gate holds only when the year is 2020 and the month is not March: a
            // reportingDate of June 2020 emits these three nodes, March 2020 or any month of 2021
            // omits them.
            if (this.reportingDate.Month != 3 && this.reportingDate.Year == 2020) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "NrfdblCrQlfySLFMLWagesAmt", this.line11b));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "NrfdblEmplRtntnCrCOVIDAmt", this.line11c));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalNonrefundableCreditsAmt", this.line11d));
            }
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalTaxAmt", this.line12));
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalTaxDepositAmt", this.line13));
            // The element order inside IRS941 is this call order: refundable-credit items, balance
            // or overpayment, depositor type, business closed, seasonal flag, then the remaining
            // 2020 items.
            SpecialCovidNodes();
            BalanceNodes();
            FrequencyDepositorNodes();
            BusinessClosedNodes();
            SeasonalEmployerNodes();
            SpecialCovidNodesPart2();
            this.nodes.Add(new Nine41XmlNode(NodeType.End, "IRS941"));

            // These documents follow the closed IRS941 element in a fixed order, each only when
            // its flag or file name is set, matching the increments in GetDocCount.
            ScheduleBNodes();
            FinalPayrollInfoNodes();
            Form8974Nodes();
            
            this.nodes.Add(new Nine41XmlNode(NodeType.End, "ReturnData"));
            this.nodes.Add(new Nine41XmlNode(NodeType.End, "Return"));

            return this.nodes;
        }

        private void Form8974Nodes() {
            if(!string.IsNullOrWhiteSpace(this.form8974FileNameAndExt)) {
                // The documentId built from counterFor8974 must equal the referenceDocumentId on
                // PayrollTaxCreditAmt; both read the same field, so it must not change between the
                // two uses.
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "BinaryAttachment", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("documentId", "PDF-8974-" + this.counterFor8974.ToString()) }));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "DocumentTypeCd", "PDF"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "Desc", "Form 8974"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "AttachmentLocationTxt", this.form8974FileNameAndExt));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "BinaryAttachment"));
            }
        }

        private void FinalPayrollInfoNodes() {
            if (this.final941ReturnIndicator) {
                // The statement names contactName and repeats the company address through
                // GetAddressNodes.
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "FinalPayrollInfoStatement", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("documentId", "FnlPyrllnfSttmnt"), new Nine41XmlAttributes("documentName", "FinalPayrollInformationStatement") }));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "PersonNm", this.contactName));
                GetAddressNodes();
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "FinalPayrollInfoStatement"));
            }
        }

        private void ScheduleBNodes() {
            if (this.semiweeklyDepositorIndicator) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "IRS941ScheduleB", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("documentId", "IRS941ScheduleB"), new Nine41XmlAttributes("documentName", "IRS941ScheduleB") }));
                // The monthly detail written here also sets the month liability fields and
                // quarterlySum that ValidateLineInfo checks.
                TaxLiabilityQtrMonthlyNodes();
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "IRS941ScheduleB"));
            }
        }

        private void TaxLiabilityQtrMonthlyNodes() {
            // i runs over the three months of the quarter, 1 to 3, and is written as
            // MonthOfQuarterCd.
            for (int i = 1; i < 4; i += 1) {
                // A month whose total is not positive gets no detail group, keeps its month
                // liability field and adds nothing to quarterlySum.
                if (this.TotalMonthlyTaxLiabilityInQuarter(i, "US", "Withholding", "", this.reportingDate) > 0.00m) {
                    decimal tempMonthlyLiability = 0.00m;
                    this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "TaxLiabilityQtrMonthlyDetail"));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "MonthOfQuarterCd", i.ToString()));
                    foreach (Dictionary<string, object> liability in this.ForEachMonthly941TaxLiability(i, this.reportingDate)) {
                        // Every amount joins the month total before its sign is tested, so zero
                        // and negative days count too. Example: day 5 at 100.00 and day 12 at
                        // −20.00 give a total of 80.00, one DailyTaxLiabilityDetail node and one
                        // error.
                        tempMonthlyLiability += liability.GetDecimal("LiabilityAmount");
                        if (liability.GetDecimal("LiabilityAmount") > 0.00m) { 
                            this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "DailyTaxLiabilityDetail"));
                            DateTime liabilityDate = liability.GetDateTime("LiabilityDate");
                            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "DayNum", this.Format(liability.GetDateTime("LiabilityDate").Day, "d")));
                            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxLiabilityAmt", liability.GetDecimal("LiabilityAmount")));
                            this.nodes.Add(new Nine41XmlNode(NodeType.End, "DailyTaxLiabilityDetail")); 
                        } else if (liability.GetDecimal("LiabilityAmount") < 0.00m) { 
                            // A negative daily amount adds a validation error with code 3002 and
                            // writes no daily node.
                            this.Errors.Add(new EFPError(
                                "Tax Liability Amount for month " + i + " day " + Format(liability.GetDateTime("LiabilityDate").Day, "d") + " is negative this is not allowed.",
                                EFPErrorType.Validation, EFPErrorSeverity.Error, companyID, null, GetFriendlyCompanyName(), "Daily Liability Amount", null, 3002
                            ));
                        }
                    }
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalTaxLiabilityAmt", tempMonthlyLiability));
                    this.nodes.Add(new Nine41XmlNode(NodeType.End, "TaxLiabilityQtrMonthlyDetail"));
                    // The Schedule B total replaces the matching month liability field;
                    // FrequencyDepositorNodes has already run, and it reads those fields only for
                    // non-semiweekly returns.
                    switch (i) {
                        case 1:
                            this.month1Liability = tempMonthlyLiability;
                            break;
                        case 2:
                            this.month2Liability = tempMonthlyLiability;
                            break;
                        case 3:
                            this.month3Liability = tempMonthlyLiability;
                            break;
                    }
                    // quarterlySum grows by each qualifying month total and is compared with
                    // line12 in ValidateLineInfo.
                    this.quarterlySum += tempMonthlyLiability;
                }
            }
            // The quarter total is written even when no month qualified; it then holds
            // quarterlySum's value without any month added.
            this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalQuarterTaxLiabilityAmt", quarterlySum));
        }

        private void SpecialCovidNodesPart2() {
            if (this.reportingDate.Month != 3 && this.reportingDate.Year == 2020) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "QHPExpnssSSQlfyPdSLWageAmt", this.line19));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "QHPExpnssSSQlfyPdFMLWageAmt", this.line20));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "QlfyWgsPdRtnEmplCOVIDAmt", this.line21));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "QHPExpnssWgsPdRtnEmplCOVIDAmt", this.line22));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "WorkOpportunityCreditAmt", this.line23));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "QlfyWgsPdMarchRtnEmplAmt", this.line24));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "QHPExpnssWgsPdMarchRtnEmplAmt", this.line25));
            }
        }

        private void SeasonalEmployerNodes() {
            if (this.seasonalEmployerIndicator) {
                // Flags are written as "X" when set and left out otherwise, as in the other
                // indicator nodes.
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "SeasonalEmployerInd", "X"));
            }
        }

        private void BusinessClosedNodes() {
            if (this.final941ReturnIndicator) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "BusinessClosedGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "FutureFilingNotRequiredInd", "X"));
                // The date value is the CCYYMMDD string FormatData made from finalWagesPaidDate.
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.DateTime, "FinalWagesPaidDt", this.finalWagesPaidDatestring));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "BusinessClosedGrp"));
            }
        }

        private void FrequencyDepositorNodes() {
            // The semiweekly flag is tested first, so a return with both depositor flags set
            // writes only the semiweekly indicator.
            if (this.semiweeklyDepositorIndicator) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "SemiweeklyScheduleDepositorInd", "X"));
            } else {
                if (this.monthlyDepositorIndicator) {
                    this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "MonthlyScheduleDepositorGrp"));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "MonthlyScheduleDepositorInd", "X"));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxLiabilityMonth1Amt", this.month1Liability));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxLiabilityMonth2Amt", this.month2Liability));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxLiabilityMonth3Amt", this.month3Liability));
                    // TotalQuarterTaxLiabilityAmt here is quarterLiability, the sum of the three
                    // input months computed in Set941LineValues.
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalQuarterTaxLiabilityAmt", this.quarterLiability));
                    this.nodes.Add(new Nine41XmlNode(NodeType.End, "MonthlyScheduleDepositorGrp"));
                } else {
                    // With neither depositor flag set, the limit indicator is written;
                    // ValidateLineInfo separately requires the minimus flag in that case.
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "TotalTaxLessThanLimitAmtInd", "X"));
                }
            }
        }

        private void BalanceNodes() {
            // When line12 equals line13g neither branch runs, so no balance and no overpayment
            // node is written.
            if (this.line12 > this.line13g) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "BalanceDueAmt", this.line14));
            }
            if (this.line12 < this.line13g) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "OverpaymentGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "OverpaidAmt", this.line15));
                // applyToNextIndicator chooses between carrying the overpayment forward and asking
                // for a refund; exactly one of the two flags is written.
                if (this.applyToNextIndicator){
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ApplyOverpaymentNextReturnInd", "X"));
                } else {
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "RefundOverpaymentInd", "X"));
                }
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "OverpaymentGrp"));
            }
        }

        private void SpecialCovidNodes() {
            // Same 2020 gate; outside it the 13b to 13g items are left out even when their inputs
            // are non-zero.
            if (this.reportingDate.Month != 3 && this.reportingDate.Year == 2020) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "DeferredPaymentEmplrShrSSTAmt", this.line13b));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "RfdblCrQlfySLFMLWagesAmt", this.line13c));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "RfdblEmplRtntnCrCOVIDAmt", this.line13d));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalPaymentRefundableCrAmt", this.line13e));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotAdvncPymtEmplrCrReqQtrAmt", this.line13f));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "NetTotalPaymentRefundableCrAmt", this.line13g));
            }
        }

        private void PayrollTaxCreditNodes() {
            // The node carries the line 11 amount and references the PDF attachment. It is emitted
            // only when a Form 8974 file name is set.
            if (!string.IsNullOrWhiteSpace(this.form8974FileNameAndExt)) {
                // The amount node carries a referenceDocumentId pointing at the BinaryAttachment;
                // without a Form 8974 file name neither node is written.
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "PayrollTaxCreditAmt", this.line11, new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("referenceDocumentId", "PDF-8974-" + this.counterFor8974.ToString()) }));
            }
        }

        private void WageSubjToSSMedcrTaxNodes() {
            // AnyGreaterThan is given 0.0m and the six column-1 wage amounts; when it returns true
            // the full wage and tax groups are written, otherwise only the not-subject indicator.
            if (AnyGreaterThan(0.0m, this.line5aColumn1, this.line5aiColumn1, this.line5aiiColumn1, this.line5bColumn1, this.line5cColumn1, this.line5dColumn1)) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "SocialSecurityWageAndTaxGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "SocialSecurityTaxCashWagesAmt", this.line5aColumn1));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "SocialSecurityTaxAmt", this.line5aColumn2));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "SocialSecurityWageAndTaxGrp"));
                // The sick and family leave groups sit between the social security wage group and
                // the tips group, and only for 2020 quarters other than March.
                if (this.reportingDate.Month != 3 && this.reportingDate.Year == 2020) {
                    this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "SSWageTaxQlfySickLeaveGrp"));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "SocialSecurityQlfyPdSLWageAmt", this.line5aiColumn1));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "SocialSecurityQlfyPdSLTaxAmt", this.line5aiColumn2));
                    this.nodes.Add(new Nine41XmlNode(NodeType.End, "SSWageTaxQlfySickLeaveGrp"));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "SSWageTaxQlfyFamilyLeaveGrp"));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "SocialSecurityQlfyPdFMLWageAmt", this.line5aiiColumn1));
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "SocialSecurityQlfyPdFMLTaxAmt", this.line5aiiColumn2));
                    this.nodes.Add(new Nine41XmlNode(NodeType.End, "SSWageTaxQlfyFamilyLeaveGrp"));
                }
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "SocialSecurityTipsAndTaxGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxableSocSecTipsAmt", this.line5bColumn1));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxOnSocialSecurityTipsAmt", this.line5bColumn2));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "SocialSecurityTipsAndTaxGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "MedicareWageTipsAndTaxGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxableMedicareWagesTipsAmt", this.line5cColumn1));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxOnMedicareWagesTipsAmt", this.line5cColumn2));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "MedicareWageTipsAndTaxGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "AddnlMedicareWageTipsAndTaxGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TxblWageTipsSubjAddnlMedcrAmt", this.line5dColumn1));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxOnWageTipsSubjAddnlMedcrAmt", this.line5dColumn2));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "AddnlMedicareWageTipsAndTaxGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TotalSSMdcrTaxAmt", this.line5e));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.Decimal, "TaxOnUnreportedTips3121qAmt", this.line5f));
            } else {
                // This single indicator replaces all of the wage and tax groups, including the 5e
                // and 5f totals.
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "WagesNotSubjToSSMedcrTaxInd", "X"));
            }
        }

        private void ReportingAgent94XFilerNodes() {
            // A reporting agent return gets the agent filer group; any other return gets a
            // ReturnSigner group, matching which of the two validators runs.
            if (this.reportingAgentIndicator) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "ReportingAgent94XFilerGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "EIN", this.reportingAgentEIN));
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "BusinessName"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "BusinessNameLine1Txt", this.reportingAgentCompanyName));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "BusinessName"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "BusinessNameControlTxt", this.reportingAgentBNC));
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "USAddress"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "AddressLine1Txt", this.reportingAgentAddressLine1));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "AddressLine2Txt", this.reportingAgentAddressLine2));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "CityNm", this.reportingAgentCity));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "StateAbbreviationCd", this.reportingAgentState));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ZIPCd", this.reportingAgentZip));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "USAddress"));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "ReportingAgent94XFilerGrp"));
            } else {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "ReturnSigner"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "Name", this.returnSignerName));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.DateTime, "Signature", this.returnSignerSignature));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.DateTime, "DateSigned", this.returnSignerDate));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "ReturnSigner"));
            }
        }

        private void PaidPreparerInformationNodes() {
            if (this.paidPreparerIndicator) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "PaidPreparerInformationGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "PreparerPersonNm", this.paidPreparerName));
                // SignatureDt is the date of the build from GetDate, not an input value.
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.DateTime, "SignatureDt", this.FormatDate(this.GetDate(), XmlExecutor.DateFormat.CCYYMMDD))); 
                if (this.paidPreparerSelfEmployedIndicator) {
                    this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "SelfEmployedInd", "X")); 
                }
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "PTIN", this.PTIN)); 
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "PreparerFirmEIN", this.paidPreparerEIN));
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "PreparerFirmName"));
                // The firm name line reuses paidPreparerName, which FormatData has already
                // stripped of spaces.
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "BusinessNameLine1Txt", this.paidPreparerName));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "PreparerFirmName"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "PreparerUSAddress"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "AddressLine1Txt", this.paidPreparerAddress));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "CityNm", this.paidPreparerCity));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "StateAbbreviationCd", this.paidPreparerState));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ZIPCd", this.paidPreparerZip));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "PreparerUSAddress"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "PhoneNum", this.paidPreparerPhone));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "EmailAddress", this.paidPreparerEmail)); 
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "PaidPreparerInformationGrp"));
            }
        }

        private void DiscussWithThirdPartyNodes() {
            if (this.thirdPartyDesigneeIndicator) {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "DiscussWithThirdPartyYesGrp"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "DiscussWithThirdPartyYesInd", "X"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ThirdPartyDesigneeNm", this.thirdPartyDesigneeName));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ThirdPartyDesigneePhoneNum", this.thirdPartyDesigneePhone));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ThirdPartyDesigneePIN", this.thirdPartyDesigneePin));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "DiscussWithThirdPartyYesGrp"));
            }
        }

        private void GetAddressNodes() {
            // Both "US" and an empty code give a US address; any other two-letter code gives a
            // foreign address that carries that code.
            if (this.countryCode == "US" || this.countryCode == "") {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "USAddress"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "AddressLine1Txt", this.cAddress1));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "CityNm", this.cCity));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "StateAbbreviationCd", this.cState));
                // The ZIP and its extension are joined with no separator, for example "12345" and
                // "6789" become "123456789".
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ZIPCd", this.cZip + this.cZipExtension));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "USAddress"));
            } else {
                this.nodes.Add(new Nine41XmlNode(NodeType.Beginning, "ForeignAddress"));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "AddressLine1Txt", this.cAddress1));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "CityNm", this.cCity));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "ProvinceOrStateNm", this.cForeignState));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "CountryCd", this.countryCode));
                this.nodes.Add(new Nine41XmlNode(NodeType.Standard, DataType.String, "PostalCode", this.cForeignPostal));
                this.nodes.Add(new Nine41XmlNode(NodeType.End, "ForeignAddress"));
            }
        }
        /////////////////// Node Generation End ////////////////////

        //////////////////// Validations ////////////////////////
        public void ValidateData() {
            // Each validator only appends to Errors and none stops the others, so one build can
            // report errors from every section.
            ValidateCompanyInfo();
            Validate3rdPartyInfo();
            ValidateReturnSignerInfo();
            ValidatePaidPreparerInfo();
            ValidateReportingAgentInfo();
            ValidateLineInfo();
        }

        private void ValidateLineInfo() {
            // The negated >= form adds an error for any negative value; zero passes.
            if(!(line5aiColumn1 >= 0.00m)) {
                Errors.Add(new EFPError(
                            string.Format("Line 5ai can not be negative."),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "Line 5ai", null, 5019 
                            ));
            }
            if(!(line5dColumn1 >= 0.00m)) {
                Errors.Add(new EFPError(
                            string.Format("Line 5d column 1 can not be negative."),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "Line 5d column 1", null, 5019 
                            ));
            }
            if(!(line5dColumn2 >= 0.00m)) {
                Errors.Add(new EFPError(
                            string.Format("Line 5d column 2 can not be negative."),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "Line 5d column 2", null, 5019 
                            ));
            }
            if(!(line5f >= 0.00m)) {
                Errors.Add(new EFPError(
                            string.Format("Line 5f can not be negative."),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "Line 5f", null, 5019 
                            ));
            }

            // Example: a line12 of 2,099.00 is below 2,500, so the minimus flag must be set and
            // neither depositor flag may be set; each breach adds its own error.
            if (this.line12 < 2500) {
                if (this.semiweeklyDepositorIndicator) {
                    Errors.Add(new EFPError(
                            string.Format("If line 12 is less than 2500, the minimus exception indicator must be checked (line 16, box 1) and the semi-weekly depositor Indicator cannot be checked"),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "SemiweeklyDepositorIndicator", null, 5019 
                            ));
                }
                if (this.monthlyDepositorIndicator) {
                    Errors.Add(new EFPError(
                            string.Format("If line 12 is less than 2500, the minimus exception indicator must be checked (line 16, box 1) and the monthly depositor Indicator cannot be checked"),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "MonthlyDepositorIndicator", null, 5019 
                            ));
                }
                if (!this.minimusExceptionIndicator) {
                    Errors.Add(new EFPError(
                            string.Format("If line 12 is less than 2500, the minimus exception indicator must be checked (line 16, box 1)"),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "MinimusExceptionIndicator", null, 5019 
                            ));
                }
            }

            // Decimal equality is exact. Monthly inputs of 700, 700 and 699 sum to 2,099.00 and
            // pass against a line12 of 2,099.00; a one-cent gap fails with code 3022.
            if (this.monthlyDepositorIndicator && (line12 != (month1Liability + month2Liability + month3Liability))) {
                Errors.Add(new EFPError(
                            string.Format("As a Monthly Depositor, Line 12 must equal the sum of the three monthly liabilities."),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "", null, 3022 
                            ));
            }

            // At least one of the three part 2 boxes must be set; when none is,
            // FrequencyDepositorNodes has still written the limit indicator.
            if (!this.minimusExceptionIndicator && !this.monthlyDepositorIndicator && !this.semiweeklyDepositorIndicator) {
                Errors.Add(new EFPError(
                            string.Format("You must select one of the three checkboxes from Part 2, box 16. (Monthly Depositor, Semi-Weekly Depositor or Minimus Exception Indicators)"),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "", null, 5019 
                            ));
            }
            
            // quarterlySum comes from Schedule B generation, so this check is only meaningful
            // because ValidateData runs after GenerateNodes in the constructor.
            if (this.semiweeklyDepositorIndicator && (line12 != quarterlySum)) {
                Errors.Add(new EFPError(
                            string.Format("As a Semi-Weekly Depositor, Line 12 ({0:c}) must equal the sum of the three monthly liabilities on Schedule B ({1:c}).", line12, quarterlySum),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "", null, 3024 
                            ));
            }

            // A final return needs a non-empty contactName, because FinalPayrollInfoNodes writes
            // it as PersonNm.
            if (this.final941ReturnIndicator && contactName.Length == 0) { 
                Errors.Add(new EFPError(
                            string.Format("Contact Info cannot be empty if this is a Final 941 Return."),
                            EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "", null, 5019 
                            ));
            }
        }

        private void ValidateReportingAgentInfo() {
            if (this.reportingAgentIndicator) {
                // Agent PIN and company name must have values only when the agent flag is set;
                // they are written in the agent group and ReportingAgentPINGrp.
                ValidateStringHasValue(this.reportingAgentPin, "94xReportingAgentPin", 5019);
                ValidateStringHasValue(this.reportingAgentCompanyName, "94xReportingAgentCompanyName", 5019);
                // The + in the pattern demands at least one letter, hyphen or space, so an empty
                // agent city fails, unlike the preparer and company city checks.
                ValidateRegEx(this.reportingAgentCity, "94xReportingAgentCity", @"^([A-Za-z\- ]+)$", "94xReportingAgentCity is invalid, it contains invalid characters", Severity.Error, 5015, false);
            }
        }

        private void ValidatePaidPreparerInfo() {
            if (this.paidPreparerIndicator) {
                // Example: "P12345678" passes; "12345678" or "P1234567" fails.
                ValidateRegEx(this.PTIN, "PaidPreparerPTIN", @"^P[0-9]{8}$", "PaidPreparerPTIN start with 'P' and be followed by 8 digits", Severity.Error, 5015, false);
                ValidateStringHasValue(this.paidPreparerName, "PaidPreparerName", 5019);
                // The * allows an empty preparer city, while the phone must be exactly 10 digits.
                ValidateRegEx(this.paidPreparerCity, "PaidPreparerCity", @"^([A-Za-z\- ]*)$", "PaidPreparerCity is not valid, it contains invalid characters", Severity.Error, 5015, false);
                ValidateRegEx(this.paidPreparerPhone, "PaidPreparerPhone", @"^[0-9]{10}$", "PaidPreparerPhone must be 10 digits", Severity.Error, 5015, false);
            }
        }

        private void ValidateReturnSignerInfo() {
            // Signer fields are checked only when there is no reporting agent, the same condition
            // under which ReportingAgent94XFilerNodes writes ReturnSigner.
            if (!this.reportingAgentIndicator) {
                ValidateStringHasValue(this.returnSignerName, "ReturnSignerName", 5019);
                ValidateStringHasValue(this.returnSignerTitle, "ReturnSignerTitle", 5019);
                ValidateStringHasValue(this.returnSignerPhone, "ReturnSignerPhone", 5019);
                ValidateStringHasValue(this.returnSignerEmail, "ReturnSignerEmail", 5019);
                ValidateStringHasValue(this.returnSignerSignature, "ReturnSignerSignature", 5019);
                ValidateStringHasValue(this.returnSignerDate, "ReturnSignerDate", 5019);
            }
        }

        private void Validate3rdPartyInfo() {
            if (this.thirdPartyDesigneeIndicator) {
                // The pattern allows letters, digits, apostrophes and hyphens with single spaces
                // between them and no leading or trailing space; an empty name fails because the
                // last character is required.
                ValidateRegEx(this.thirdPartyDesigneeName, "ThirdPartyDesigneeName", @"^([A-Za-z0-9'\-] ?)*[A-Za-z0-9'\-]$", "Third Party Designee Name is invalid or not provided.  Name must be provided if third party designee is checked.  Legal characters are A-Z, a-z, 0-9, hyphen and single spaces.", Severity.Error, 5015, false);
                ValidateRegEx(this.thirdPartyDesigneePhone, "ThirdPartyDesigneePhone", @"^[0-9]{10}$", "Third Party Designee Phone is invalid or not provided.  Phone Number must be provided if third party designee is checked.", Severity.Error, 5015, false);
                // The designee PIN must be exactly 5 digits and the phone exactly 10.
                ValidateRegEx(this.thirdPartyDesigneePin, "ThirdPartyDesigneePIN", @"^[0-9]{5}$", "Third Party Designee PIN is invalid or not provided.  PIN must be provided if third party designee is checked.", Severity.Error, 5015, false);
            }
        }

        private void ValidateCompanyInfo() {
            ValidateStringHasValue(this.companyName, "Company Name", 5019);
            // Stripping the listed accented letters and comparing lengths detects any of them: if
            // the name loses characters, at least one was present and an error is added.
            if (this.companyName.Length != StripCharacters(@"áćéíńóśúýźÁĆÉÍŃÓŚÚÝŹäëïöüÿÄËÏÖÜŸőűŐŰàèìòùÀÈÌÒÙâêîôûÂÊÎÔÛãñõÃÑÕčďěǧňřšťžČĎĚǦŇŘŠŤŽđĐåůÅŮąęĄĘæÆøØçÇłŁßþżŻ", this.companyName).Length) {
                this.Errors.Add(new EFPError(
                                        string.Format("The required field '{0}' contains invalid characters.", this.companyName),
                                        EFPErrorType.Validation, EFPErrorSeverity.Error, this.companyID, this.GetEmployeeOrVendorID(), GetFriendlyCompanyName(), "Company Name", null, 5019
                                    ));
            }
            // BNC must be 1 to 4 characters from uppercase letters, digits, hyphen and ampersand;
            // FormatData has already uppercased it, so lowercase input passes.
            ValidateRegEx(this.BNC, "BNC", @"^([A-Z0-9\-]|&){1,4}$", "The business name control code is invalid", Severity.Error, 5015, false);
            // The address may use letters, digits, hyphen and slash with single spaces between
            // them, and must not be empty.
            ValidateRegEx(this.cAddress1, "cAddress1", @"^([A-Za-z0-9\-/] ?)*[A-Za-z0-9\-/]$", "Company address is invalid", Severity.Error, 5015, false);
            ValidateRegEx(this.cCity, "cCity", @"^([A-Za-z\- ]*)$", "Company City is invalid", Severity.Error, 5015, false);
            // The joined ZIP must be 5 digits, optionally followed by 4 or 7 more, so 5, 9 or 12
            // digits pass and "1234" or "123456" fail.
            ValidateRegEx(this.cZip + this.cZipExtension, "cZip", @"^[0-9]{5}(([0-9]{4})|([0-9]{7}))?$", "Zip code / extension is invalid", Severity.Error, 5015, false);
            // efin was set to "" when missing, so this has-value check is what reports a missing
            // EFIN.
            ValidateStringHasValue(this.efin, "EFIN", 5019);
        }
        ///////////////// Validations End ////////////////////

        //////////////////// Formatting ///////////////////////
        public void FormatData() {
            // Hyphens and parentheses go first; the phone is then reduced again with FormatPhone
            // further down, before the 10-digit check runs.
            this.thirdPartyDesigneePhone = StripCharacters("--()", this.thirdPartyDesigneePhone);
            // Punctuation is stripped, the result is cut to 50 characters, then whitespace is
            // normalized, in that order.
            this.companyName = NormalizeWhiteSpace(MaxLength(50, StripCharacters(".,!\\/$#@!%^*'<>?’_", this.companyName)));
            // companyID is stripped of punctuation and of spaces; it is the identifier placed in
            // every EFPError this class adds.
            companyID = StripCharacters("`~!@#$%^&*()_+-=[]\\;',./<>?:\"{ }|", companyID);
            // Removing '!' and '_' and uppercasing prepares BNC for its uppercase-only pattern.
            this.BNC = FormatString(StripCharacters("!_", this.BNC), XmlExecutor.StringFormat.UpperCase);
            // The address is cut to 25 characters before trimming, so a space left at the cut
            // point is removed.
            this.cAddress1 = Trim(MaxLength(25, FormatString(FormatString(this.cAddress1, XmlExecutor.StringFormat.ProperCase), XmlExecutor.StringFormat.AlphaNumeric)));
            this.cCity = NormalizeWhiteSpace(MaxLength(22, FormatString(this.cCity, XmlExecutor.StringFormat.ProperCase)));
            this.cForeignState = NormalizeWhiteSpace(MaxLength(22, FormatString(this.cForeignState, XmlExecutor.StringFormat.ProperCase)));
            this.cState = FormatString(this.cState, XmlExecutor.StringFormat.UpperCase);
            this.cZip = StripCharacters("-ext()/\\", this.cZip);
            this.cZipExtension = StripCharacters("-ext()/\\", this.cZipExtension);
            // Only hyphens and spaces are stripped and the first two characters kept, so "US-"
            // becomes "US" and then selects a US address.
            this.countryCode = Left(2, StripCharacters("- -", this.countryCode));
            // The designee name is cut to 35 characters and then trimmed, so the regex's
            // no-trailing-space rule is not broken by the cut.
            this.thirdPartyDesigneeName = Trim(Left(35, StripCharacters(".", this.thirdPartyDesigneeName)));
            this.thirdPartyDesigneePhone = FormatPhone(this.thirdPartyDesigneePhone, XmlExecutor.PhoneFormat.NumberOnly);
            // After trimming, case formatting and removing dots, every space is removed, so a name
            // of two words is written joined.
            this.paidPreparerName = Replace(" ", "", StripCharacters(".", FormatString(FormatString(Trim(this.paidPreparerName), XmlExecutor.StringFormat.ProperCase), XmlExecutor.StringFormat.AlphaNumeric)));
            this.paidPreparerState = FormatString(this.paidPreparerState, XmlExecutor.StringFormat.UpperCase);
            this.reportingAgentCompanyName = Replace(" ", "", FormatString(FormatString(Trim(this.reportingAgentCompanyName), XmlExecutor.StringFormat.ProperCase), XmlExecutor.StringFormat.AlphaNumeric));
            this.reportingAgentState = FormatString(this.reportingAgentState, XmlExecutor.StringFormat.UpperCase);
            // Builds the CCYYMMDD string used as FinalWagesPaidDt in the business-closed group.
            this.finalWagesPaidDatestring = FormatDate(this.finalWagesPaidDate, XmlExecutor.DateFormat.CCYYMMDD);
            // Dots, slashes, backslashes and commas are removed from the contact name written as
            // PersonNm.
            this.contactName = StripCharacters(".\\/,", this.contactName);

        }
        /////////////////// Formatting End ////////////////////
    }
}
