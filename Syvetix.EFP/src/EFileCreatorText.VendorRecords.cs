/*
 * Builds the fixed-width vendor records for two IRS information-return text files: the 'Q' record
 * of a 1042-S and the 'B' record of a 1099-MISC, plus two setters for XML indentation. Each record
 * method reads the current vendor's values through GetString, GetDecimal, GetBool and related
 * getters, cleans the text fields, and reports problems into Errors. It then adds amounts into
 * running validation totals and writes each field at a fixed start position and width, ending the
 * record with WriteLine. The "RecordSequence" variable is shared by both record writers: each
 * written record takes the next number and stores it back. The 1099 writer also keeps
 * "previousVendorID" between calls to count vendor changes.
 */
#region Namespaces

using Syvetix.EFP;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using XmlExecutor;

#endregion

namespace Syvetix.EFP
{
    /// <summary>The class that handles all things Xml for the EFTText framework</summary>
    public partial class EFileCreatorText : EFileCreator
    {
        /**
             * This method writes the 'Q' record on 1042-S
             */

        #region Write1042SVendorRecord

        /// <summary>This method writes the 'Q' record on 1042-S</summary>
        [Jurisdiction("US")]
        [Method("Write the Q Record for the 1042-S (this is used for better validation).")]
        public void Write1042SVendorRecord()
        {
            // The shared counter is advanced and saved before any check. A call that later
            // returns because gross income is zero or negative saves the previous value again.
            int RecordSequence = GetInt("RecordSequence");
            RecordSequence++;
            SetVariable("RecordSequence", VariableType.Number, RecordSequence.ToString());

            string RecordType = "Q";
            string ReturnType = "0";        // other than amended return
            // The pro rata flag becomes "1" when set and "0" otherwise, matching the "0" default
            // given when the field is written at position 3.
            string ProRataReportingIndicator = GetBool("ProRataIndicator") ? "1" : "0";
            string IncomeCode = GetString("IncomeCode") ?? "";
            decimal GrossIncome = GetDecimal("GrossIncome");
            decimal WithholdingAllowance = GetDecimal("WithholdingAllowances");
            decimal NetIncome = GetDecimal("NetIncome");
            // A missing rate falls back to "0.0" and is later written as "0000"; a stored string
            // that is not a number makes double.Parse throw before any field of this record is
            // written.
            double Chapter3TaxRate = double.Parse(GetString("Chapter3TaxRate") ?? "0.0");
            string Chapter3ExemptionCode = GetString("Chapter3ExemptionCode") ?? "";
            // "-1" means no Chapter 3 exemption code, so the field at position 46 is written blank
            // instead of with the literal "-1".
            if (Chapter3ExemptionCode == "-1")
            {
                Chapter3ExemptionCode = "";
            }
            double Chapter4TaxRate = double.Parse(GetString("Chapter4TaxRate") ?? "0.0");
            // Both a null value and "-1" end up as "15", which is also the default passed when
            // this field is written at position 54.
            string Chapter4ExemptionCode = GetString("Chapter4ExemptionCode") ?? "-1";
            if (Chapter4ExemptionCode == "-1")
            {
                Chapter4ExemptionCode = "15";
            }
            string RecipientLOBCode = GetString("RecipientLOBCode") ?? "";
            decimal AmountRequired = GetDecimal("AmountRepaid");
            string RecipientAccountNumber = GetString("VendorID");
            // Non-ASCII characters are removed first and each listed punctuation character is then
            // stripped. For the two name fields, a null result from RemoveNonASCII is replaced by
            // an empty string before stripping.
            string ReceipientName = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("VendorName")) ?? "");
            string ReceipientName2 = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("VendorName2")) ?? "");
            string ReceipientAddress1 = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("vAddress1")));
            string ReceipientAddress2 = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("vAddress2")));
            string ReceipientCity = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("vCity")));
            // The state value is only stripped of punctuation, without the RemoveNonASCII pass the
            // other address parts get.
            string ReceipientState = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", GetString("vState") ?? "");
            string ReceipientZip = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("vZip")));
            // Upper-casing lets the later comparisons against "US", "USA" and "CA" match whatever
            // case was stored; a null country becomes an empty string and takes the domestic
            // layout below.
            string ReceipientCountryCode = (GetString("vCountryCode") ?? "").ToUpper();
            // Hyphens and spaces are removed so a value such as "123-45-6789" becomes "123456789"
            // and fills the 9-position TIN field at 349 exactly.
            string ReceipientTIN = StripCharacters("- ", GetString("TIN"));
            string ReceipientTINType = GetString("TINType");
            decimal FederalTaxWitheld = GetDecimal("FederalTaxWithheld");
            decimal WithholdingByOtherAgents = GetDecimal("WithholdingByOtherAgents");
            decimal TotalWithholdingCredit = GetDecimal("TotalWithholdingCredit");
            string EntityName = StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("NQIEntityName")) ?? "");
            string EntityAddress1 = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(base.GetString("NQIEntityAddress1")));
            string EntityCity = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(base.GetString("NQIEntityCity")));
            string EntityState = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("NQIEntityState") ?? ""));
            string EntityZip = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("NQIEntityZip")));
            string EntityCountry = base.StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("NQIEntityCountryCode") ?? ""));
            string EntityTIN = StripCharacters("- ", GetString("NQIEntityTIN"));
            string PayerName = GetString("PayerName");
            string PayerTIN = GetString("PayerTIN");
            decimal StateTaxWithheld = GetDecimal("StateTaxWithheld");
            string PayerStateTaxNumber = GetString("PayerStateTaxNumber");
            string State1042 = GetString("State1042");
            string USFedTaxWithheld = "0";      // Is always zero. Will be set by the IRS.
            string ForeignTIN = StripCharacters("`!@$%^&*()_+~{}[]=|\\?><;:\"", base.RemoveNonASCII(GetString("ForeignTIN")));

            bool Chapter3Indicator = this.GetBool("Chapter3Indicator");
            bool Chapter4Indicator = this.GetBool("Chapter4Indicator");

            // Codes are left-padded to two digits, so "5" becomes "05" and "0" becomes "00", which
            // is then cleared; a null code stays null. The "1" copy keeps the padded value so the
            // error message shows what was actually stored.
            string Chapter3StatusCode = this.GetString("RecipientChapter3Code")?.PadLeft(2, '0');
            string Chapter3StatusCode1 = Chapter3StatusCode;
            if (Chapter3StatusCode == "00")
            {
                Chapter3StatusCode = "";
            }

            string Chapter4StatusCode = this.GetString("RecipientChapter4Code")?.PadLeft(2, '0');
            string Chapter4StatusCode1 = Chapter4StatusCode;
            if (Chapter4StatusCode == "00")
            {
                Chapter4StatusCode = "";
            }

            // This error is recorded but does not stop the method; if gross income is positive,
            // the record is still written with both status fields blank.
            if (string.IsNullOrWhiteSpace(Chapter3StatusCode) && string.IsNullOrWhiteSpace(Chapter4StatusCode))
            {
                Errors.Add(new EFPError("Chapter 3 and Chapter 4 status codes can not both be blank or 00. ",
                        EFPErrorType.Business,
                        EFPErrorSeverity.Error,
                        GetString("CompanyID"),
                        GetString("VendorID"),
                        GetFriendlyEmployeeOrCompany(),
                        $"Chapter 3: \"{Chapter3StatusCode1}\", Chapter 4: \"{Chapter4StatusCode1}\""));
            }

            bool NoEscrowIndicator = GetBool("NoEscrowIndicator");
            string RecipientGIIN = GetString("RecipientGIIN");
            // The amended flag is always false here, so position 810 is written blank, just as the
            // amendment number at 998 is.
            bool AmendedReturnIndicator = false;

            DateTime RecipientDOB = GetDateTime("RecipientDOB");
            // The date is written day first, so 5 March 1980 becomes "05031980" in the 8-position
            // field at 811.
            string DteOfBirth = RecipientDOB.ToString("ddMMyyyy");
            // Three values count as no date of birth: DateTime.MinValue, SqlDateTime.MinValue (1
            // January 1753) and 1 January 1900. Each of them leaves the field blank instead of
            // writing a placeholder date.
            if (RecipientDOB == DateTime.MinValue || RecipientDOB == SqlDateTime.MinValue || RecipientDOB == new DateTime(1900, 1, 1))
            {
                DteOfBirth = "";
            }

            decimal TaxAssumedByWithholdingAgent = GetDecimal("TaxAssumedByWithholdingAgent");
            string NQIEntityGIIN = GetString("NQIEntityGIIN");
            string EntityChapter3StatusCode = GetString("NQIEntityChapter3StatusCode");
            string EntityChapter4StatusCode = GetString("NQIEntityChapter4StatusCode");
            string EntityForeignTIN = GetString("NQIEntityForeignTIN");
            string PayerGIIN = this.GetString("PayerGIIN");
            string PrimaryWithholdingAgentName = GetString("PrimaryWithholdingAgentName");
            // Commas, spaces, hyphens and parentheses are removed, so "(12-3456789)" becomes
            // "123456789" for the 9-position EIN field at 975.
            string PrimaryWithholdingAgentEIN = base.StripCharacters(", -)(", GetString("PrimaryWithholdingAgentEIN"));
            string UniqueFormIdentifier = GetString("UniqueFormIdentifier");
            string AmendedNumber = "";

            // Don't send a 0 record
            if (GrossIncome <= 0.0M)
            {
                // Nothing is written and no totals are added for this vendor. The sequence number
                // taken above is given back.
                SetVariable("RecordSequence", VariableType.Number, (RecordSequence - 1).ToString());
                // Because this return comes before the validations below, a zero or negative gross
                // income raises none of their errors for this vendor.
                return;
            }

            // Validate income code
            this.Ten42ValidateIncomeCode(IncomeCode);

            // Validate gross income > zero
            Ten42ValidateGrossIncomeGreaterThanZero(GrossIncome);

            // Validate gross income - allowance - net income were making the file creation process failed so Validating only net income - allowance
            this.Ten42ValidateWithholdingAllowanceAndNetIncome(WithholdingAllowance, NetIncome, IncomeCode);

            // Validate tax rate and exemption code
            this.Ten42ValidateChapter3TaxRateAndExemptionCode(Chapter3ExemptionCode, Chapter3TaxRate, Chapter3Indicator, this.GetReportingDate().Year);
            this.Ten42ValidateChapter4TaxRateAndExemptionCode(Chapter4ExemptionCode, Chapter4TaxRate, Chapter4Indicator);

            // The null-conditional Trim treats a null city the same as an empty or whitespace-only
            // one, so each of them is reported.
            if (string.IsNullOrEmpty(ReceipientCity?.Trim()))
            {
                Errors.Add(new EFPError("The vendor's city cannot be blank",
                       EFPErrorType.Business,
                       EFPErrorSeverity.Error,
                       GetString("CompanyID"),
                       GetString("VendorID"),
                       GetFriendlyEmployeeOrCompany(),
                       "vCity"));
            }

            // Based on provided country validate state
            Ten42ValidateCountryAndState(ref ReceipientCountryCode, ReceipientZip, ReceipientState, Chapter3StatusCode, Chapter4StatusCode, IncomeCode);

            // Based on TIN validate TIN type
            this.Ten42ValidateTinAndTinType(ref ReceipientTIN, ref ReceipientTINType);

            // Split entityName across 3 lines if required
            string EntityName1 = "";
            // EntityName3 is declared but left empty; the Entity Name fields below use EntityName,
            // EntityName1 and EntityName2.
            string EntityName2 = "";
            string EntityName3 = "";
            // Each step keeps the text after the first 40 characters. For a 95-character name,
            // EntityName1 holds characters 40 to 94 (55 characters) and EntityName2 holds
            // characters 80 to 94 (15 characters).
            if (EntityName.Length > 40)
            {
                EntityName1 = EntityName.Substring(40, EntityName.Length - 40);
            }
            if (EntityName1.Length > 40)
            {
                EntityName2 = EntityName1.Substring(40, EntityName1.Length - 40);
            }

            // The check is exact decimal equality. For example, 100 withheld plus 20 by other
            // agents minus 5 repaid gives 115; a total withholding credit of 110 makes the flag
            // true, and the message shows both values.
            bool totalWithHoldingCreditMisMatch = FederalTaxWitheld + WithholdingByOtherAgents - AmountRequired != TotalWithholdingCredit;
            ValidateBool(
                totalWithHoldingCreditMisMatch,
                $"Federal tax withheld ({FederalTaxWitheld}) + withholding by other agents ({WithholdingByOtherAgents}) - amount repaid ({AmountRequired}) must match total withholding credit ({TotalWithholdingCredit}). Current value: {FederalTaxWitheld + WithholdingByOtherAgents - AmountRequired}",
                Severity.Error,
                5012);

            // Save Type, Totals
            TotalForValidation(TotalType.QRecords, 1);
            // Totals are added only for records that got past the gross-income check, and before
            // any field is written. Each record adds 1 to the Q count, and TC receives the federal
            // tax withheld.
            TotalForValidation(TotalType.GrossIncome, GrossIncome);
            TotalForValidation(TotalType.NetIncome, NetIncome);
            TotalForValidation(TotalType.TC, FederalTaxWitheld);
            TotalForValidation(TotalType.StateTaxWithheld, StateTaxWithheld);
            TotalForValidation(TotalType.TotalWithholdingCredit, TotalWithholdingCredit);
            TotalForValidation(TotalType.WithholdingByOtherAgents, WithholdingByOtherAgents);
            
            // Write the file
            this.Write("Record Type", 1, 1, RecordType, Justification.Left, "Q", ' ', true);
            this.Write("Return Type", 2, 1, ReturnType, Justification.Left, "0", ' ', true);   // other than amended return
            this.Write("Pro Rata Reporting", 3, 1, ProRataReportingIndicator, Justification.Left, "0", ' ', true);
            this.Write("Income Code", 4, 2, IncomeCode, Justification.Left, "", ' ', true);
            this.WriteMoney("Gross Income", 6, 12, GrossIncome, true);
            this.WriteMoney("Withholding Allowance", 18, 12, WithholdingAllowance);
            this.WriteMoney("Net Income", 30, 12, NetIncome);
            // The rate is formatted with four decimals and the point removed, so 0.15 becomes
            // ".1500" and then "1500"; 0.0 gives "0000".
            this.Write("Chapter 3 Tax Rate", 42, 4, Chapter3TaxRate.ToString(".0000").Replace(".", ""), Justification.Right, "0000");
            this.Write("Chapter 3 Exemption Code", 46, 2, Chapter3ExemptionCode, Justification.Right);
            // Set country code for tax purposes unless the country code is US or USA
            this.Write("Country Code for Tax Purposes", 48, 2, (ReceipientCountryCode.ToUpper() == "US" || ReceipientCountryCode.ToUpper() == "USA") ? "" : ReceipientCountryCode, Justification.Right);
            this.Write("Chapter 4 Tax Rate", 50, 4, Chapter4TaxRate.ToString(".0000").Replace(".", ""), Justification.Right, "0000");
            // The exemption code is right-justified and padded with '0', with "15" as the default.
            this.Write("Chapter 4 Exemption Code", 54, 2, Chapter4ExemptionCode, Justification.Right, "15", '0', true);
            this.Write("Limitation on Benefits Code", 56, 2, RecipientLOBCode, Justification.Right);
            // Blank filler fields keep the following fields at their fixed offsets.
            this.Write("Blanks", 58, 2, null, Justification.Right);
            this.WriteMoney("Amount Repaid", 60, 12, AmountRequired);
            this.Write("Recipient Account Number", 72, 20, RecipientAccountNumber);
            this.Write("Blanks", 92, 2, null, Justification.Right);
            // Name lines are 40 positions each from 94 to 213; the third name line is always
            // blank.
            this.Write("Recipient Name", 94, 40, ReceipientName, Justification.Left, "", ' ', true);
            this.Write("Recipient Name2", 134, 40, ReceipientName2);
            this.Write("Recipient Name3", 174, 40, null);
            this.Write("Recipient Address1", 214, 40, ReceipientAddress1, Justification.Left, "", ' ', true);
            this.Write("Recipient Address2", 254, 40, ReceipientAddress2);
            this.Write("Recipient City", 294, 40, ReceipientCity, Justification.Left, "", ' ', true);
            // The country decides which of the state, province, country and zip slots (334 to 348)
            // are filled. US, USA or empty uses state and zip; CA uses province, country and zip;
            // any other country writes only the country code.
            if (ReceipientCountryCode == "US" || ReceipientCountryCode == "USA" || ReceipientCountryCode == "")
            {
                this.Write("Recipient State", 334, 2, ReceipientState, Justification.Left, "", ' ', true);
                this.Write("Recipient Province", 336, 2, null);
                this.Write("Recipient Country Code", 338, 2, null);
                this.Write("Recipient Zip", 340, 9, ReceipientZip);
            }
            else if (ReceipientCountryCode == "CA")
            {
                this.Write("Recipient State", 334, 2, null);
                this.Write("Recipient Province", 336, 2, ReceipientState, Justification.Left, "", ' ', true);
                this.Write("Recipient Country Code", 338, 2, ReceipientCountryCode, Justification.Left, "", ' ', true);
                this.Write("Recipient Zip", 340, 9, ReceipientZip);
            }
            else
            {
                this.Write("Recipient State", 334, 2, null);
                this.Write("Recipient Province", 336, 2, null);
                this.Write("Recipient Country Code", 338, 2, ReceipientCountryCode, Justification.Left, "", ' ', true);
                // The country code is checked against the keys of ten42CountryInfo after it has
                // been written, so an unknown code adds an error but the record still completes.
                if (!ten42CountryInfo.ContainsKey(ReceipientCountryCode))
                {
                    base.Errors.Add(new EFPError("Residence country code is invalid.  See list on 1042-s instructions.", EFPErrorType.Business, EFPErrorSeverity.Error,
                                        GetString("CompanyID"), GetString("VendorID"), GetFriendlyEmployeeOrCompany(), "vCountryCode"));
                }
                // Zip is left blank for countries other than the US and Canada.
                this.Write("Recipient Zip", 340, 9, null);
            }
            this.Write("Recipient US TIN", 349, 9, ReceipientTIN);
            this.Write("Recipient TIN Type", 358, 1, ReceipientTINType, Justification.Left, "", ' ', true);
            this.WriteMoney("Federal Tax Withheld", 359, 12, FederalTaxWitheld, true);
            this.WriteMoney("Withholding By Other Agents", 371, 12, WithholdingByOtherAgents, true);
            // Total withholding credit is written with ignoreZeroCheck set, unlike the two amounts
            // just before it.
            this.WriteMoney("Tota Withholding Credit", 383, 12, TotalWithholdingCredit, ignoreZeroCheck: true);
            this.Write("Blanks", 395, 6, null, Justification.Right);
            // The three entity name lines take the full name and the two remainders computed
            // above.
            this.Write("Entity Name", 401, 40, EntityName);
            this.Write("Entity Name2", 441, 40, EntityName1);
            this.Write("Entity Name3", 481, 40, EntityName2);
            this.Write("Blanks", 521, 2, null);
            this.Write("Entity Address1", 523, 40, EntityAddress1);
            // The second entity address line is always written empty.
            this.Write("Entity Address2", 563, 40, "");
            this.Write("Entity City", 603, 40, EntityCity);
            // Only exactly "US" or an empty entity country uses the domestic layout here; the NQI
            // country value is not upper-cased above.
            if (EntityCountry == "US" || EntityCountry == "")
            {
                this.Write("Entity State", 643, 2, EntityState);
                this.Write("Entity Province", 645, 2, null);
                this.Write("Entity Country Code", 647, 2, null);
                this.Write("Entity Zip", 649, 9, EntityZip);
            }
            else if (EntityCountry == "CA")
            {
                this.Write("Entity State", 643, 2, null);
                this.Write("Entity Province", 645, 2, EntityState);
                this.Write("Entity Country Code", 647, 2, EntityCountry);
                this.Write("Entity Zip", 649, 9, EntityZip);
            }
            else
            {
                this.Write("Entity State", 643, 2, null);
                this.Write("Entity Province", 645, 2, null);
                this.Write("Entity Country Code", 647, 2, EntityCountry);
                this.Write("Entity Zip", 649, 9, null);
            }
            this.Write("Entity US TIN", 658, 9, EntityTIN);
            this.Write("Payer's Name", 667, 40, PayerName);
            this.Write("Payer's US TIN", 707, 9, PayerTIN);
            this.WriteMoney("State Income Tax Withheld", 716, 12, StateTaxWithheld);
            this.Write("Payer's State Tax Number", 728, 10, PayerStateTaxNumber);
            this.Write("Payer's State Code", 738, 2, State1042);
            this.Write("Blanks", 740, 21, null, Justification.Right);
            // Always "0", as the field's declaration states.
            this.Write("US Fed Tax Withheld Indicator", 761, 1, USFedTaxWithheld, Justification.Right, "", ' ', true);
            this.Write("Recipients Foreign TIN", 762, 22, ForeignTIN, Justification.Right);
            // "4" is written whenever the Chapter 4 flag is set, whatever the Chapter 3 flag
            // holds; otherwise "3".
            if (Chapter4Indicator)
            {
                this.Write("Chapter Indicator", 784, 1, "4", Justification.Right);
            }
            else
            {
                this.Write("Chapter Indicator", 784, 1, "3", Justification.Right);
            }
            this.Write("Blanks", 785, 1, null, Justification.Right);

            this.Write("Chapter 3 Status Code", 786, 2, Chapter3StatusCode, Justification.Right);
            this.Write("Chapter 4 Status Code", 788, 2, Chapter4StatusCode, Justification.Right);
            // The escrow field is "1" when the flag is set and blank otherwise.
            this.Write("Tax Not Report Under Escrow", 790, 1, NoEscrowIndicator ? "1" : "", Justification.Right);
            this.Write("Recipient GIIN", 791, 19, RecipientGIIN, Justification.Right);
            this.Write("Amended Return Indicator", 810, 1, AmendedReturnIndicator ? "G" : "", Justification.Right);
            // DteOfBirth is either the ddMMyyyy text or blank for the sentinel dates cleared
            // above.
            this.Write("Recipient DOB", 811, 8, DteOfBirth, Justification.Right);
            this.WriteMoney("Tax Assumed by Withholding Agent", 819, 12, TaxAssumedByWithholdingAgent);
            this.Write("Entity GIIN", 831, 19, NQIEntityGIIN, Justification.Right);
            this.Write("Entity Chapter 3 Status Code", 850, 2, EntityChapter3StatusCode, Justification.Right);
            this.Write("Entity Chapter 4 Status Code", 852, 2, EntityChapter4StatusCode, Justification.Right);
            this.Write("Entity Foreign TIN", 854, 22, EntityForeignTIN, Justification.Right);
            this.Write("Payers GIIN", 876, 19, PayerGIIN, Justification.Right);
            this.Write("Primary Withholding Agent Name1", 895, 40, PrimaryWithholdingAgentName, Justification.Right);
            // The second agent name line is always empty; the payer's chapter status codes at 984
            // and 986 are always blank.
            this.Write("Primary Withholding Agent Name2", 935, 40, "", Justification.Right);
            this.Write("Primary Withholding Agent EIN", 975, 9, PrimaryWithholdingAgentEIN, Justification.Right);
            this.Write("Payer's Chapter 3 Status Code", 984, 2, null, Justification.Right);
            this.Write("Payer's Chapter 4 Status Code", 986, 2, null, Justification.Right);
            // The unique form identifier is passed with ignoreZeroCheck set.
            this.Write("UniqueFormIdentifier", 988, 10, UniqueFormIdentifier, Justification.Right, "", ' ', ignoreZeroCheck:true);
            this.Write("Amendment Number", 998, 1, AmendedNumber, Justification.Right);
            this.Write("Blanks", 999, 12, null, Justification.Right);
            // The sequence number is right-justified and zero-padded to 8 positions, so record 42
            // is written as "00000042".
            this.Write("Record Sequence Number", 1011, 8, RecordSequence, Justification.Right, "", '0', true);
            // The last filler runs from 1019 to 1020, so every Q record ends at position 1020.
            this.Write("Blanks", 1019, 2, null, Justification.Right);
            // WriteLine ends the record; nothing in this method writes to it after this call.
            this.WriteLine();
        }

        #endregion

        /**
         * This method writes the 'B' record on 1099MISC.
         */

        #region Write1099MiscVendorRecord

        /**
         * This methode writes 'B' record on 1099MISC.
         */
        [Jurisdiction("US")]
        [Method("Write the B Record for the 1099 MISC (this is used for performance reasons only).")]
        public void Write1099MiscVendorRecord()
        {
            // The stored value is used only if it is a boxed int; anything else, including a
            // missing value, counts as 0 before being incremented.
            int RecordSequence = this.Get("RecordSequence") as int? ?? 0;
            string VendorID = base.StripCharacters("?", base.RemoveNonASCII(this.GetString("VendorID")));
            RecordSequence++;
            SetVariable("RecordSequence", VariableType.Number, RecordSequence.ToString());
            TotalForValidation(TotalType.RC, 1);
            // NC goes up only when the vendor ID differs from the previous record's ID, while RC
            // goes up for every record. For IDs A, A, B, RC reaches 3 and NC 2; for A, B, A, NC
            // reaches 3.
            if ((this.Get("previousVendorID") as string) != VendorID)
            {
                TotalForValidation(TotalType.NC, 1);
            }
            // Storing the cleaned ID here is what the comparison above reads on the next call.
            SetVariable("previousVendorID", VariableType.String, VendorID);

            // Without a stored DateTime, the reporting date defaults to 31 December of the current
            // year.
            DateTime ReportingDate = this.Get("ReportingDate") as DateTime? ?? new DateTime(DateTime.Now.Year, 12, 31);
            // The 1099 names use a different strip set that keeps '&' and '-' but removes commas
            // and periods, so "Smith & Sons, Inc." becomes "Smith & Sons Inc".
            string VendorName = base.StripCharacters("!@#$%^*()_+~`=\\|]}[{\"';:/?.>,<", base.RemoveNonASCII(GetString("VendorName")));
            string VendorName2 = base.StripCharacters("!@#$%^*()_+~`=\\|]}[{\"';:/?.>,<", base.RemoveNonASCII(GetString("VendorName2")));
            bool ForeignAddressIndicator = GetBool("vForeignAddressIndicator");
            string VendorForeignAddress = GetString("vForeignAddress");
            string VendorAddress1 = base.StripCharacters("?", base.RemoveNonASCII(GetString("vAddress1")));
            string VendorAddress2 = base.StripCharacters("?", base.RemoveNonASCII(GetString("vAddress2")));
            string VendorCity = GetString("vCity");
            string VendorState = GetString("vState");
            string VendorZip = GetString("vZip");
            string VendorZipExt = GetString("vZipExtension");
            string VendorTINType = GetString("TINType");
            string VendorTIN = GetString("TIN");
            string PayersStateNumber = GetString("DefaultPayerOfficeCode");
            // The name control is derived from the TIN type and the name after it has been
            // cleaned.
            string VendorNameControl = base.FormatVendorNameControl(VendorTINType, VendorName);

            // Vendor state or Fips code for the 1099 combined report
            string VendorState1099Combined = GetString("State");
            // The FIPS code is looked up from the "State" value and later written at 747, and also
            // at 683 for WI.
            string VendorState1099CombinedFipsCode = this.GetStateFipsCodesFor1099CombinedReporting(VendorState1099Combined);

            // When we are supporting a combined federal/state file the vendor
            // state fips code and not the vendor state are necessary. With
            // the exception of WI. WI 1099Misc file does not need the Fips code 
            // or State code that the rest of the states require. WI requires the 
            // State Unique ID to be present in a special location. Thus we are 
            // putting the State ID into the special location. This is in addition
            // to the changes below to make sure the standard state location isn't 
            // filled with the state Fips code.
            string VendorState1099CombinedStateTaxId = this.GetWIStateTaxID();

            decimal Rents = this.GetDecimal("Rents");
            decimal Royalties = this.GetDecimal("Royalties");
            decimal OtherIncome = this.GetDecimal("OtherIncome");
            decimal FederalIncomeTaxWithheld = this.GetDecimal("FederalIncomeTaxWithheld");
            decimal FishingBoatProceeds = this.GetDecimal("FishingBoatProceeds");
            decimal MedicalAndHealthCarePayments = this.GetDecimal("MedicalAndHealthCarePayments");
            decimal NonEmployeeCompensation = 0;
            decimal SubstitutePaymentsInLiewOfDividends = this.GetDecimal("SubstitutePaymentsInLieuOfDividends");
            decimal CropInsuranceProceeds = this.GetDecimal("CropInsuranceProceeds");
            decimal ExcessGoldenParachutePayments = this.GetDecimal("ExcessGoldenParachutePayments");
            decimal GrossProceedsPaidToAttorney = this.GetDecimal("GrossProceedsPaidToAttorney");
            decimal Section409ADeferrals = this.GetDecimal("Section409ADeferrals");
            decimal Section409AIncome = 0;
            // These two amounts are read only for reporting years before 2020. Later years keep
            // them at 0, so their fields are written as zeros and their totals grow by 0.
            if (ReportingDate.Year < 2020)
            {
                NonEmployeeCompensation = this.GetDecimal("NonEmployeeCompensation");
                Section409AIncome = this.GetDecimal("Section409AIncome");
            }
            decimal StateTaxWithheld = this.GetDecimal("StateTaxWithheld");
            decimal StateIncome = this.GetDecimal("StateIncome");
            decimal LocalTaxWithheld = 0;
            bool DirectSalesIndicator = this.GetBool("DirectSalesIndicator");
            bool Corrected1099Indicator = this.GetBool("Corrected1099Indicator");
            bool FATCAFilingRequirementIndicator = this.GetBool("FATCAFilingRequirementIndicator");
            bool SecondTINNotice = this.GetBool("SecondTINNotice");
            // A corrected return is marked with "G" at position 6; otherwise the field is empty.
            string CorrectedReturnIndicator = string.Empty;
            if (Corrected1099Indicator)
            {
                CorrectedReturnIndicator = "G";
            }

            // Begin the 'B' record.
            this.Write("RecordID", 1, 1, "B", Justification.Left, "");
            // The year fills positions 2 to 5.
            this.Write("Year", 2, 4, ReportingDate.Year, Justification.Left, "");
            this.Write("CorrectedReturnIndicator", 6, 1, CorrectedReturnIndicator, Justification.Left, "");
            this.Write("VendorNameControl", 7, 4, VendorNameControl, Justification.Left, "");

            // The TIN type defaults to "2" and is "1" for "EIN". A TIN that is empty or all zeros
            // overrides both with a blank.
            string VendorIndicator = "2"; // Individual
            if (VendorTINType == "EIN")
            {
                VendorIndicator = "1";
            }
            if (VendorTIN == "000000000" || string.IsNullOrEmpty(VendorTIN))
            {
                VendorIndicator = " ";
            }

            // The TIN is checked and possibly replaced using the indicator just chosen, so the
            // indicator must be settled first.
            VendorTIN = this.Validate1099TIN(VendorTIN, VendorIndicator);
            this.Write("TypeOfTIN", 11, 1, VendorIndicator, Justification.Left, "");
            // Hyphens are removed from the TIN here, so "12-3456789" becomes "123456789".
            this.Write("TIN", 12, 9, VendorTIN.Replace("-", ""), Justification.Left, "");
            // The account number is written with the ASCII string format, and the default is then
            // set to OEM for every later field of this record and whatever is written after it.
            base.SetDefaultStringFormat(StringFormat.ASCII);
            this.Write("AccountNumber", 21, 20, VendorID, Justification.Left, "");
            base.SetDefaultStringFormat(StringFormat.OEM);
            this.Write("PayersOfficeCode", 41, 4, PayersStateNumber, Justification.Left, "");
            this.Write("Blanks", 45, 10, string.Empty, Justification.Left, "");
            // Each amount is written and then added to its own running total, so the totals cover
            // every B record written.
            this.WriteMoney("Rents", 55, 12, Rents);
            this.TotalForValidation(TotalType.AC, Rents);
            this.WriteMoney("Royalties", 67, 12, Royalties);
            this.TotalForValidation(TotalType.BC, Royalties);
            this.WriteMoney("OtherIncome", 79, 12, OtherIncome);
            this.TotalForValidation(TotalType.DC, OtherIncome);
            this.WriteMoney("FederalIncomeTaxWithheld", 91, 12, FederalIncomeTaxWithheld);
            this.TotalForValidation(TotalType.TC, FederalIncomeTaxWithheld);
            this.WriteMoney("FishingBoatProceeds", 103, 12, FishingBoatProceeds);
            this.TotalForValidation(TotalType.EC, FishingBoatProceeds);
            this.WriteMoney("MedicalAndHealthCarePayments", 115, 12, MedicalAndHealthCarePayments);
            this.TotalForValidation(TotalType.FC, MedicalAndHealthCarePayments);
            // Zero-filled money fields keep fixed slots that this method does not fill.
            this.WriteMoney("Zeros", 127, 12, 0m);
            this.WriteMoney("SubstitutePaymentsInLieuOfDividends", 139, 12, SubstitutePaymentsInLiewOfDividends);
            this.TotalForValidation(TotalType.HC, SubstitutePaymentsInLiewOfDividends);
            this.WriteMoney("Zeros", 151, 12, 0m);
            this.WriteMoney("CropInsuranceProceeds", 163, 12, CropInsuranceProceeds);
            this.TotalForValidation(TotalType.JC, CropInsuranceProceeds);
            this.WriteMoney("ExcessGoldenParachutePayments", 175, 12, ExcessGoldenParachutePayments);
            this.TotalForValidation(TotalType.KC, ExcessGoldenParachutePayments);
            this.WriteMoney("GrossProceedsPaidToAttorney", 187, 12, GrossProceedsPaidToAttorney);
            this.TotalForValidation(TotalType.LC, GrossProceedsPaidToAttorney);
            this.WriteMoney("Section409ADeferrals", 199, 12, Section409ADeferrals);
            this.TotalForValidation(TotalType.AP, Section409ADeferrals);
            this.WriteMoney("Section409AIncome", 211, 12, Section409AIncome);
            this.TotalForValidation(TotalType.BP, Section409AIncome);
            this.WriteMoney("Zeros", 223, 12, 0m);
            // Before 2020 this slot carries nonemployee compensation; from 2020 it is zero, as
            // noted above.
            this.WriteMoney("PriorYearNonemployeeCompensation", 235, 12, NonEmployeeCompensation);
            this.TotalForValidation(TotalType.GC, NonEmployeeCompensation);
            this.Write("ForeignAddressIndicator", 247, 1, (ForeignAddressIndicator ? "1" : " "), Justification.Left, "");
            this.Write("VendorName", 248, 40, VendorName, Justification.Left, "");
            this.Write("VendorName2", 288, 40, VendorName2, Justification.Left, "");
            this.Write("Blanks", 328, 40, string.Empty, Justification.Left, "");
            // Both address lines share one 40-position field joined by a space, so an empty second
            // line leaves a trailing space.
            this.Write("Address", 368, 40, VendorAddress1 + " " + VendorAddress2, Justification.Left, "");
            this.Write("Blanks", 408, 40, string.Empty, Justification.Left, "");
            this.Write("City", 448, 40, VendorCity, Justification.Left, "");
            this.Write("VendorState", 488, 2, VendorState, Justification.Left, "");
            // A foreign address uses the full 9-position slot for the zip; otherwise the slot is
            // split into a 5-position zip and a 4-position extension.
            if (ForeignAddressIndicator)
            {
                this.Write("Zip", 490, 9, VendorZip, Justification.Left, "");
            }
            else
            {
                this.Write("Zip", 490, 5, VendorZip, Justification.Left, "");
                this.Write("ZipExtension", 495, 4, VendorZipExt, Justification.Left, "");
            }
            this.Write("Blanks", 499, 1, string.Empty, Justification.Left, "");
            // The sequence number is right-justified and zero-padded to 8 positions at 500.
            this.Write("SequenceNumber", 500, 8, RecordSequence, Justification.Right, "", '0');
            this.Write("Blanks", 508, 36, string.Empty, Justification.Left, "");
            this.Write("SecondTINNotice", 544, 1, SecondTINNotice, Justification.Left, "");
            this.Write("Blanks", 545, 2, string.Empty, Justification.Left, "");
            this.Write("DirectSalesIndicator", 547, 1, DirectSalesIndicator ? "1" : "", Justification.Left, "");
            // Either branch fills exactly position 548, so the fields that follow keep their
            // offsets.
            if (FATCAFilingRequirementIndicator)
            {
                this.Write("FATCAFilingRequirementIndicator", 548, 1, FATCAFilingRequirementIndicator, Justification.Left, "");
            }
            else
            {
                this.Write("Blanks", 548, 1, string.Empty, Justification.Left, "");
            }
            this.Write("Blanks", 549, 114, string.Empty, Justification.Left, "");
            // Special Data carries the WI state tax ID; GetWIStateTaxID returns an empty string
            // for every other state.
            this.Write("Special Data", 663, 15, VendorState1099CombinedStateTaxId, Justification.Left, "");
            // Both branches fill positions 678 to 722 (5+2+38 or 45), so the state tax withheld
            // field starts at 723 either way.
            if (this.GetString("State") == "WI")
            {
                this.Write("Blanks", 678, 5, string.Empty, Justification.Left, "");
                this.Write("StateCode", 683, 2, VendorState1099CombinedFipsCode, Justification.Left, "");
                this.Write("Blanks", 685, 38, string.Empty, Justification.Left, "");
            }
            else
            {
                this.Write("Blanks", 678, 45, string.Empty, Justification.Left, "");
            }
            this.WriteMoney("StateTaxWithheld", 723, 12, StateTaxWithheld);
            this.WriteMoney("LocalTaxWithheld", 735, 12, LocalTaxWithheld);
            // The FIPS code is right-justified and zero-padded to 2 positions.
            this.Write("CombinedFedStateCode", 747, 2, VendorState1099CombinedFipsCode, Justification.Right, "", '0');
            this.Write("Blanks", 749, 2, string.Empty, Justification.Left, "");   // 5.1 removed the HioStateCode field. 2 blanks now
            // WriteLine ends the B record after its last filler at positions 749 to 750.
            this.WriteLine();
        }

        /// <summary>This method retreives the state ID from the company data.</summary>
        /// <returns>State ID of the company</returns>
        private string GetWIStateTaxID()
        {
            // For any state other than WI the result stays empty.
            string wiStateTaxID = string.Empty;
            if (this.GetString("State") == "WI")
            {
                // The payer's state number is the starting value, used when no matching company is
                // found.
                wiStateTaxID = this.GetString("StatePayerNumber");
                // Every submitter is paired with every company returned for the state. A pair
                // matches when both carry equal CompanyID values and the company has State "WI"
                // and a StateSutaID key.
                foreach (Dictionary<string, object> submitter in dataProvider.Submitter)
                {
                    foreach (Dictionary<string, object> company in dataProvider.CompaniesForState())
                    {
                        if (submitter.ContainsKey("CompanyID") && company.ContainsKey("CompanyID")
                                && object.Equals(submitter["CompanyID"], company["CompanyID"]) && company.ContainsKey("State")
                                && (company["State"] != null) && (company["State"].ToString() == "WI") && company.ContainsKey("StateSutaID"))
                        {
                            // The SUTA ID is cleaned of non-ASCII characters and the listed
                            // punctuation, which here includes '-', so hyphens are removed.
                            wiStateTaxID = base.StripCharacters("!@#$%^*()-_+~`=\\|]}[{\"';:/?.>,<", base.RemoveNonASCII(company["StateSutaID"].ToString()));
                            // The break leaves only the inner loop, so a match for a later
                            // submitter replaces the ID taken for an earlier one.
                            break;
                        }
                    }
                }

                // For WI State Tax ID needs to be WI followed by the 13 digit number
                if ((wiStateTaxID ?? "").ToUpper().StartsWith("WI") && (wiStateTaxID.Length > 2))
                {
                    // The check is case-insensitive, so "wi123" becomes "123"; a value that is
                    // exactly "WI" is kept because its length is not over 2.
                    wiStateTaxID = wiStateTaxID.Substring(2);
                }

                // Also make sure valid State Tax ID is present
                if (string.IsNullOrWhiteSpace(wiStateTaxID))
                {
                    // A blank ID at this point is replaced with this fixed value, so the Special
                    // Data field is never empty for WI.
                    wiStateTaxID = "036888888888801";
                }
            }
            // The result is either empty (non-WI) or the cleaned WI ID from the steps above.
            return wiStateTaxID;
        }

        #endregion

        /**
         * This method toggles the XML Idendentation feature for writing the actual output .XML file
         */

        #region SetXmlIndentation, SetXmlIndentationSize

        /// <summary>This method enables/disables indentation for xml output files</summary>
        /// <param name="value">Specify true or false</param>
        [Method("Set whether the Xml in the output file should be properly indented (Prettified) or not")]
        public void SetXmlIndentation(bool value)
        {
            // Only the flag is stored here; the output is not touched by this call.
            this.writeXmlIndentation = value;
        }

        /// <summary>This method sets the inline indentation size (in characters) for xml output files</summary>
        /// <param name="value">Specify indentation value</param>
        [Method("Sets the size in characters of each level of Xml indentation (if it is on) in the underlying file.")]
        public void SetXmlIndentationSize(int value)
        {
            // The size is stored as given, with no range check, so zero or negative values are
            // kept as is.
            this.indentationSize = value;
        }

        #endregion
    }
}
