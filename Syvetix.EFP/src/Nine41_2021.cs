/*
 * Builds an IRS Form 941 e-file return for one company as an ordered list of Nine41XmlNode
 * records, and collects validation errors along the way. The constructor runs every step in a
 * fixed order: it reads the raw values and computes the form's line amounts, counts the documents,
 * cleans and truncates text, emits the nodes, validates, and then totals. Node generation writes
 * Beginning, Standard, End and Raw entries into the inherited nodes list in the element order of
 * the return. Indicator flags and field values switch on the optional groups and documents, such
 * as Schedule B, Schedule R, the Final Payroll statement and the Form 8974 attachment. Validation
 * runs after generation because it reads state that generation fills in, namely the Schedule B
 * quarterly sum and the Schedule R object.
 */
using Syvetix.EFP.Nine41Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XmlExecutor;
using Nine41x2021 = Syvetix.EFP.EFileBuilders.Nine41.XSDObjects;
using Nine41Classes = Syvetix.EFP.Nine41Classes;
using ScheduleR = Syvetix.EFP.Nine41Classes.ScheduleR;

namespace Syvetix.EFP
{
    /// <summary>
    /// Form 941 builder that extends Nine41_Base, from which it inherits the data accessors, the
    /// nodes and Errors lists and the fields it fills. All the work happens in the constructor, so
    /// a constructed instance already holds its nodes, errors and totals.
    /// </summary>
    public class Nine41_2021 : Nine41_Base
    {
        /// <summary>
        /// Schedule R document assigned in AddScheduleRNodes from GetScheduleR. When it is null, no
        /// Schedule R node is written and ValidateScheduleR skips its cross-check.
        /// </summary>
        private Nine41x2021.IRS941ScheduleR scheduleR { get; set; }
        /// <summary>
        /// Setting this to true switches several steps to fixed test data: the BNC is taken from
        /// the last word of the company name, the document count becomes 4, a fixed
        /// PayrollTaxCreditAmt is written, Form 8974 documents are serialized from Get8974s instead
        /// of the PDF attachment, and binaryAttachmentCnt becomes 0.
        /// </summary>
        private bool scheduleRTesting = false; // local testing variable to be set if desired
        /// <summary>
        /// Currency format with two decimals under the current culture. Both sides of the Schedule
        /// R comparison use it, so values are compared as identically rounded text; 1234.5M and
        /// 1234.50M give the same string.
        /// </summary>
        const string moneyFormat = "C2";

        /// <summary>
        /// Pushes Company and then eParameters onto dataStack before any Get* call, so the lookups
        /// in SetValues run with both dictionaries in place. The steps that follow depend on their
        /// order. GetDocCount needs the indicators and the Form 8974 file name. FormatData must run
        /// before GenerateNodes, because nodes such as FinalWagesPaidDt read the strings it
        /// produces. ValidateData must follow GenerateNodes, because it checks quarterlySum and
        /// scheduleR, which only node generation sets.
        /// </summary>
        public Nine41_2021(Dictionary<string, object> Company, IDataProvider dataProvider, Dictionary<string, object> eParameters) : base(dataProvider)
        {
            this.dataStack.Push(Company);
            this.dataStack.Push(eParameters);
            SetValues();
            GetDocCount();
            FormatData();
            GenerateNodes();
            ValidateData();
            GetTotals();
            // eFPErrors and eFPTotals are assigned last, so they reflect everything added to
            // Errors during node generation and validation and whatever GetTotals produced.
            this.eFPErrors = this.Errors;
            this.eFPTotals = this.Totals;
        }

        /// <summary>
        /// Reads every input field and computes the line amounts. softwareId and returnVersion are
        /// fixed literals: GenerateNodes writes the first into the SoftwareId element and the
        /// second into the Return element's returnVersion attribute.
        /// </summary>
        private void SetValues()
        {
            SetIndicatorValues();
            SetExtraGroupValues();
            SetBasicCompanyValues();
            SetAddressValues();
            Set941LineValues();
            this.softwareId = "21992107";
            this.returnVersion = "2021v2.1";
        }

        /// <summary>
        /// Reads the filer identity fields. For BNC and EFIN, the ternary pattern turns a null or
        /// empty lookup into an empty string, so neither field is null when FormatData and the
        /// regex checks later use it.
        /// </summary>
        private void SetBasicCompanyValues()
        {
            this.ein = GetString("EIN");
            this.companyName = GetString("CompanyName");
            this.tradeName = GetString("CompanyName2");
            this.BNC = !string.IsNullOrEmpty(GetString("BusinessNameControlCode")) ? GetString("BusinessNameControlCode") : "";
            if (scheduleRTesting)
            {
                // Test-only BNC made of the first four characters of the last word of the name,
                // upper-cased; "Acme Widgets" gives "WIDG". If the last word is shorter than four
                // characters, Substring throws ArgumentOutOfRangeException.
                string[] name = this.companyName.Split(' ');
                this.BNC = name.Last().Substring(0, 4).ToUpper();
            }
            this.efin = !string.IsNullOrEmpty(GetString("EFIN")) ? GetString("EFIN") : "";
            // reportingDate sets QuarterEndingDt and is passed to the Schedule B liability lookups
            // for each month of the quarter.
            this.reportingDate = GetDateTime("ReportingDate");
            this.companyID = GetString("CompanyID");
        }

        /// <summary>
        /// Reads the optional header groups: third party designee, paid preparer, reporting agent,
        /// return signer and the final wages date. Every value is read whether or not its indicator
        /// is set; the indicators only decide later whether a group is written or validated.
        /// </summary>
        private void SetExtraGroupValues()
        {
            //(3rd Party Designee Grp)
            this.thirdPartyDesigneeName = GetString("ThirdPartyDesigneeName");
            this.thirdPartyDesigneePhone = GetString("ThirdPartyDesigneePhone");

            //(Paid Preparer Information Grp)
            this.paidPreparerName = GetString("PaidPreparerName");
            this.paidPreparerState = GetString("PaidPreparerState");
            this.contactName = GetString("ContactName");

            //(94X Reporting Agent Filer Grp)
            this.reportingAgentCompanyName = GetString("94xReportingAgentCompanyName");
            this.reportingAgentPin = !string.IsNullOrEmpty(GetString("94xReportingAgentPin")) ? GetString("94xReportingAgentPin") : "";
            this.reportingAgentState = GetString("94xReportingAgentState");
            this.finalWagesPaidDate = GetDateTime("FinalWagesPaidDate");


            // preparerEmailExists is assigned only when the EmailAddressTxt key exists; an absent
            // key leaves the field as it was.
            if (IfExists("EmailAddressTxt"))
            {
                this.preparerEmailExists = true;
            }

            // The file name is read only when its key exists. A non-blank value adds one to
            // docCount, sets binaryAttachmentCnt to 1, and causes both the PayrollTaxCreditAmt
            // node and the BinaryAttachment document to be written.
            if (IfExists("Form8974FileNameAndExt"))
            {
                this.form8974FileNameAndExt = GetString("Form8974FileNameAndExt");
            }

            //(3rd Party Designee Grp)
            this.thirdPartyDesigneePin = GetString("ThirdPartyDesigneePin");

            //(Paid Preparer Information Grp)
            this.PTIN = GetString("PaidPreparerPTIN");
            this.paidPreparerCity = GetString("PaidPreparerCity");
            this.paidPreparerPhone = GetString("PaidPreparerPhone");

            //(94X Reporting Agent Filer Grp)
            this.reportingAgentCity = GetString("94xReportingAgentCity");

            //(Return Signer Info)
            this.returnSignerName = !string.IsNullOrEmpty(GetString("ReturnSignerName")) ? GetString("ReturnSignerName") : "";
            // Each return signer field falls back to an empty string, like the signer name above
            // it. When a key is missing, ValidateReturnSignerInfo therefore sees an empty value
            // rather than null.
            this.returnSignerTitle = !string.IsNullOrEmpty(GetString("ReturnSignerTitle")) ? GetString("ReturnSignerTitle") : "";
            this.returnSignerPhone = !string.IsNullOrEmpty(GetString("ReturnSignerPhone")) ? GetString("ReturnSignerPhone") : "";
            this.returnSignerEmail = !string.IsNullOrEmpty(GetString("ReturnSignerEmail")) ? GetString("ReturnSignerEmail") : "";
            this.returnSignerSignature = !string.IsNullOrEmpty(GetString("ReturnSignerSignature")) ? GetString("ReturnSignerSignature") : "";
            this.returnSignerDate = !string.IsNullOrEmpty(GetString("ReturnSignerDate")) ? GetString("ReturnSignerDate") : "";


            //Paid Preparer Info
            this.paidPreparerEIN = GetString("PaidPreparerEIN");
            this.paidPreparerAddress = GetString("PaidPreparerAddress");
            this.paidPreparerZip = GetString("PaidPreparerZip");
            this.paidPreparerEmail = GetString("PaidPreparerEmail");

            //94xreportingagent
            this.reportingAgentEIN = !string.IsNullOrEmpty(GetString("94xReportingAgentEIN")) ? GetString("94xReportingAgentEIN") : "";
            // The reporting agent fields from here down use the same empty-string fallback.
            // ReportingAgent94XFilerNodes writes them unconditionally when the agent flag is set,
            // so a missing key becomes an empty element value.
            this.reportingAgentBNC = !string.IsNullOrEmpty(GetString("94xReportingAgentBusinessNameControlCode")) ? GetString("94xReportingAgentBusinessNameControlCode") : "";
            this.reportingAgentAddressLine1 = !string.IsNullOrEmpty(GetString("94xReportingAgentAddressLine1")) ? GetString("94xReportingAgentAddressLine1") : "";
            this.reportingAgentAddressLine2 = !string.IsNullOrEmpty(GetString("94xReportingAgentAddressLine2")) ? GetString("94xReportingAgentAddressLine2") : "";
            this.reportingAgentZip = !string.IsNullOrEmpty(GetString("94xReportingAgentZip")) ? GetString("94xReportingAgentZip") : "";
        }

        /// <summary>
        /// Reads the boolean flags that steer the rest of the build. The depositor flags choose
        /// Schedule B or the monthly group. Final941ReturnIndicator adds the closed-business group
        /// and the Final Payroll statement. The agent flag chooses between the reporting agent
        /// group and the return signer block.
        /// </summary>
        private void SetIndicatorValues()
        {
            //(941 Indicators)
            this.seasonalEmployerIndicator = GetBool("SeasonalEmployerIndicator");
            this.minimusExceptionIndicator = GetBool("MinimusExceptionIndicator");
            this.reportingAgentIndicator = GetBool("94xReportingAgentIndicator");
            this.paidPreparerSelfEmployedIndicator = GetBool("PaidPreparerSelfEmployedIndicator");
            this.paidPreparerIndicator = GetBool("PaidPreparerIndicator");
            this.thirdPartyDesigneeIndicator = GetBool("ThirdPartyDesigneeIndicator");
            this.applyToNextIndicator = GetBool("ApplyToNextIndicator");
            this.semiweeklyDepositorIndicator = GetBool("SemiweeklyDepositorIndicator");
            this.monthlyDepositorIndicator = GetBool("MonthlyDepositorIndicator");
            this.applyToNextIndicator = GetBool("ApplyToNextIndicator");
            this.final941ReturnIndicator = GetBool("Final941ReturnIndicator");
        }

        /// <summary>
        /// Reads the form's line inputs and derives the computed lines from them. Each column-2 tax
        /// is rounded to two places on its own before being added into line5e, so line5e is a sum
        /// of already rounded amounts.
        /// </summary>
        private void Set941LineValues()
        {
            this.line1 = GetInt("Total941Employees");
            this.line2 = GetDecimal("Total941Wages");
            this.line3 = GetDecimal("Total941IncomeTaxWithheld");
            this.line5aColumn1 = GetDecimal("TaxableSocialSecurityWages");
            // Social security tax at 12.4 percent of the column-1 wages; 10,000.00 gives 1,240.00.
            this.line5aColumn2 = Round(line5aColumn1 * 0.124M, 2);
            this.line5aiColumn1 = GetDecimal("QualifiedSickLeaveWages");
            // Qualified sick and family leave wages use 6.2 percent; 2,000.00 gives 124.00.
            this.line5aiColumn2 = Round(line5aiColumn1 * 0.062M, 2);
            this.line5aiiColumn1 = GetDecimal("QualifiedFamilyLeaveWages");
            this.line5aiiColumn2 = Round(line5aiiColumn1 * 0.062M, 2);
            this.line5bColumn1 = GetDecimal("TaxableSocialSecurityTips");
            this.line5bColumn2 = Round(line5bColumn1 * 0.124M, 2);
            this.line5cColumn1 = GetDecimal("TaxableMedicareWagesTips");
            // Medicare uses 2.9 percent and the additional Medicare line uses 0.9 percent;
            // 10,000.00 gives 290.00 and 90.00 respectively.
            this.line5cColumn2 = Round(line5cColumn1 * 0.029M, 2);
            this.line5dColumn1 = GetDecimal("AdditionalTaxableMedicareWagesTips");
            this.line5dColumn2 = Round(line5dColumn1 * 0.009M, 2);
            // Worked example with 10,000.00 of social security wages and 10,000.00 of Medicare
            // wages only: line5e is 1,240.00 + 290.00 = 1,530.00. With 1,000.00 withheld on line3
            // and no unreported tips, line6 is 2,530.00.
            this.line5e = line5aColumn2 + line5aiColumn2 + line5aiiColumn2 + line5bColumn2 + line5cColumn2 + line5dColumn2;
            this.line5f = GetDecimal("TaxDueOnUnreportedTips");
            this.line6 = line3 + line5e + line5f;
            this.line7 = GetDecimal("FractionOfCentsAdjustment");
            this.line8 = GetDecimal("SickPayAdjustment");
            this.line9 = GetDecimal("OtherAdjustment");
            // line10 adds the three adjustment inputs to line6. Nothing in this class restricts
            // their sign, so a negative adjustment lowers the total.
            this.line10 = line6 + line7 + line8 + line9;
            this.line11 = GetDecimal("PayrollTaxCreditAmount");
            this.line11b = GetDecimal("NonrefundableSickAndFamilyLeaveCredit");
            this.line11c = GetDecimal("NonrefundableEmployeeRetentionCredit");
            // line11d totals the three nonrefundable credits, and line12 is the tax left after
            // them. line12 decides the balance branch in BalanceNodes and feeds every depositor
            // check in ValidateLineInfo.
            this.line11d = line11 + line11b + line11c;
            this.line12 = line10 - line11d;
            //line 13
            this.line13 = GetDecimal("Total941Deposits");
            this.line13c = GetDecimal("RefundableSickAndFamilyLeaveCredit");
            this.line13d = GetDecimal("RefundableEmployeeRetentionCredit");
            // line13e adds deposits and the two refundable credits, and line13g subtracts the Form
            // 7200 advances. Deposits of 2,000.00, credits of 300.00 and 0 and advances of 100.00
            // give line13e 2,300.00 and line13g 2,200.00.
            this.line13e = line13 + line13c + line13d;
            this.line13f = GetDecimal("Form7200TotalQuarterlyAdvancesReceived");
            this.line13g = line13e - line13f;
            // line14 and line15 are negatives of each other, so whenever they are not zero one of
            // them is negative; BalanceNodes writes only the positive one. With line12 2,530.00
            // and line13g 2,200.00, line14 is 330.00 and line15 is -330.00.
            this.line14 = line12 - line13g;
            this.line15 = line13g - line12;
            //lines 19-24
            this.line19 = GetDecimal("QualifiedHealthPlanExpensesAndSickLeaveWages");
            this.line20 = GetDecimal("QualifiedHealthPlanExpensesAndFamilyLeaveWages");
            this.line21 = GetDecimal("QualifiedEmployeeRetentionCreditWages");
            this.line22 = GetDecimal("QualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages");
            this.line23 = GetDecimal("Form5884CQuarterlyCredit");
            //schedule b
            this.month1Liability = GetDecimal("FirstMonthLiability");
            this.month2Liability = GetDecimal("SecondMonthLiability");
            this.month3Liability = GetDecimal("ThirdMonthLiability");
            this.quarterLiability = this.month1Liability + this.month2Liability + this.month3Liability;
        }

        /// <summary>
        /// Reads the company address. isUSAddress is cleared, and the foreign state and postal code
        /// are read, only when a CountryCode key exists and SubString(0, 2, ...) of it differs from
        /// "US". Without the key, countryCode is not assigned here.
        /// </summary>
        private void SetAddressValues()
        {
            //(COMPANY ADDRESS) (CompanyAddress941)
            if (IfExists("CountryCode"))
            {
                this.countryCode = GetString("CountryCode");
                if (SubString(0, 2, GetString("CountryCode")) != "US")
                {
                    this.isUSAddress = false;
                    this.cForeignState = GetString("cForeignState");
                    this.cForeignPostal = GetString("cForeignPostal");
                }
            }
            // The street, city, state and ZIP fields are read for every address. GetAddressNodes
            // writes cAddress1 and cCity in both the US and the foreign branch.
            this.cAddress1 = GetString("cAddress1");
            this.cCity = GetString("cCity");
            this.cState = GetString("cState");
            this.cZip = GetString("cZip");
            this.cZipExtension = GetString("cZipExtension");
        }

        /// <summary>
        /// Computes docCount, which becomes the ReturnData documentCnt attribute. The three
        /// conditions mirror ScheduleBNodes, Form8974Nodes and FinalPayrollInfoNodes, so a change
        /// to one of those conditions needs the same change here. A semiweekly depositor filing a
        /// final return without a Form 8974 file gets 1 + 1 + 1 = 3.
        /// </summary>
        private void GetDocCount()
        {
            this.docCount = 1; // always will have the 941

            // Semi-Weekly Depositor adds the Schedule B count
            if (this.semiweeklyDepositorIndicator)
            {
                this.docCount++;
            }

            // Form 8974 is counted whenever a file name is present, as Form8974Nodes writes its
            // attachment whenever a file name is present.
            if (!string.IsNullOrWhiteSpace(form8974FileNameAndExt))
            {
                this.docCount++;
            }

            // Final 941 adds the Final Payroll Information Statement count
            if (this.final941ReturnIndicator)
            {
                this.docCount++;
            }

            // Test mode ignores the flags above and forces the count to 4.
            if (scheduleRTesting)
            {
                this.docCount = 4;
            }
        }

        /// <summary>
        /// Appends the whole return to the inherited nodes list in document order and returns that
        /// list. The list itself carries the nesting, so every Beginning node needs its matching
        /// End node in sequence. Each call adds to the existing list and to quarterlySum, so the
        /// constructor's single call is what yields one complete return.
        /// </summary>
        public List<Nine41XmlNode> GenerateNodes()
        {
            // Header Nodes
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Header, "?xml", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("Version", "1.0"), new Nine41XmlAttributes("Encoding", "UTF-8") }));

            // Opening Nodes
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "Return", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("xmlns:efile", "http://www.irs.gov/efile"), new Nine41XmlAttributes("xmlns:xsd", "http://www.w3.org/2001/XMLSchema"), new Nine41XmlAttributes("xmlns", "http://www.irs.gov/efile"), new Nine41XmlAttributes("returnVersion", this.returnVersion) }));
            // binaryAttachmentCnt is "1" only outside test mode with a non-blank Form 8974 file
            // name, which is the same condition under which Form8974Nodes writes its
            // BinaryAttachment.
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "ReturnHeader", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("binaryAttachmentCnt", !scheduleRTesting && !string.IsNullOrWhiteSpace(form8974FileNameAndExt) ? "1" : "0") }));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ReturnTypeCd", "941"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ReturnTs", Format(GetDateUTC(), "yyyy-MM-ddTHH:mm:ssZ")));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "SoftwareId", this.softwareId));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "MultSoftwarePackagesUsedInd", "0"));
            // QuarterEndingDt carries only the year and month of reportingDate, in yyyy-MM form.
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "QuarterEndingDt", Format(this.reportingDate, "yyyy-MM")));

            // Filer
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "Filer"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "EIN", this.ein));

            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "BusinessName"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "BusinessNameLine1Txt", this.companyName));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "BusinessName"));

            // TradeName is written only when a second company name was supplied; BusinessName is
            // always written.
            if (!string.IsNullOrEmpty(this.tradeName))
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "TradeName"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "BusinessNameLine1Txt", this.tradeName));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "TradeName"));
            }
            // FormatData has already stripped and upper-cased the BNC here, and
            // ValidateCompanyInfo checks it against a one-to-four character pattern.
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "BusinessNameControlTxt", this.BNC));


            //*Address*Address*Address
            GetAddressNodes();

            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "Filer"));

            // OriginatorGrp always declares a ReportingAgent originator, and the PIN group always
            // follows, regardless of reportingAgentIndicator. The PIN is an empty string when its
            // key was missing.
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "OriginatorGrp"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "EFIN", this.efin));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "OriginatorTypeCd", "ReportingAgent"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "OriginatorGrp"));

            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "ReportingAgentPINGrp"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "PIN", this.reportingAgentPin));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "RAPINEnteredByCd", "REPORTING AGENT"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "JuratDisclosureCd", "REPORTING AGENT PIN"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "ReportingAgentPINGrp"));
            // The three optional header groups are written in this order before ReturnHeader
            // closes. Each decides from its own indicator whether it writes anything.
            DiscussWithThirdPartyNodes();
            PaidPreparerInformationNodes();
            ReportingAgent94XFilerNodes();
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "ReturnHeader"));

            // documentCnt comes from GetDocCount, which must count exactly the documents that the
            // calls below write inside ReturnData.
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "ReturnData", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("documentCnt", docCount.ToString()) }));
            // A semiweekly depositor's IRS941 element also gets referenceDocumentId
            // "IRS941ScheduleB". That value matches the documentId that ScheduleBNodes gives the
            // Schedule B element under the same flag.
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "IRS941", !this.semiweeklyDepositorIndicator ? new List<Nine41XmlAttributes>()
            {
                new Nine41XmlAttributes("documentId", "IRS941"),
                new Nine41XmlAttributes("referenceDocumentName", "BinaryAttachment GeneralDependencySmall FinalPayrollInformationStatement TransferOfBusinessStatement IRS941ScheduleR IRS941ScheduleD IRS941ScheduleB"),
                new Nine41XmlAttributes("documentName", "IRS941")
            } : new List<Nine41XmlAttributes>()
            {
                new Nine41XmlAttributes("documentId", "IRS941"),
                new Nine41XmlAttributes("referenceDocumentId", "IRS941ScheduleB"),
                new Nine41XmlAttributes("referenceDocumentName", "BinaryAttachment GeneralDependencySmall FinalPayrollInformationStatement TransferOfBusinessStatement IRS941ScheduleR IRS941ScheduleD IRS941ScheduleB"),
                new Nine41XmlAttributes("documentName", "IRS941")
            }));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Integer, "EmployeeCnt", this.line1));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "WagesAmt", this.line2));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "FederalIncomeTaxWithheldAmt", this.line3));
            WageSubjToSSMedcrTaxNodes();
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalTaxBeforeAdjustmentAmt", this.line6));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "CurrentQtrFractionsCentsAmt", this.line7));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "CurrentQuarterSickPaymentAmt", this.line8));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "CurrQtrTipGrpTermLifeInsAdjAmt", this.line9));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalTaxAfterAdjustmentAmt", this.line10));

            // No PayrollTaxCreditAmt element is written unless a Form 8974 file name exists or
            // test mode is on. line11 still counts in line11d either way.
            PayrollTaxCreditNodes();

            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "NrfdblCrQlfySLFMLWagesAmt", this.line11b));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "NrfdblEmplRtntnCrCOVIDAmt", this.line11c));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalNonrefundableCreditsAmt", this.line11d));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalTaxAmt", this.line12));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalTaxDepositAmt", this.line13));
            SpecialCovidNodes();
            BalanceNodes();
            FrequencyDepositorNodes();
            BusinessClosedNodes();

            SeasonalEmployerNodes();
            SpecialCovidNodesPart2();

            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "IRS941"));

            // Documents that follow IRS941 inside ReturnData, each written only when its own
            // condition holds: Schedule B, Schedule R, the Final Payroll statement and the Form
            // 8974 attachment.
            ScheduleBNodes();

            // Besides writing the node, AddScheduleRNodes stores scheduleR, which
            // ValidateScheduleR reads during ValidateData. If the constructor called ValidateData
            // before this, the cross-check would be skipped.
            AddScheduleRNodes();

            FinalPayrollInfoNodes();
            Form8974Nodes();
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "ReturnData"));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "Return"));

            return nodes;
        }

        /// <summary>
        /// Form 8974 binary attachment nodes
        /// </summary>
        private void Form8974Nodes()
        {
            // Temporary, for testing without having to build lots of data
            if (scheduleRTesting)
            {
                // Test mode writes serialized IRS8974 documents from Get8974s and returns before
                // the PDF attachment branch.
                Add8974Nodes();

                return;
            }

            // The attachment's documentId, "PDF-8974-" followed by counterFor8974, is built
            // exactly as PayrollTaxCreditNodes builds the credit's referenceDocumentId. The two
            // stay linked only while both read the same counter value. AttachmentLocationTxt
            // carries the file name as it was supplied.
            if (!string.IsNullOrWhiteSpace(form8974FileNameAndExt))
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "BinaryAttachment", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("documentId", "PDF-8974-" + counterFor8974.ToString()) }));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "DocumentTypeCd", "PDF"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "Desc", "Form 8974"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "AttachmentLocationTxt", this.form8974FileNameAndExt));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "BinaryAttachment"));
            }
        }

        /// <summary>
        /// Final Payroll Info Nodes
        /// </summary>
        private void FinalPayrollInfoNodes()
        {
            // Written only for a final return. After the contact name it repeats the company
            // address through GetAddressNodes; ValidateLineInfo requires that contact name to be
            // non-empty under the same flag.
            if (this.final941ReturnIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "FinalPayrollInfoStatement", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("documentId", "FnlPyrllnfSttmnt"), new Nine41XmlAttributes("documentName", "FinalPayrollInformationStatement") }));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "PersonNm", this.contactName));
                GetAddressNodes();
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "FinalPayrollInfoStatement"));
            }
        }

        /// <summary>
        /// Generates Nodes for Schedule B tax deposits
        /// </summary>
        private void ScheduleBNodes()
        {
            // Schedule B is written only for semiweekly depositors, which matches both the extra
            // count in GetDocCount and the referenceDocumentId on IRS941.
            if (this.semiweeklyDepositorIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "IRS941ScheduleB", new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("documentId", "IRS941ScheduleB"), new Nine41XmlAttributes("documentName", "IRS941ScheduleB") }));
                TaxLiabilityQtrMonthlyNodes();
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "IRS941ScheduleB"));
            }
        }

        /// <summary>
        /// Generates nodes for Schedule R Xml
        /// </summary>
        private void AddScheduleRNodes()
        {
            // The result is kept in the field so that ValidateScheduleR can later compare its
            // totals with the 941 lines.
            scheduleR = GetScheduleR();

            if (scheduleR != null)
            {
                // The serialized Schedule R is embedded as a Raw node after TruncateFirstLine
                // removes its first line.
                var scheduleRNode = new Nine41XmlNode(Nine41Classes.NodeType.Raw)
                {
                    dataValue = TruncateFirstLine(scheduleR.Serialize())
                };
                nodes.Add(scheduleRNode);
            }
        }

        private void Add8974Nodes()
        {
            // Only the test path calls this. Each IRS8974 from Get8974s becomes its own Raw node
            // with its first line removed, and an empty sequence writes nothing. The sequence is
            // enumerated twice, once by Count and once by foreach.
            IEnumerable<Nine41x2021.IRS8974> form8974s = Get8974s();

            if (form8974s.Count() > 0)
            {
                foreach (var form in form8974s)
                {
                    var scheduleRNode = new Nine41XmlNode(Nine41Classes.NodeType.Raw)
                    {
                        dataValue = TruncateFirstLine(form.Serialize())
                    };
                    nodes.Add(scheduleRNode);
                }
            }
        }

        /// <summary>
        /// Builds the Schedule B body for months 1 to 3. A month appears only when
        /// TotalMonthlyTaxLiabilityInQuarter reports more than zero for it. Its detail lists each
        /// positive daily amount by day number, and its total adds every amount read, including
        /// zero and negative ones. A negative daily amount adds error 3002 instead of a node. For
        /// example, daily amounts of 100.00, 0.00 and -20.00 write one DailyTaxLiabilityDetail for
        /// 100.00, add one error, and give a TotalTaxLiabilityAmt of 80.00.
        /// </summary>
        private void TaxLiabilityQtrMonthlyNodes()
        {

            for (int month = 1; month < 4; month++)
            {
                if (TotalMonthlyTaxLiabilityInQuarter(month, "US", "Withholding", "", reportingDate) > 0M)
                {
                    decimal totalMonth = 0.0M;
                    nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "TaxLiabilityQtrMonthlyDetail"));
                    nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "MonthOfQuarterCd", month.ToString()));

                    foreach (var liability in ForEachMonthly941TaxLiability(month, this.reportingDate))
                    {
                        totalMonth += liability.GetDecimal("LiabilityAmount");

                        if (liability.GetDecimal("LiabilityAmount") > 0)
                        {
                            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "DailyTaxLiabilityDetail"));
                            var date = liability.GetDateTime("LiabilityDate");
                            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "DayNum", Format(date.Day, "d")));
                            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxLiabilityAmt", liability.GetDecimal("LiabilityAmount")));
                            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "DailyTaxLiabilityDetail"));
                        }
                        else if (liability.GetDecimal("LiabilityAmount") < 0)
                        {
                            var date = liability.GetDateTime("LiabilityDate");
                            this.Errors.Add(new EFPError($@"Tax Liability Amount for month {month} day {Format(date.Day, "d")} is negative this is not allowed.", EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, null, this.GetFriendlyCompanyName(), "Daily Liability Amount", null, 3002));
                        }
                    }

                    nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalTaxLiabilityAmt", totalMonth));
                    nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "TaxLiabilityQtrMonthlyDetail"));

                    // The month total replaces the input liability for that month. Months skipped
                    // by the positive-total check keep the value that Set941LineValues read.
                    switch (month)
                    {
                        case (1):
                            this.month1Liability = totalMonth;
                            break;
                        case (2):
                            this.month2Liability = totalMonth;
                            break;
                        case (3):
                            this.month3Liability = totalMonth;
                            break;
                    }

                    // quarterlySum grows by each written month's total, and the semiweekly check
                    // in ValidateLineInfo compares it with line12. Nothing here resets it, so
                    // repeated calls keep adding to it.
                    this.quarterlySum += totalMonth;
                }
            }
            // TotalQuarterTaxLiabilityAmt is written even when no month qualified, in which case
            // it carries quarterlySum's current value.
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalQuarterTaxLiabilityAmt", quarterlySum));
        }

        /// <summary>
        /// Removes everything before the first Environment.NewLine but keeps the newline itself, so
        /// "&lt;a/&gt;" + NewLine + "&lt;b/&gt;" becomes NewLine + "&lt;b/&gt;". If the text
        /// contains no Environment.NewLine, IndexOf returns -1 and StringBuilder.Remove throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string TruncateFirstLine(string xmlString)
        {
            var sb = new StringBuilder(xmlString);

            sb.Remove(0, xmlString.IndexOf(Environment.NewLine));

            return sb.ToString();
        }

        private void SpecialCovidNodesPart2()
        {
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "QHPExpnssSSQlfyPdSLWageAmt", this.line19));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "QHPExpnssSSQlfyPdFMLWageAmt", this.line20));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "QlfyWgsPdRtnEmplCOVIDAmt", this.line21));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "QHPExpnssWgsPdRtnEmplCOVIDAmt", this.line22));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "WorkOpportunityCreditAmt", this.line23));
        }

        private void SeasonalEmployerNodes()
        {
            // The seasonal flag is written only when set; no element marks the unset case.
            if (this.seasonalEmployerIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "SeasonalEmployerInd", "X"));
            }
        }

        /// <summary>
        /// For a final return, writes the closed-business group using finalWagesPaidDatestring.
        /// FormatData builds that string from finalWagesPaidDate, so GenerateNodes has to run after
        /// FormatData.
        /// </summary>
        private void BusinessClosedNodes()
        {
            if (this.final941ReturnIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "BusinessClosedGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "FutureFilingNotRequiredInd", "X"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.DateTime, "FinalWagesPaidDt", this.finalWagesPaidDatestring));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "BusinessClosedGrp"));
            }
        }

        /// <summary>
        /// Writes one depositor choice, and semiweekly takes precedence over monthly: with both
        /// flags set, only SemiweeklyScheduleDepositorInd appears. With neither flag set,
        /// TotalTaxLessThanLimitAmtInd is written whatever minimusExceptionIndicator holds; that
        /// flag is checked only in ValidateLineInfo.
        /// </summary>
        private void FrequencyDepositorNodes()
        {
            if (this.semiweeklyDepositorIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "SemiweeklyScheduleDepositorInd", "X"));
            }
            else if (this.monthlyDepositorIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "MonthlyScheduleDepositorGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "MonthlyScheduleDepositorInd", "X"));
                // The monthly group uses the input monthly liabilities and the quarterLiability
                // from Set941LineValues. TaxLiabilityQtrMonthlyNodes changes those months only for
                // semiweekly depositors, and that case takes the first branch and never reaches
                // this one.
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxLiabilityMonth1Amt", this.month1Liability));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxLiabilityMonth2Amt", this.month2Liability));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxLiabilityMonth3Amt", this.month3Liability));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalQuarterTaxLiabilityAmt", this.quarterLiability));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "MonthlyScheduleDepositorGrp"));
            }
            else
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "TotalTaxLessThanLimitAmtInd", "X"));
            }
        }

        /// <summary>
        /// Compares line12 with line13g. When tax exceeds payments, BalanceDueAmt is written with
        /// line14; when payments exceed tax, an overpayment group is written with line15; equal
        /// amounts write neither. For example, line12 of 1,000.00 and line13g of 1,200.00 give an
        /// OverpaidAmt of 200.00.
        /// </summary>
        private void BalanceNodes()
        {
            if (this.line12 > line13g)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "BalanceDueAmt", this.line14));
            }
            if (this.line12 < line13g)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "OverpaymentGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "OverpaidAmt", this.line15));

                // An overpayment is either applied to the next return or refunded; when
                // applyToNextIndicator is false, the refund flag is written.
                if (this.applyToNextIndicator)
                {
                    nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ApplyOverpaymentNextReturnInd", "X"));
                }
                else
                {
                    nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "RefundOverpaymentInd", "X"));
                }

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "OverpaymentGrp"));
            }

        }

        private void SpecialCovidNodes()
        {
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "RfdblCrQlfySLFMLWagesAmt", this.line13c));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "RfdblEmplRtntnCrCOVIDAmt", this.line13d));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalPaymentRefundableCrAmt", this.line13e));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotAdvncPymtEmplrCrReqQtrAmt", this.line13f));
            nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "NetTotalPaymentRefundableCrAmt", this.line13g));
        }

        /// <summary>
        /// Writes line11 only when a Form 8974 file name exists, with referenceDocumentId pointing
        /// at the BinaryAttachment documentId that Form8974Nodes builds the same way. Test mode
        /// writes a fixed amount that references fixed document ids instead.
        /// </summary>
        private void PayrollTaxCreditNodes()
        {
            // Temp just for testing XML structure without building all of the data
            if (scheduleRTesting)
            {
                var attributes = new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("referenceDocumentId", "IRS89740 IRS89741") };
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "PayrollTaxCreditAmt", 621.74M, attributes));
            } else if (!string.IsNullOrWhiteSpace(form8974FileNameAndExt))
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "PayrollTaxCreditAmt", this.line11, new List<Nine41XmlAttributes>() { new Nine41XmlAttributes("referenceDocumentId", "PDF-8974-" + counterFor8974.ToString()) }));
            }
            
        }

        private void WageSubjToSSMedcrTaxNodes()
        {
            if (AnyGreaterThan(0.00M, line5aColumn1, line5aiColumn1, line5aiiColumn1, line5bColumn1, line5cColumn1, line5dColumn1, 0, 0, 0))
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "SocialSecurityWageAndTaxGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "SocialSecurityTaxCashWagesAmt", this.line5aColumn1));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "SocialSecurityTaxAmt", this.line5aColumn2));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "SocialSecurityWageAndTaxGrp"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "SSWageTaxQlfySickLeaveGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "SocialSecurityQlfyPdSLWageAmt", this.line5aiColumn1));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "SocialSecurityQlfyPdSLTaxAmt", this.line5aiColumn2));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "SSWageTaxQlfySickLeaveGrp"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "SSWageTaxQlfyFamilyLeaveGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "SocialSecurityQlfyPdFMLWageAmt", this.line5aiiColumn1));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "SocialSecurityQlfyPdFMLTaxAmt", this.line5aiiColumn2));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "SSWageTaxQlfyFamilyLeaveGrp"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "SocialSecurityTipsAndTaxGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxableSocSecTipsAmt", this.line5bColumn1));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxOnSocialSecurityTipsAmt", this.line5bColumn2));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "SocialSecurityTipsAndTaxGrp"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "MedicareWageTipsAndTaxGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxableMedicareWagesTipsAmt", this.line5cColumn1));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxOnMedicareWagesTipsAmt", this.line5cColumn2));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "MedicareWageTipsAndTaxGrp"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "AddnlMedicareWageTipsAndTaxGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TxblWageTipsSubjAddnlMedcrAmt", this.line5dColumn1));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxOnWageTipsSubjAddnlMedcrAmt", this.line5dColumn2));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "AddnlMedicareWageTipsAndTaxGrp"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TotalSSMdcrTaxAmt", this.line5e));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.Decimal, "TaxOnUnreportedTips3121qAmt", this.line5f));
            }
            else
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "WagesNotSubjToSSMedcrTaxInd", "X"));
            }
        }

        /// <summary>
        /// 94X Reporting Agent Filer (Only Available If Reporting Agent is true)
        /// </summary>
        private void ReportingAgent94XFilerNodes()
        {
            // With the agent flag set, writes the agent's EIN, name, name control and US address.
            // Otherwise it writes a ReturnSigner block, and ValidateReturnSignerInfo checks the
            // signer fields under the same negated flag.
            if (this.reportingAgentIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "ReportingAgent94XFilerGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "EIN", this.reportingAgentEIN));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "BusinessName"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "BusinessNameLine1Txt", this.reportingAgentCompanyName));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "BusinessName"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "BusinessNameControlTxt", this.reportingAgentBNC));

                //* Address *
                //104.99
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "USAddress"));
                // The agent address is always written as a USAddress, and AddressLine2Txt is
                // present even when it is empty.
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "AddressLine1Txt", this.reportingAgentAddressLine1));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "AddressLine2Txt", this.reportingAgentAddressLine2));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "CityNm", this.reportingAgentCity));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "StateAbbreviationCd", this.reportingAgentState));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ZIPCd", this.reportingAgentZip));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "USAddress"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "ReportingAgent94XFilerGrp"));
            }
            else
            {
                // The signer's name, signature and date are the input strings as read; FormatData
                // does not alter them.
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "ReturnSigner"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "Name", this.returnSignerName));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.DateTime, "Signature", this.returnSignerSignature));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.DateTime, "DateSigned", this.returnSignerDate));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "ReturnSigner"));
            }
        }

        /// <summary>
        /// Written only when paidPreparerIndicator is set. SignatureDt is the build date from
        /// GetDate, not an input value. PreparerFirmName reuses paidPreparerName, from which
        /// FormatData removed every space.
        /// </summary>
        private void PaidPreparerInformationNodes()
        {
            if (paidPreparerIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "PaidPreparerInformationGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "PreparerPersonNm", this.paidPreparerName));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.DateTime, "SignatureDt", FormatDate(GetDate(), DateFormat.YMD_Hyphens)));
                // SelfEmployedInd appears only when set; no element marks the unset case.
                if (this.paidPreparerSelfEmployedIndicator)
                {
                    nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "SelfEmployedInd", "X"));
                }
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "PTIN", this.PTIN));

                //Required!
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "PreparerFirmEIN", this.paidPreparerEIN));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "PreparerFirmName"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "BusinessNameLine1Txt", this.paidPreparerName));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "PreparerFirmName"));

                //* Address *
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "PreparerUSAddress"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "AddressLine1Txt", this.paidPreparerAddress));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "CityNm", this.paidPreparerCity));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "StateAbbreviationCd", this.paidPreparerState));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ZIPCd", this.paidPreparerZip));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "PreparerUSAddress"));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "PhoneNum", this.paidPreparerPhone));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "EmailAddress", this.paidPreparerEmail));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "PaidPreparerInformationGrp"));
            }
        }

        /// <summary>
        /// Written only when a designee is flagged. The name, phone and PIN are the values as
        /// FormatData left them, and Validate3rdPartyInfo checks them under the same flag.
        /// </summary>
        private void DiscussWithThirdPartyNodes()
        {
            if (thirdPartyDesigneeIndicator)
            {
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "DiscussWithThirdPartyYesGrp"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "DiscussWithThirdPartyYesInd", "X"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ThirdPartyDesigneeNm", this.thirdPartyDesigneeName));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ThirdPartyDesigneePhoneNum", this.thirdPartyDesigneePhone));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ThirdPartyDesigneePIN", this.thirdPartyDesigneePin));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "DiscussWithThirdPartyYesGrp"));
            }
        }

        /// <summary>
        /// Used by both the Filer header and the Final Payroll statement. A country code of "US",
        /// "USA" or empty selects USAddress, whose ZIPCd is cZip followed directly by
        /// cZipExtension; "12345" and "6789" give "123456789". Any other value selects
        /// ForeignAddress, which uses the foreign state and postal code read in SetAddressValues.
        /// </summary>
        private void GetAddressNodes()
        {
            if (this.countryCode == "US" || this.countryCode == "" || this.countryCode == "USA")
            {
                //* Address *103
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "USAddress"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "AddressLine1Txt", this.cAddress1));

                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "CityNm", this.cCity));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "StateAbbreviationCd", this.cState));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ZIPCd", this.cZip + this.cZipExtension));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "USAddress"));
            }
            else
            {
                //* Address ** International*104
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Beginning, "ForeignAddress"));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "AddressLine1Txt", this.cAddress1));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "CityNm", this.cCity));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "ProvinceOrStateNm", this.cForeignState));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "CountryCd", this.countryCode));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.Standard, DataType.String, "PostalCode", this.cForeignPostal));
                nodes.Add(new Nine41XmlNode(Nine41Classes.NodeType.End, "ForeignAddress"));
            }
        }

        /// <summary>
        /// Runs each check group, and each one adds to Errors. ValidateScheduleRTotals is the
        /// exception: it throws rather than adding an error when the two total lists differ in
        /// length or a name is not found exactly once.
        /// </summary>
        public void ValidateData()
        {
            ValidateCompanyInfo();
            Validate3rdPartyInfo();
            ValidateReturnSignerInfo();
            ValidatePaidPreparerInfo();
            ValidateReportingAgentInfo();
            ValidateLineInfo();
            ValidateScheduleR();
        }

        private void ValidateLineInfo()
        {
            if (this.line5aiColumn1 < 0M)
            {
                this.Errors.Add(new EFPError(string.Format("Line 5ai can not be negative."), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "Line 5ai", null, 5019));
            }

            if (this.line5dColumn1 < 0M)
            {
                this.Errors.Add(new EFPError(string.Format("Line 5d column 1 can not be negative."), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "Line 5d column 1", null, 5019));
            }

            if (this.line5dColumn2 < 0M)
            {
                this.Errors.Add(new EFPError(string.Format("Line 5d column 2 can not be negative."), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "Line 5d column 2", null, 5019));
            }

            if (this.line5f < 0M)
            {
                this.Errors.Add(new EFPError(string.Format("Line 5f can not be negative."), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "Line 5f", null, 5019));
            }

            //Test if line 12 is less than $2500
            if (this.line12 < 2500)
            {
                if (this.semiweeklyDepositorIndicator)
                {
                    this.Errors.Add(new EFPError(string.Format("If line 12 is less than 2500, the minimus exception indicator must be checked (line 16, box 1) and the semi-weekly depositor Indicator cannot be checked"), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "SemiweeklyDepositorIndicator", null, 5019));
                }

                if (this.monthlyDepositorIndicator)
                {
                    this.Errors.Add(new EFPError(string.Format("If line 12 is less than 2500, the minimus exception indicator must be checked (line 16, box 1) and the monthly depositor Indicator cannot be checked"), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "MonthlyDepositorIndicator", null, 5019));
                }

                if (!this.minimusExceptionIndicator)
                {
                    this.Errors.Add(new EFPError(string.Format("If line 12 is less than 2500, the minimus exception indicator must be checked (line 16, box 1)"), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "MinimusExceptionIndicator", null, 5019));
                }
            }

            // A monthly depositor's three liabilities must add up exactly to line12; 1,000.00,
            // 1,000.00 and 530.00 match a line12 of 2,530.00.
            if (this.monthlyDepositorIndicator)
            {
                if (this.line12 != (this.month1Liability + this.month2Liability + this.month3Liability))
                {
                    this.Errors.Add(new EFPError(string.Format("As a Monthly Depositor, Line 12 must equal the sum of the three monthly liabilities."), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "", null, 3022));
                }
            }

            // At least one of the three Part 2 flags must be set. Setting more than one is
            // rejected here only through the line12 checks above.
            if (!(this.minimusExceptionIndicator || this.monthlyDepositorIndicator || this.semiweeklyDepositorIndicator))
            {
                this.Errors.Add(new EFPError(string.Format("You must select one of the three checkboxes from Part 2, box 16. (Monthly Depositor, Semi-Weekly Depositor or Minimus Exception Indicators)"), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "", null, 5019));
            }
            // quarterlySum is filled only by TaxLiabilityQtrMonthlyNodes during GenerateNodes, so
            // this check relies on node generation having run first.
            if (this.semiweeklyDepositorIndicator)
            {
                if (this.line12 != this.quarterlySum)
                {
                    this.Errors.Add(new EFPError(string.Format("As a Semi-Weekly Depositor, Line 12 ({0:c}) must equal the sum of the three monthly liabilities on Schedule B ({1:c}).", this.line12, this.quarterlySum), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "", null, 3024));
                }
            }


            // contactName is checked as FormatData left it.
            if (this.final941ReturnIndicator)
            {
                if (this.contactName == null || this.contactName.Length == 0)
                {
                    this.Errors.Add(new EFPError(string.Format("Contact Info cannot be empty if this is a Final 941 Return."), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "", null, 5019));
                }
            }
        }

        /// <summary>
        /// Validates Schedule R totals against the 941 totals
        /// </summary>
        private void ValidateScheduleR()
        {
            // Builds matching named totals from the 941 lines and from Schedule R's aggregate
            // group, and compares them pair by pair. The check is skipped when no Schedule R was
            // built.
            if (this.scheduleR != null)
            {
                IEnumerable<ScheduleR.ScheduleRValidationTotal> nine41Totals = GatherNine41TotalsForScheduleR();
                IEnumerable<ScheduleR.ScheduleRValidationTotal> scheduleRTotals = GatherScheduleRTotals();
                ValidateScheduleRTotals(nine41Totals, scheduleRTotals);
            }
        }

        private IEnumerable<ScheduleR.ScheduleRValidationTotal> GatherNine41TotalsForScheduleR()
        {
            Decimal item5e = this.line5aColumn2 + this.line5bColumn2;

            return new List<ScheduleR.ScheduleRValidationTotal>()
            {
                CreateValidationTotal(line1.ToString(), "Number of employees"),
                CreateValidationTotal(line2.ToString(moneyFormat), "Total 941 Wages"),
                CreateValidationTotal(line3.ToString(moneyFormat), "Total Income Tax Withheld"),
                CreateValidationTotal(line5aiColumn1.ToString(moneyFormat), "Qualified sick leave wages"),
                CreateValidationTotal(line5aiiColumn1.ToString(moneyFormat), "Qualified family leave wages"),
                CreateValidationTotal(line5e.ToString(moneyFormat), "Total social security and Medicare taxes"),
                CreateValidationTotal(line5f.ToString(moneyFormat), "Tax due on unreported tips"),
                CreateValidationTotal(line11.ToString(moneyFormat), "Research Credits"),
                CreateValidationTotal(line11b.ToString(moneyFormat), "Nonrefundable portion of credit for qualified sick and family leave wages"),
                CreateValidationTotal(line11c.ToString(moneyFormat), "Nonrefundable portion of employee retention credit"),
                CreateValidationTotal(line12.ToString(moneyFormat), "Total taxes after adjustments and nonrefundable credits"),
                CreateValidationTotal(line13.ToString(moneyFormat), "Total 941 Deposits"),
                CreateValidationTotal(line13c.ToString(moneyFormat), "Refundable portion of credit for qualified sick and family leave wages"),
                CreateValidationTotal(line13d.ToString(moneyFormat), "Refundable portion of employee retention credit"),
                CreateValidationTotal(line13f.ToString(moneyFormat), "Total advances received from filing Form(s) 7200"),
                CreateValidationTotal(line19.ToString(moneyFormat), "Qualified health plan expenses allocable to qualified sick leave wages"),
                CreateValidationTotal(line20.ToString(moneyFormat), "Qualified health plan expenses allocable to qualified family leave wages"),
                CreateValidationTotal(line21.ToString(moneyFormat), "Qualified wages for the employee retention credit"),
                CreateValidationTotal(line22.ToString(moneyFormat), "Qualified health plan expenses allocable to wages reported on line 21"),
                CreateValidationTotal(item5e.ToString(moneyFormat), "Total amounts of social security tax on wages and tips, Lines 5a and 5b, column 2"),
            };
        }

        /// <summary>
        /// Casts scheduleR to IRS941ScheduleRType, which throws InvalidCastException if the stored
        /// object is another type, and reads its TotalAggregateAndClientInfoGrp. EmployeeCnt is
        /// passed through unchanged, while each amount's Amount is formatted with moneyFormat so
        /// the strings line up with the 941 side. The 941 deposits total is paired with
        /// TotalPaymentCreditAmt.
        /// </summary>
        private IEnumerable<ScheduleR.ScheduleRValidationTotal> GatherScheduleRTotals()
        {
            Nine41x2021.ScheduleRAllocationType scheduleRTotal = ((Nine41x2021.IRS941ScheduleRType)scheduleR).TotalAggregateAndClientInfoGrp;

            return new List<ScheduleR.ScheduleRValidationTotal>()
            {
                CreateValidationTotal(scheduleRTotal.EmployeeCnt, "Number of employees"),
                CreateValidationTotal(scheduleRTotal.WagesAmt.Amount.ToString(moneyFormat), "Total 941 Wages"),
                CreateValidationTotal(scheduleRTotal.FederalIncomeTaxWithheldAmt.Amount.ToString(moneyFormat), "Total Income Tax Withheld"),
                CreateValidationTotal(scheduleRTotal.SocialSecurityQlfyPdSLWageAmt.Amount.ToString(moneyFormat), "Qualified sick leave wages"),
                CreateValidationTotal(scheduleRTotal.SocialSecurityQlfyPdFMLWageAmt.Amount.ToString(moneyFormat), "Qualified family leave wages"),
                CreateValidationTotal(scheduleRTotal.TotalSSMdcrTaxAmt.Amount.ToString(moneyFormat), "Total social security and Medicare taxes"),
                CreateValidationTotal(scheduleRTotal.TaxOnUnreportedTips3121qAmt.Amount.ToString(moneyFormat), "Tax due on unreported tips"),
                CreateValidationTotal(scheduleRTotal.PayrollTaxCreditAmt.Amount.ToString(moneyFormat), "Research Credits"),
                CreateValidationTotal(scheduleRTotal.NrfdblCrQlfySLFMLWagesAmt.Amount.ToString(moneyFormat), "Nonrefundable portion of credit for qualified sick and family leave wages"),
                CreateValidationTotal(scheduleRTotal.NrfdblEmplRtntnCrCOVIDAmt.Amount.ToString(moneyFormat), "Nonrefundable portion of employee retention credit"),
                CreateValidationTotal(scheduleRTotal.TotalTaxAmt.Amount.ToString(moneyFormat), "Total taxes after adjustments and nonrefundable credits"),
                CreateValidationTotal(scheduleRTotal.TotalPaymentCreditAmt.Amount.ToString(moneyFormat), "Total 941 Deposits"),
                CreateValidationTotal(scheduleRTotal.RfdblCrQlfySLFMLWagesAmt.Amount.ToString(moneyFormat), "Refundable portion of credit for qualified sick and family leave wages"),
                CreateValidationTotal(scheduleRTotal.RfdblEmplRtntnCrCOVIDAmt.Amount.ToString(moneyFormat), "Refundable portion of employee retention credit"),
                CreateValidationTotal(scheduleRTotal.TotAdvncPymtEmplrCrReqQtrAmt.Amount.ToString(moneyFormat), "Total advances received from filing Form(s) 7200"),
                CreateValidationTotal(scheduleRTotal.QHPExpnssSSQlfyPdSLWageAmt.Amount.ToString(moneyFormat), "Qualified health plan expenses allocable to qualified sick leave wages"),
                CreateValidationTotal(scheduleRTotal.QHPExpnssSSQlfyPdFMLWageAmt.Amount.ToString(moneyFormat), "Qualified health plan expenses allocable to qualified family leave wages"),
                CreateValidationTotal(scheduleRTotal.QlfyWgsPdRtnEmplCOVIDAmt.Amount.ToString(moneyFormat), "Qualified wages for the employee retention credit"),
                CreateValidationTotal(scheduleRTotal.QHPExpnssWgsPdRtnEmplCOVIDAmt.Amount.ToString(moneyFormat), "Qualified health plan expenses allocable to wages reported on line 21"),
                CreateValidationTotal(scheduleRTotal.TotalSocialSecurityTaxTipAmt.Amount.ToString(moneyFormat), "Total amounts of social security tax on wages and tips, Lines 5a and 5b, column 2")
            };
        }

        /// <summary>
        /// Pairs a display name with an already formatted value. ValidateScheduleRTotals matches
        /// the two lists on that name.
        /// </summary>
        private ScheduleR.ScheduleRValidationTotal CreateValidationTotal(string value, string totalName)
        {
            return new ScheduleR.ScheduleRValidationTotal()
            {
                TotalName = totalName,
                TotalValue = value
            };
        }

        /// <summary>
        /// Throws InvalidOperationException when the lists differ in length. For each 941 total,
        /// Single finds the Schedule R total with the same name and throws if there is none or more
        /// than one. A differing value adds an error of type Warning with MustFix severity that
        /// names both values; it does not stop the build.
        /// </summary>
        private void ValidateScheduleRTotals(IEnumerable<ScheduleR.ScheduleRValidationTotal> nine41Totals, IEnumerable<ScheduleR.ScheduleRValidationTotal> scheduleRTotals)
        {
            int nine41Count = nine41Totals.Count();
            int scheduleRCount = scheduleRTotals.Count();

            if (nine41Count != scheduleRCount)
            {
                throw new InvalidOperationException($"Number of 941 totals ({nine41Count}) does not match number of Schedule R totals ({scheduleRCount})");
            }

            foreach (ScheduleR.ScheduleRValidationTotal nine41Total in nine41Totals)
            {
                ScheduleR.ScheduleRValidationTotal scheduleRTotal = scheduleRTotals.Single(t => t.TotalName == nine41Total.TotalName);

                if (nine41Total.TotalValue != scheduleRTotal.TotalValue)
                {
                    string errMsg = $"{scheduleRTotal.TotalName} on Schedule R ({scheduleRTotal.TotalValue}) does not match 941 ({nine41Total.TotalValue})";

                    this.Errors.Add(new EFPError(errMsg, EFPErrorType.Warning, EFPErrorSeverity.MustFix, GetString("CompanyID"), null));
                }
            }
        }

        /// <summary>
        /// Checked only under the agent flag. The city pattern uses +, so an empty city fails; the
        /// company and preparer city patterns use * and accept an empty value.
        /// </summary>
        private void ValidateReportingAgentInfo()
        {
            if (this.reportingAgentIndicator)
            {
                ValidateStringHasValue(this.reportingAgentPin, "94xReportingAgentPin", 5019);
                ValidateStringHasValue(this.reportingAgentCompanyName, "94xReportingAgentCompanyName", 5019);
                ValidateRegEx(this.reportingAgentCity, "94xReportingAgentCity", @"^([A-Za-z\- ]+)$", "94xReportingAgentCity is invalid, it contains invalid characters", XmlExecutor.Severity.MustFix, 5015, false);
            }
        }

        private void ValidatePaidPreparerInfo()
        {
            if (this.paidPreparerIndicator)
            {
                // The PTIN must be "P" followed by eight digits, such as P12345678. The phone must
                // be exactly ten digits with no separators.
                ValidateRegEx(this.PTIN, "PaidPreparerPTIN", @"^P[0-9]{8}$", "PaidPreparerPTIN start with 'P' and be followed by 8 digits", XmlExecutor.Severity.MustFix, 5015, false);
                ValidateStringHasValue(this.paidPreparerName, "PaidPreparerName", 5019);
                ValidateRegEx(this.paidPreparerCity, "PaidPreparerCity", @"^([A-Za-z\- ]*)$", "PaidPreparerCity is not valid, it contains invalid characters", XmlExecutor.Severity.MustFix, 5015, false);
                ValidateRegEx(this.paidPreparerPhone, "PaidPreparerPhone", @"^[0-9]{10}$", "PaidPreparerPhone must be 10 digits", XmlExecutor.Severity.MustFix, 5015, false);
            }
        }

        /// <summary>
        /// Runs when there is no reporting agent, the same case in which
        /// ReportingAgent94XFilerNodes writes ReturnSigner. Each field fell back to an empty string
        /// in SetExtraGroupValues, so a missing key is reported here as an error.
        /// </summary>
        private void ValidateReturnSignerInfo()
        {
            if (!this.reportingAgentIndicator)
            {
                ValidateStringHasValue(this.returnSignerName, "ReturnSignerName", 5019);
                ValidateStringHasValue(this.returnSignerTitle, "ReturnSignerTitle", 5019);
                ValidateStringHasValue(this.returnSignerPhone, "ReturnSignerPhone", 5019);
                ValidateStringHasValue(this.returnSignerEmail, "ReturnSignerEmail", 5019);
                ValidateStringHasValue(this.returnSignerSignature, "ReturnSignerSignature", 5019);
                ValidateStringHasValue(this.returnSignerDate, "ReturnSignerDate", 5019);
            }
        }

        private void Validate3rdPartyInfo()
        {
            // The name allows letters, digits, apostrophes and hyphens separated by single spaces,
            // and it cannot end in a space. The phone must be ten digits, which FormatData
            // prepares through FormatPhone, and the PIN must be five digits.
            if (this.thirdPartyDesigneeIndicator)
            {
                ValidateRegEx(this.thirdPartyDesigneeName, "ThirdPartyDesigneeName", @"^([A-Za-z0-9'\-] ?)*[A-Za-z0-9'\-]$", "Third Party Designee Name is invalid or not provided.  Name must be provided if third party designee is checked.  Legal characters are A-Z, a-z, 0-9, hyphen and single spaces.", XmlExecutor.Severity.MustFix, 5015, false);
                ValidateRegEx(this.thirdPartyDesigneePhone, "ThirdPartyDesigneePhone", @"^[0-9]{10}$", "Third Party Designee Phone is invalid or not provided.  Phone Number must be provided if third party designee is checked.", XmlExecutor.Severity.MustFix, 5015, false);
                ValidateRegEx(this.thirdPartyDesigneePin, "ThirdPartyDesigneePIN", @"^[0-9]{5}$", "Third Party Designee PIN is invalid or not provided.  PIN must be provided if third party designee is checked.", XmlExecutor.Severity.MustFix, 5015, false);
            }
        }

        /// <summary>
        /// Every check here sees the values FormatData already produced, so stripping and the 50-
        /// and 25-character caps have been applied before any pattern runs.
        /// </summary>
        private void ValidateCompanyInfo()
        {
            ValidateStringHasValue(this.companyName, "Company Name", 5019);

            // Accented letters are detected by length: StripCharacters removes the listed letters,
            // so a change in length means at least one was present. "Café Co" has 7 characters and
            // 6 after stripping, which adds the error.
            if (this.companyName.Length != this.StripCharacters("áćéíńóśúýźÁĆÉÍŃÓŚÚÝŹäëïöüÿÄËÏÖÜŸőűŐŰàèìòùÀÈÌÒÙâêîôûÂÊÎÔÛãñõÃÑÕčďěǧňřšťžČĎĚǦŇŘŠŤŽđĐåůÅŮąęĄĘæÆøØçÇłŁßþżŻ", companyName).Length)
            {
                this.Errors.Add(new EFPError(string.Format("The required field '{0}' contains invalid characters.", companyName), EFPErrorType.Error, EFPErrorSeverity.MustFix, companyID, GetEmployeeOrVendorID(), this.GetFriendlyCompanyName(), "Company Name", null, 5019));
            }
            // BNC must be one to four characters of A–Z, 0–9, hyphen or ampersand; FormatData has
            // already upper-cased it.
            ValidateRegEx(this.BNC, "BNC", @"^([A-Z0-9\-]|&){1,4}$", "The business name control code is invalid", XmlExecutor.Severity.MustFix, 5015, false);
            ValidateRegEx(this.cAddress1, "cAddress1", @"^([A-Za-z0-9\-/] ?)*[A-Za-z0-9\-/]$", "Company address is invalid", XmlExecutor.Severity.MustFix, 5015, false);
            ValidateRegEx(this.cCity, "cCity", @"^([A-Za-z\- ]*)$", "Company City is invalid", XmlExecutor.Severity.MustFix, 5015, false);
            // ZIP and extension are checked as one string: five digits, optionally followed by
            // four or seven more. "12345" and "123456789" pass; "1234" and "123456" fail.
            ValidateRegEx(this.cZip + this.cZipExtension, "cZip", @"^[0-9]{5}(([0-9]{4})|([0-9]{7}))?$", "Zip code / extension is invalid", XmlExecutor.Severity.MustFix, 5015, false);
            ValidateStringHasValue(this.efin, "EFIN", 5019);
        }

        /// <summary>
        /// Cleans and truncates the text fields in place before node generation, applying the
        /// helpers in the nesting order shown. The company name, for example, is stripped of
        /// punctuation, capped at 50 by MaxLength, and then whitespace-normalized.
        /// </summary>
        public void FormatData()
        {
            // The designee phone goes through two steps: it is stripped here, and later
            // FormatPhone with NumbersOnly is applied. The ten-digit pattern in
            // Validate3rdPartyInfo sees the result of both.
            this.thirdPartyDesigneePhone = StripCharacters("--()", thirdPartyDesigneePhone);

            this.companyName = NormalizeWhiteSpace(MaxLength(50, StripCharacters(".,!\\/$#@!%^*'<>?’_", this.companyName)));
            this.companyID = StripCharacters("`~!@#$%^&*()_+-=[]\\;',./<>?:\"{ }|", this.companyID);
            this.BNC = FormatString(StripCharacters("!_", this.BNC), StringFormat.UpperCase);
            // The street address has its whitespace normalized and reserved characters removed, is
            // capped at 25 by MaxLength, and is then trimmed, so a space left at the cut point is
            // dropped.
            this.cAddress1 = Trim(MaxLength(25, FormatString(FormatString(this.cAddress1, StringFormat.NormalizeWhiteSpaces), StringFormat.RemoveReservedChars)));

            // City and foreign state are capped at 22. cCity is later checked for letters, hyphens
            // and spaces only.
            this.cCity = NormalizeWhiteSpace(MaxLength(22, FormatString(this.cCity, StringFormat.NormalizeWhiteSpaces)));
            this.cForeignState = NormalizeWhiteSpace(MaxLength(22, FormatString(this.cForeignState, StringFormat.NormalizeWhiteSpaces)));

            this.cState = FormatString(cState, StringFormat.UpperCase);
            this.cZip = StripCharacters("-ext()/\\", cZip);
            this.cZipExtension = StripCharacters("-ext()/\\", cZipExtension);
            // The country code has hyphens and spaces stripped and is cut by Left to 2 characters
            // before GetAddressNodes compares it with "US", "USA" and empty.
            this.countryCode = Left(2, StripCharacters("- -", this.countryCode));
            // The designee name loses its periods, is cut by Left to 35 and is trimmed, ahead of
            // the name pattern in Validate3rdPartyInfo.
            this.thirdPartyDesigneeName = Trim(Left(35, StripCharacters(".", this.thirdPartyDesigneeName)));
            this.thirdPartyDesigneePhone = FormatPhone(this.thirdPartyDesigneePhone, PhoneFormat.NumbersOnly);
            // Preparer and agent names have every space removed by Replace after normalizing, so a
            // two-word name is written as one word.
            this.paidPreparerName = Replace(" ", "", StripCharacters(".", FormatString(FormatString(Trim(this.paidPreparerName), StringFormat.NormalizeWhiteSpaces), StringFormat.RemoveReservedChars)));
            this.paidPreparerState = FormatString(this.paidPreparerState, StringFormat.UpperCase);
            this.reportingAgentCompanyName = Replace(" ", "", FormatString(FormatString(Trim(this.reportingAgentCompanyName), StringFormat.NormalizeWhiteSpaces), StringFormat.RemoveReservedChars));
            this.reportingAgentState = FormatString(this.reportingAgentState, StringFormat.UpperCase);
            // Produces the date text that BusinessClosedNodes writes as FinalWagesPaidDt.
            this.finalWagesPaidDatestring = FormatDate(this.finalWagesPaidDate, DateFormat.YMD_Hyphens);
            this.contactName = StripCharacters(".\\/,", this.contactName);
        }
    }
}
