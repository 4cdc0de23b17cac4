/*
 * Fills a PDF form template with values from a dictionary of field names to strings, one
 * dictionary per company when the definition loops, and merges every filled copy into one PDF.
 * CreatePdf resets the shared state, creates a default mapping and then calls ProcessXml on the
 * definition. MapField, Map941 and ForEach941Company write into currentMapping and Mappings.
 * Map941 reads 941 values through the data-provider getters into a Form941CollectionTwenty20Q234
 * and copies the mapper's output. Because Mappings and currentMapping are only created in
 * CreatePdf, these methods depend on CreatePdf having started first.
 */
using FilePay.PDFMapping.Nine4x.FieldMapping;
using GSC.Messaging.Objects;
using GSC.Messaging.Objects.Nine4x;
using GSC.Messaging.Objects.Nine4x.Nine41;
using GSC.Messaging.Objects.Nine4x.Nine41.Twenty20;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using XmlExecutor;

namespace Syvetix.EFP
{
    public class PdfCreator : EFileCreator
    {
        /// <summary>
        /// Receipt is 0, so PDFType reads Receipt until something assigns it. CreatePdf then sets
        /// it to Transmittal.
        /// </summary>
        public enum PDFFileType
        {
            Receipt = 0,
            Transmittal
        }

        /// <summary>
        /// The pdf files produced by the definition file will be returned together as a collection of Dictionaries[string, string]
        /// </summary>
        private List<Dictionary<string, string>> Mappings { get; set; }

        /// <summary>
        /// Dictionary that MapField and Map941 write into. After CreatePdf or each
        /// ForEach941Company step, it is the last entry of Mappings.
        /// </summary>
        private Dictionary<string, string> currentMapping { get; set; }

        /// <summary>
        /// Filled template bytes, one per entry of Mappings and in the same order, merged at the
        /// end of CreatePdf.
        /// </summary>
        private List<byte[]> pdfList;
 
        /// <summary>
        /// Controls whether the form will be mapped using the new FieldMapping infrastructure.
        /// </summary>
        /// <returns>true if the form should be mapped with the new infrastructure</returns>
        [Jurisdiction("US")]
        [AtlasType("Withholding")]
        [ConditionalMethod("Check if PDF should be mapped using the new infrastructure")]
        public bool UseNew941Mapping()
        {
            // True only for reporting dates in quarters 2 to 4 of 2020.
            bool useNew941Mapping = false;
            var reportingDate = GetReportingDate();
            bool validYear = reportingDate.Year == 2020;
            // Maps month to quarter with integer division: month 3 gives 2/3+1 = 1, month 4 gives
            // 3/3+1 = 2, and month 12 gives 11/3+1 = 4.
            int startQuarter = (reportingDate.Month - 1) / 3 + 1;
            bool validQuarter = 2 <= startQuarter && startQuarter <= 4;
            if (validYear && validQuarter)
            {
                useNew941Mapping = true;
            }

            return useNew941Mapping; 
        }

        [Jurisdiction("US")]
        [AtlasType("Withholding")]
        [Method("Map 941 using code" )]
        public void Map941()
        {
            // Dictionary.Add throws ArgumentException if a key is already present in
            // currentMapping, for example from an earlier MapField call or a second Map941 call
            // for the same mapping.
            Form941Twenty20FieldMapper mapper = new Form941Twenty20FieldMapper(GetFormData());
            var fieldMapping = mapper.GetFieldMapping();
            foreach (var fieldAndValue in fieldMapping)
            {
                this.currentMapping.Add(fieldAndValue.Key, fieldAndValue.Value);
            }
        }

        private Form941CollectionTwenty20Q234 GetFormData()
        {
            // Gathers the four parts the mapper needs. DataScheduleB is null unless the filer is a
            // semiweekly depositor.
            Form941CollectionTwenty20Q234 group = new Form941CollectionTwenty20Q234();
            group.CompanyInfo = GetCompanyData();
            group.Data941 = Get941Data(); 
            group.Extra941Data = GetExtra941Data();
            group.DataScheduleB = GetScheduleBData();
            return group;
        }

        private Form94xEmployerInfo GetCompanyData()
        {
            // Concatenation treats a null GetString result as empty, so a missing cAddress2 still
            // leaves a trailing space after cAddress1.
            Form94xEmployerInfo result = new Form94xEmployerInfo()
            {
                Ein = GetString("EIN"),
                CompanyName = GetString("CompanyName"),
                TradeName = GetString("CompanyName2"),
                CompanyAddress = GetString("cAddress1") + " " + GetString("cAddress2"),
                CompanyCity = GetString("cCity"),
                CompanyState = GetString("cState"),
                CompanyZip = GetString("cZip"),
                CountryCode = GetString("CountryCode"),
                ForeignState = GetString("cForeignState"),
                ForeignPostal = GetString("cForeignPostal"),
                ThirdPartyDesigneeIndicator = GetBool("ThirdPartyDesigneeIndicator"),
                ThirdPartyDesigneeName = GetString("ThirdPartyDesigneeName"),
                ThirdPartyDesigneePhone = GetString("ThirdPartyDesigneePhone"),
                ThirdPartyDesigneePin = GetString("ThirdPartyDesigneePin"),
                ContactName = GetString("ContactName"),
                ContactTitle = GetString("ContactTitle"),
                ContactPhone = GetString("ContactPhone")
            };
            return result;
        }

        private Form941Info Get941Data()
        {
            // Quarter and year come from FormatDate strings, and Convert.ToInt32 throws
            // FormatException if they are not numeric. Data keys do not always match property
            // names: ResearchCredits reads "PayrollTaxCreditAmount" and SeasonalEmployerIndicator
            // reads "SeasonalIndicator".
            Form941Info result = new Form941Info()
            {
                FilingQuarter = Convert.ToInt32(this.FormatDate(this.GetReportingDate(), DateFormat.FormatQuarter)), 
                FilingYear = Convert.ToInt32(this.FormatDate(this.GetReportingDate(), DateFormat.FormatYear)), 
                Total941Employees = GetInt("Total941Employees"), 
                Total941Wages = GetDecimal("Total941Wages"),
                Total941IncomeTaxWithheld = GetDecimal("Total941IncomeTaxWithheld"),
                NotSubjectToIndicator = GetBool("NotSubjectToIndicator"), 
                TaxableSocialSecurityWages= GetDecimal("TaxableSocialSecurityWages"),
                TaxableSocialSecurityTips = GetDecimal("TaxableSocialSecurityTips"),
                TaxableMedicareWagesTips = GetDecimal("TaxableMedicareWagesTips"), 
                AdditionalTaxableMedicareWagesTips = GetDecimal("AdditionalTaxableMedicareWagesTips"), 
                TaxDueOnUnreportedTips = GetDecimal("TaxDueOnUnreportedTips"), 
                FractionOfCentsAdjustment = GetDecimal("FractionOfCentsAdjustment"), 
                SickPayAdjustment = GetDecimal("SickPayAdjustment"),
                OtherAdjustment = GetDecimal("OtherAdjustment"),
                ResearchCredits = GetDecimal("PayrollTaxCreditAmount"),
                Total941Deposits = GetDecimal("Total941Deposits"), 
                ApplyToNextIndicator = GetBool("ApplyToNextIndicator"), 
                RefundIndicator = GetBool("RefundIndicator"), 
                MinimusExceptionIndicator = GetBool("MinimusExceptionIndicator"), 
                MonthlyDepositorIndicator = GetBool("MonthlyDepositorIndicator"),
                SemiweeklyDepositorIndicator = GetBool("SemiweeklyDepositorIndicator"),
                FirstMonthLiability = GetDecimal("FirstMonthLiability"), 
                SecondMonthLiability = GetDecimal("SecondMonthLiability"), 
                ThirdMonthLiability = GetDecimal("ThirdMonthLiability"), 
                Final941ReturnIndicator = GetBool("Final941ReturnIndicator"), 
                FinalWagesPaidDate = GetDateTime("FinalWagesPaidDate"),
                SeasonalEmployerIndicator = GetBool("SeasonalIndicator")
            };
            return result;
        }


        private Form941InfoTwenty20Q234 GetExtra941Data()
        {
            Form941InfoTwenty20Q234 result = new Form941InfoTwenty20Q234() {
                QualifiedSickLeaveWages = GetDecimal("QualifiedSickLeaveWages"),
                QualifiedFamilyLeaveWages = GetDecimal("QualifiedFamilyLeaveWages"),
                NonrefundableSickAndFamilyLeaveCredit = GetDecimal("NonrefundableSickAndFamilyLeaveCredit"),
                NonrefundableEmployeeRetentionCredit = GetDecimal("NonrefundableEmployeeRetentionCredit"),
                DeferredEmployerShareSocialSecurityTax = GetDecimal("DeferredEmployerShareSocialSecurityTax"),
                RefundableSickAndFamilyLeaveCredit = GetDecimal("RefundableSickAndFamilyLeaveCredit"),
                RefundableEmployeeRetentionCredit = GetDecimal("RefundableEmployeeRetentionCredit"),
                Form7200TotalQuarterlyAdvancesReceived = GetDecimal("Form7200TotalQuarterlyAdvancesReceived"),
                QualifiedHealthPlanExpensesAndSickLeaveWages = GetDecimal("QualifiedHealthPlanExpensesAndSickLeaveWages"),
                QualifiedHealthPlanExpensesAndFamilyLeaveWages = GetDecimal("QualifiedHealthPlanExpensesAndFamilyLeaveWages"),
                QualifiedEmployeeRetentionCreditWages = GetDecimal("QualifiedEmployeeRetentionCreditWages"),
                QualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages = GetDecimal("QualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages"),
                Form5884CQuarterlyCredit = GetDecimal("Form5884CQuarterlyCredit"),
                QualifiedMarchEmployeeRetentionCreditWages = GetDecimal("QualifiedMarchEmployeeRetentionCreditWages"),
                QualifiedHealthPlanExpensesFromMarchEmployeeRetentionCreditWages = GetDecimal("QualifiedHealthPlanExpensesFromMarchEmployeeRetentionCreditWages"),
            };
            return result;
        }

        private Form941ScheduleBInfo GetScheduleBData()
        {
            // Stays null for non-semiweekly filers, and that null is passed to the mapper as is.
            Form941ScheduleBInfo scheduleB = null;
            // Utilize Schedule B liability data
            if (GetBool("SemiweeklyDepositorIndicator"))
            {
                scheduleB = new Form941ScheduleBInfo()
                {
                    Month1 = GetMonthlyLiabilities(1),
                    Month2 = GetMonthlyLiabilities(2),
                    Month3 = GetMonthlyLiabilities(3)
                };
            }

            return scheduleB;
        }

        private ScheduleBMonthlyAmounts GetMonthlyLiabilities(int month)
        {
            ScheduleBMonthlyAmounts result = new ScheduleBMonthlyAmounts();
            // Each item must hold LiabilityDate as a DateTime and LiabilityAmount as a decimal,
            // because the unboxing casts below throw InvalidCastException for any other type.
            foreach (Dictionary<string, object> item in this.ForEachMonthly941TaxLiability(month))
            {
                DateTime date = (DateTime)item["LiabilityDate"];
                decimal amount = (decimal)item["LiabilityAmount"];
                // Only the day of the month is used, not the month. A liability dated the 17th
                // sets Day17Amount.
                string pName = string.Format("Day{0}Amount", date.Day);
                // If two liabilities share a day, the later one overwrites the earlier.
                // GetProperty returns null for a name the class lacks, which would make SetValue
                // throw.
                typeof(ScheduleBMonthlyAmounts).GetProperty(pName).SetValue(result, amount);
            }
            return result;
        }

        /// <summary>
        /// Given the template field name and the value, stores the mapping relationship in the dictionary
        /// </summary>
        /// <param name="templateFieldName"></param>
        /// <param name="value"></param>
        [Method("Maps a PdfTemplate field to the value that should be inserted into it.")]
        public void MapField(string templateFieldName, object value)
        {
            // The indexer replaces an existing value, unlike the Add in Map941. The stored string
            // is whatever FormatTypedValue returns.
            currentMapping[templateFieldName] = FormatTypedValue(value);
        }

        /// <summary>
        /// Sets the kind of document that will be created:
        /// * Receipt (Customer Copy)
        /// * Transmittal (Backend Copy)
        /// 
        /// This is important so that we never include sensitive information in a customer-facing document
        /// </summary>
        /// <param name="pdfType"></param>
        [Method("Set the type of the PDF.  If the type is set to 'Receipt' then the client will have access to the file after it is built.  If it is set to 'Transmittal'  this file will be shown and used only by internal users.")]
        public void SetPDFType(PDFFileType pdfType)
        {
            // PDFType is set here and in CreatePdf but never read in this class.
            this.PDFType = pdfType;
        }


        /// <summary>
        /// Holds the document kind chosen by SetPDFType, and CreatePdf resets it on every call.
        /// </summary>
        public PDFFileType PDFType { get; set; }

        public override string CreatorType
        {
            get { return "PDF"; }
        }


        public override byte[] CreateEFile(byte[] spec, IDataProvider dataProvider, out byte[] friendlyFile, bool validateOnly = false)
        {
            // Always throws, because PDF output needs a template and goes through CreatePdf.
            throw new Exception("This method is not implemented, use CreatePDF instead.");
        }

        public byte[] CreatePdf(byte[] pdfCreatorXML, byte[] templatePdf, IDataProvider dataProvider)
        {
            // Reset on every call, so a type chosen before this call is lost. Only a SetPDFType
            // call made during processing of the definition takes effect.
            this.PDFType = PDFFileType.Transmittal; 

            this.dataProvider = dataProvider;

            //Create the mapping repository, and fill it with one default
            Mappings = new List<Dictionary<string, string>>();
            // The default mapping lets MapField and Map941 work when the definition never loops
            // over companies.
            currentMapping = new Dictionary<string, string>();
            Mappings.Add(currentMapping);

            pdfList = new List<byte[]>();
            FillMethodsDictionaries();
            ProcessXml(pdfCreatorXML);

            //Render each PDF
            foreach (Dictionary<string, string> map in Mappings)
            {
                // Each mapping produces a full, separate copy of the template.
                pdfList.Add(FillTemplate(templatePdf, map));
            }

            using (var msOutput = new MemoryStream())
            {
                bool firstRun = true;
                // Stays null when pdfList is empty, for example when ForEach941Company yields no
                // companies. In that case nothing is copied and an empty byte array is returned.
                PdfSmartCopy copy = null;

                PdfReader pdfOut = null;
                foreach (var newPDF in pdfList)
                {
                    pdfOut = new PdfReader(newPDF);
                    if (firstRun)
                    {
                        // The output document is opened using the first PDF's first page size with
                        // rotation. Later pages are imported through GetImportedPage.
                        var doc = new Document(pdfOut.GetPageSizeWithRotation(1));
                        copy = new PdfSmartCopy(doc, msOutput);

                        doc.Open();
                        firstRun = false;
                    }

                    var n = pdfOut.NumberOfPages;
                    for (var i = 1; i <= n; i++)
                    {
                        copy.AddPage(copy.GetImportedPage(pdfOut, i));
                    }

                    pdfOut.Close();
                    // Releases the copy's hold on this reader so the next company's PDF can be
                    // imported.
                    copy.FreeReader(pdfOut);
                }

                // Closing the copy finishes writing the merged document into msOutput, which must
                // happen before ToArray.
                copy?.Close();

                //return merged result
                return msOutput.ToArray();
            }
        }

        /// <summary>
        /// Because PdfCreator creates  multiple files, this method adds the kind of looping that's expected.
        /// </summary>
        /// <returns></returns>
        [LoopingMethod("Overrides base for multiple PDF file creation.", LoopingMethod.AvailableFieldType.Jurisdiction)]
        public override IEnumerable<Dictionary<string, object>> ForEach941Company()
        {
            // As an iterator, nothing below runs until the caller starts enumerating, so Clear
            // happens at the first MoveNext, not at the call.
            var baseResults = base.ForEach941Company();

            // Drops the default mapping made by CreatePdf, so values mapped into it before the
            // loop are not rendered.
            Mappings.Clear();

            foreach (var item in baseResults)
            {
                // Gives each company its own dictionary before the caller maps fields for it.
                // Three companies give three mappings and three copies of the template.
                currentMapping = new Dictionary<string, string>();
                Mappings.Add(currentMapping);
                yield return item;
            }
        }

        private byte[] FillTemplate(byte[] templatePDF, Dictionary<string, string> mapping,
             bool makeReadOnly = true)
        {
            try
            {
                using (var msOutput = new MemoryStream())
                {
                    var reader = new PdfReader(templatePDF);
                    var stamper = new PdfStamper(reader, msOutput);

                    // With flattening on, filled fields become static page content and can no
                    // longer be edited.
                    stamper.FormFlattening = makeReadOnly;

                    var fieldNames = GetFieldNames(stamper);

                    foreach (var fieldName in fieldNames)
                    {
                        // Removes index suffixes so definition keys need no brackets: "f1_1[0]"
                        // becomes "f1_1". SetField still receives the unstripped name.
                        var strippedName = Regex.Replace(fieldName, @"\[\d+\]", "");
                        if (mapping.ContainsKey(strippedName))
                        {
                            stamper.AcroFields.SetField(fieldName, mapping[strippedName]);
                        }
                    }

                    // The stamper must be closed before ToArray so the filled output is fully
                    // written to msOutput.
                    stamper.Close();
                    reader.Close();

                    return msOutput.ToArray();
                }
            }
            catch (Exception e)
            {
                // Rethrows the caught exception, so failures from PdfReader or PdfStamper reach
                // the caller of CreatePdf.
                throw e;
            }
        }


        /// <summary>
        /// Get a list of the fields contained within the template PDF (specified using the PdfStamper object)
        /// </summary>
        /// <param name="pageStamper">The PDF stamper object with the template loaded</param>
        /// <returns>A list of the fields contained within the template</returns>
        private List<string> GetFieldNames(PdfStamper pageStamper)
        {
            var fieldList = new List<string>();
            foreach (var de in pageStamper.AcroFields.Fields)
            {
                var fieldName = de.Key as string;
                // Keeps only the last dotted segment: "form1[0].Page1[0].f1_1[0]" gives "f1_1[0]",
                // and a name with no dot gives LastIndexOf -1, so the whole name is kept. Fields
                // on different pages with the same last segment receive the same mapped value.
                fieldList.Add(fieldName.Substring(fieldName.LastIndexOf('.') + 1));
            }
            return fieldList;
        }
    }
}
