/*
 * Writes fixed-position text records for an electronic filing and records problems in Errors as it
 * goes. Write fits each value to its width by formatting, truncating, defaulting and padding it.
 * It checks the field's declared start against the running outputPosition, then writes the value
 * to writer and to the friendly file. WriteFedW2EmployeeRecord builds one employee's RW record
 * and, when needed, an RO record, as a run of Write and WriteMoney calls whose starts must follow
 * one another, each amount also added with TotalForValidation. Call order matters because
 * outputPosition, dontWrite and the default string format are shared state.
 */
using Syvetix.EFP;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using XmlExecutor;

#pragma warning disable CA1303
namespace Syvetix.EFP
{
    public partial class EFileCreatorText : EFileCreator
    {

        /// <summary>
        /// Picks a formatter from the field name; only the first matching branch runs. SSN, EIN,
        /// the three phone names and State must match exactly, including case. PSDCODE is a
        /// case-insensitive substring test: "LocalPsdCode" upper-cases to "LOCALPSDCODE" and goes
        /// to ValidatePSDCode.
        /// </summary>
        protected string? SpecialNodeNameFormatting(string? Name, string? valueString)
        {
            // Call FormatEin, FormatSsn, FormatPhone, ValidateState based on the Column name.
            if (Name == "SSN")
                valueString = FormatSsn(valueString, this.DefaultSsnFormat);
            else if (Name == "EIN")
                valueString = FormatEin(valueString, this.DefaultEinFormat);
            else if (Name == "ContactPhone" || Name == "Phone" || Name == "Contact Phone")
                valueString = FormatPhone(valueString, this.DefaultPhoneFormat);
            else if (Name == "State")
                valueString = ValidateState(valueString, false, 5008);
            else if (Name.ToUpper().Contains("PSDCODE"))
                valueString = ValidatePSDCode(valueString);
            // A name that matches no branch returns the value unchanged.
            return valueString;
        }


        /// <summary>
        /// Every field goes through this pipeline in order: null becomes empty, then type
        /// formatting, name-based formatting, truncation, default substitution, the required check
        /// and padding. A Start of -1 or less turns off the position check. A field whose final
        /// string is shorter than Length still moves outputPosition only by its actual length.
        /// </summary>
        [Method("Writes a value to the underlying file the Spec is creating.  The value will be formated in the default format appropriate to its type.")]
        public void Write(string Name, int Start, int Length, object? value,
             Justification Justification = Justification.Left, string DefValue = "", char Fill = ' ', bool Required = false, bool ignoreZeroCheck = false)
        {
            // Replacing null with an empty string gives FormatTypedValue a value to work on, so a
            // missing field can fall back to DefValue.
            if (value == null)
                value = "";
            string? valueString = FormatTypedValue(value);
            valueString = SpecialNodeNameFormatting(Name, valueString);
            // Truncation runs before the default is applied. A 10-character value in a 9-wide
            // field keeps its first 9 characters, and nothing is reported.
            if (valueString.Length > Length)
                valueString = valueString.Substring(0, Length);

            // A default wider than the field is logged as error 5017 and clipped, so it can't push
            // later fields out of place.
            if (DefValue.Length > Length)
            {

                Errors.Add(new EFPError("The Spec has a 'Default Value' that is larger than the length.", EFPErrorType.Error, EFPErrorSeverity.Low, null, null, null, null, null, 5017));
                DefValue = DefValue.Substring(0, Length);
            }
            // The check only logs error 5018, and the value is still written. In the RW layout,
            // RecordID starts at 1 with width 2, which leaves outputPosition at 3, where SSN is
            // declared to start.
            if (outputPosition != Start && Start > -1)
            {
                Errors.Add(new EFPError($"The Spec has a Start/Length mismatch.  Field '{Name}' that starts at position {Start} is currently at position {outputPosition}.", EFPErrorType.Error, EFPErrorSeverity.Low, null, null, null, null, null, 5018));
            }

            // DefValue replaces only an empty result. A value that formats to a non-empty string
            // is written as is.
            if (valueString.Length == 0)
                valueString = DefValue;

            // A required field is missing when the result is still empty after the default, or
            // when the original value is a decimal equal to 0 and ignoreZeroCheck is false. A
            // required decimal 0m is flagged even though it formats to text. SSN and EIN never
            // raise this error.
            if (Required && (valueString.Length == 0 || (!ignoreZeroCheck && value is decimal && (decimal)value == 0)) && (Name != "SSN" && Name != "EIN"))
            {
                Errors.Add(new EFPError($"The required field '{Name}' is missing.", EFPErrorType.Missing, EFPErrorSeverity.Low, base.GetString("CompanyID"), GetEmployeeOrVendorID(), GetFriendlyEmployeeOrCompany(), Name, null, 5019));
            }
            // A value already exactly Length long skips padding. With Left, "AB" in a width of 5
            // with a space fill becomes "AB" followed by three spaces; Right puts the spaces
            // first.
            if (valueString.Length < Length)
            {
                if (Justification == Justification.Left)
                    valueString = valueString.PadRight(Length, Fill);
                else if (Justification == Justification.Right)
                    valueString = valueString.PadLeft(Length, Fill);
                else
                {
                    // With any other justification the short value stays unpadded. Every later
                    // field then lands early and raises 5018 mismatches.
                    Errors.Add(new EFPError("The Spec has a 'Justification' that is neither 'Right' nor 'Left'.", EFPErrorType.Error, EFPErrorSeverity.Low, null, null, null, null, null, 5020));
                }
            }
            // The position advances before the dontWrite check, so layout positions are still
            // tracked and checked when output is suppressed.
            outputPosition += valueString.Length;
            if (dontWrite)
            {
                return;
            }
            writer.Write(valueString);
            // The friendly file gets the original value, not the padded fixed-width string.
            WriteToFriendlyFile(Name, value);
        }

        /// <summary>
        /// Returns true at the first field in OptionalFederalEFW2Fields whose company-wide total is
        /// above zero. Zero or negative totals don't count, and an empty list gives false.
        /// </summary>
        [ConditionalMethod("Determines if the current company has any RO Records in the Fed W2 (this is used for performance reasons only).")]
        public bool IfCompanyHasOptionalRecords()
        {
            foreach (string? fieldName in LoopingMethodHelper.OptionalFederalEFW2Fields)
            {
                if (TotalFederalEmployeeColumn(fieldName) > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan as the company check, but on the current employee's own values through
        /// GetDecimal. It stops at the first positive amount.
        /// </summary>
        [ConditionalMethod("Determines if an employee should have optional records written")]
        public bool IfEmployeeHasOptionalRecords()
        {
            foreach (string? fieldName in LoopingMethodHelper.OptionalFederalEFW2Fields)
            {
                if (GetDecimal(fieldName) > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Null is returned as null. Otherwise each listed character is removed everywhere it
        /// occurs: "A", tab, "B", backslash, "C" becomes "ABC".
        /// </summary>
        [Method("Strips new line chars and other escaped ASCII values. Returns the cleaned string.")]
        public string? StripNewLineChars(string? value)
        {
            if (value == null)
                return value;

            // The backslash itself is in the list, so literal backslashes are dropped along with
            // the control characters.
            char[] charsToRemove = { '\a', '\b', '\f', '\n', '\r', '\t', '\v', '\\' };

            for (var index = 0; index < charsToRemove.Length; index++)
            {
                var charElem = charsToRemove[index];
                value = value.Replace(charElem.ToString(), "");
            }
            return value;
        }

        /// <summary>
        /// Builds one employee's records. An employee whose checked amounts are all zero gets
        /// nothing written and isn't counted. Otherwise a 512-character RW record is written, with
        /// its last blanks at 490 width 23 ending at 512. An RO record of the same length may
        /// follow.
        /// </summary>
        [Jurisdiction("US")]
        [Method("Write the RW Record (and optional RO Records) for the Fed W2 (this is used for performance reasons only).")]
        public void WriteFedW2EmployeeRecord()
        {
            // These amounts are read up front only for the all-zero test below. Several are read
            // again later for writing.
            decimal Box1 = Get("FederalWages").GetValueOrDefault(); // Get(FederalWages)
            decimal Box5A = Get("PuertoRicoWages").GetValueOrDefault(); // Get(PuertoRicoWages)
            decimal Box5B = Get("VIGuamOtherWages").GetValueOrDefault(); // Get(VIGuamOtherWages)
            decimal Box3 = Get("SocialSecurityWages").GetValueOrDefault(); // Get(SocialSecurityWages)
            decimal Box12A = Get("Box12A").GetValueOrDefault(); // Get(Box12A)
            decimal Box12B = Get("Box12B").GetValueOrDefault(); // Get(Box12B)
            decimal Box12E = Get("Box12E").GetValueOrDefault(); // Get(Box12E)
            decimal Box12H = Get("Box12H").GetValueOrDefault(); // Get(Box12H)
            decimal Box12J = Get("Box12J").GetValueOrDefault(); // Get(Box12J)
            decimal Box12K = Get("Box12K").GetValueOrDefault(); // Get(Box12K)
            decimal Box12M = Get("Box12M").GetValueOrDefault(); // Get(Box12M)
            decimal Box12N = Get("Box12N").GetValueOrDefault(); // Get(Box12N)
            decimal Box12Q = Get("Box12Q").GetValueOrDefault(); // Get(Box12Q)
            decimal Box12R = Get("Box12R").GetValueOrDefault(); // Get(Box12R)
            decimal Box12S = Get("Box12S").GetValueOrDefault(); // Get(Box12S)
            decimal Box12T = Get("Box12T").GetValueOrDefault(); // Get(Box12T)
            decimal Box12V = Get("Box12V").GetValueOrDefault(); // Get(Box12V)
            decimal Box12W = Get("Box12W").GetValueOrDefault(); // Get(Box12W)
            decimal Box12Z = Get("Box12Z").GetValueOrDefault(); // Get(Box12Z)
            decimal Box12GG = Get("Box12GG").GetValueOrDefault(); // Get(Box12GG)

            decimal Box2 = Get("FederalTaxWithheld").GetValueOrDefault(); // Get(FederalTaxWithheld)
            // Validations
            if (Box1 == 0 && Box5A == 0 && Box5B == 0 && Box3 == 0 && Box2 == 0 &&
                Box12A == 0 && Box12B == 0 && Box12J == 0 && Box12H == 0 && Box12J == 0 &&
                Box12K == 0 && Box12M == 0 && Box12N == 0 && Box12Q == 0 && Box12R == 0 &&
                Box12S == 0 && Box12T == 0 && Box12V == 0 && Box12W == 0 && Box12Z == 0 &&
                Box12GG == 0)
            {
                // Returning here, before TotalForValidation and any Write, leaves the employee out
                // of the counts and the file entirely.
                return;
            }
            TotalForValidation(TotalType.EmployeeCount, 1, false); // TotalForValidation(EmployeeCount, 1)
            // An employee with Social Security wages but no federal wages adds one to the
            // FICAEmployeeOnly counter. The counter is read, incremented and stored back as an
            // integer string.
            if (Box1 == 0 && Box3 > 0)
            {
                var n = (int)Get("FICAEmployeeOnly");
                n++;
                SetVariable("FICAEmployeeOnly", VariableType.Integer, n.ToString()); // SetVariable(FICAEmployeeOnly, Integer, FICAEmployeeOnly, +1)
            }
            // The SSN is passed through uncleaned and formatted later by Write's SSN rule. Names
            // and addresses are stripped of non-ASCII characters, then of control characters and
            // backslashes.
            string? ssn = (String?)Get("SSN"); // Get(SSN)
            string? firstName = StripNewLineChars(RemoveNonASCII((String?)Get("FirstName"))); // StripNewLineChars(RemoveNonASCII(Get(FirstName)))
            string? middleName = StripNewLineChars(RemoveNonASCII((String?)Get("MiddleName"))); // StripNewLineChars(RemoveNonASCII(Get(MiddleName)))
            string? lastName = StripNewLineChars(RemoveNonASCII((String?)Get("LastName"))); // StripNewLineChars(RemoveNonASCII(Get(LastName)))
            string? suffix = StripNewLineChars(RemoveNonASCII((String?)Get("Suffix"))); // StripNewLineChars(RemoveNonASCII(Get(Suffix)))
            string? location = StripNewLineChars(RemoveNonASCII(GetString("eAddress2"))); // StripNewLineChars(RemoveNonASCII(Get(eAddress2)))
            string? delivery = StripNewLineChars(RemoveNonASCII((String?)Get("eAddress1"))); // StripNewLineChars(RemoveNonASCII(Get(eAddress1)))
            string? city = StripNewLineChars(RemoveNonASCII((String?)Get("eCity"))); // StripNewLineChars(RemoveNonASCII(Get(eCity)))
            bool ForeignIndicator = Get("eForeignAddressIndicator").GetValueOrDefault(); // Get(eForeignAddressIndicator)

            Box2 = Get("FederalTaxWithheld").GetValueOrDefault(); // Get(FederalTaxWithheld)
            decimal Box4 = Get("SocialSecurityTaxWithheld").GetValueOrDefault(); // Get(SocialSecurityTaxWithheld)
            decimal Box6 = Get("MedicareTaxWithheld").GetValueOrDefault(); // Get(MedicareTaxWithheld)
            decimal Box7 = Get("SocialSecurityTips").GetValueOrDefault(); // Get(SocialSecurityTips)
            decimal Box5 = Get("MedicareWages").GetValueOrDefault(); // Get(MedicareWages)
            // Medicare wages must be at least Social Security wages plus tips. With Box3 = 1000
            // and Box7 = 200, a Box5 of 1100 fails this test.
            ValidateCondition(Box5, RelativeOperator.GreaterThanEqual, (Box3 + Box7), "Medicare Wages/Tips must be greater than or equal to Social Security Wages/Tips", Severity.High, 5006);
            // Compares each tax withheld with its wage base: Box4 with Box3 + Box7 here, and Box6
            // with Box5 on the next line. Both report under code 5006.
            ValidateFalseCondition1AndCondition2(Box4, RelativeOperator.Equal, 0, (Box3 + Box7), RelativeOperator.GreaterThan, 0, "Social Security Wages and Social Security Tips are equal to zero, but Social Security Tax Withheld is greater than zero", Severity.High, 5006);
            ValidateFalseCondition1AndCondition2(Box6, RelativeOperator.Equal, 0, Box5, RelativeOperator.GreaterThan, 0, "Medicare Wages and Medicare Tips are equal to zero, but Social Security Tax Withheld is greater than zero", Severity.High, 5006);

            decimal Box9 = Get("AdvancedEarnedIncomeCredit").GetValueOrDefault(); //Get(AdvancedEarnedIncomeCredit)
            decimal Box10 = Get("DependentCareBenefits").GetValueOrDefault(); // Get(DependentCareBenefits)
            decimal Box12D = Get("Box12D").GetValueOrDefault(); // Get(Box12D)

            // Write the "RW"  record
            Write("RecordID", 1, 2, "RW");
            // Marked required, but Write exempts SSN from the missing-field error. The name "SSN"
            // still sends it through FormatSsn.
            Write("SSN", 3, 9, ssn, Required: true);
            // The Name string format applies only to the four name fields and is reset to Normal
            // before the address fields. Moving these calls changes which fields get name
            // formatting.
            SetDefaultStringFormat(StringFormat.Name);
            Write("FirstName", 12, 15, firstName, Required: true);
            Write("MiddleName", 27, 15, middleName);
            Write("LastName", 42, 20, lastName, Required: true);
            Write("Suffix", 62, 4, suffix);
            SetDefaultStringFormat(StringFormat.Normal);

            Write("LocationAddress", 66, 22, location);
            Write("DeliveryAddress", 88, 22, delivery);
            Write("City", 110, 22, city);

            // Both branches fill positions 132 through 187. Foreign uses 16 + 23 + 15 + 2 = 56
            // characters and domestic uses 2 + 5 + 4 + 45 = 56, so FederalWages starts at 188
            // either way.
            if (ForeignIndicator)
            {
                string? state = (String?)Get("eForeignState"); // Get(eForeignState)
                string? postal = (String?)Get("eForeignPostal"); // Get(eForeignPostal)
                string? country = (String?)Get("eCountryCode"); // Get(eCountryCode)
                Write("Blanks", 132, 16, string.Empty);
                Write("ForeignState", 148, 23, state);
                Write("ForeignPostal", 171, 15, postal);
                Write("CountryCode", 186, 2, country);
            }
            else
            {
                string? state = (String?)Get("eState"); // Get(eState)
                string? zip = (String?)Get("eZip"); // Get(eZip)
                string? zipExt = (String?)Get("eZipExtension"); // Get(eZipExtension)

                // The field name "State" makes Write run ValidateState on this value. ForeignState
                // has a different name, so it isn't validated.
                Write("State", 132, 2, state);
                Write("Zip", 134, 5, zip);
                Write("ZipExtension", 139, 4, zipExt);
                Write("Blanks", 143, 45, string.Empty);

            }
            // Each money field is 11 wide, so each start is the previous start plus 11, as in 188
            // to 199 to 210. Each write is followed by its running total for validation.
            WriteMoney("FederalWages", 188, 11, Box1);
            TotalForValidation(TotalType.Box1FedWages, Box1);
            WriteMoney("FederalTaxWithheld", 199, 11, Box2);
            TotalForValidation(TotalType.Box2FedIncomeTaxWithheld, Box2);
            WriteMoney("SocialSecurityWages", 210, 11, Box3);
            TotalForValidation(TotalType.Box3SocSecWages, Box3);

            WriteMoney("SocialSecurityTaxWithheld", 221, 11, Box4);
            TotalForValidation(TotalType.Box4SocSecTaxWithheld, Box4);
            WriteMoney("MedicareWages", 232, 11, Box5);
            TotalForValidation(TotalType.Box5MedicareWages, Box5);

            WriteMoney("MedicareTaxWithheld", 243, 11, Box6);
            TotalForValidation(TotalType.Box6MedicareTaxWithheld, Box6);
            WriteMoney("SocialSecurityTips", 254, 11, Box7);
            TotalForValidation(TotalType.Box7SocSecTips, Box7);

            // This blank slot keeps the positions after it aligned. DependentCareBenefits must
            // start at 276 = 265 + 11.
            Write("Blanks", 265, 11, string.Empty);

            WriteMoney("DependentCareBenefits", 276, 11, Box10);
            TotalForValidation(TotalType.Box10DepCareBenefits, Box10);
            WriteMoney("DeferredComp401k", 287, 11, Box12D); // Write(Box12D)
            TotalForValidation(TotalType.Box12DDeferComp401k, Box12D);

            // Second batch of reads for the rest of the RW amounts. Box12W is read again here
            // before it is written.
            decimal Box12e = Get("Box12E").GetValueOrDefault(); // Get(Box12E)
            decimal Box12F = Get("Box12F").GetValueOrDefault(); // Get(Box12F)
            decimal Box12G = Get("Box12G").GetValueOrDefault(); // Get(Box12G)
            decimal Box12h = Get("Box12H").GetValueOrDefault(); // Get(Box12H)
            decimal Box12457b = Get("NonQualifiedPlan457").GetValueOrDefault(); // Get(NonQualifiedPlan457)
            Box12W = Get("Box12W").GetValueOrDefault(); // Get(Box12W)
            decimal Box12nonElligibleDefPlan = Get("NonQualifiedPlanNot457").GetValueOrDefault(); // Get(NonQualifiedPlanNot457)
            decimal Box12contrinMilitary = Get("Box12Q").GetValueOrDefault(); // Get(Box12Q)
            decimal Box12Employeraccidentinsurancecoverage = Get("Box12C").GetValueOrDefault(); // Get(Box12C)
            decimal Box12BestowalCommensurate = Get("Box12V").GetValueOrDefault(); // Get(Box12V)
            decimal Box12deferIncome409a = Get("Box12Y").GetValueOrDefault(); // Get(Box12Y)
            decimal Box12designateRoth = Get("Box12AA").GetValueOrDefault(); // Get(Box12AA)
            decimal Box12DesignateRothAmount = Get("Box12BB").GetValueOrDefault(); // Get(Box12BB)
            decimal Box12EmployerHealthPlnCst = Get("Box12DD").GetValueOrDefault(); // Get(Box12DD)
            decimal Box12CungressionMemberHealth = Get("Box12FF").GetValueOrDefault(); // Get(Box12FF)

            WriteMoney("DeferredComp403b", 298, 11, Box12e); // Write(Box12E)
            TotalForValidation(TotalType.Box12EDeferComp403b, Box12e);

            WriteMoney("DeferredComp408k", 309, 11, Box12F); // Write(Box12F)
            TotalForValidation(TotalType.Box12FDeferComp408k, Box12F);

            WriteMoney("DeferredComp457b", 320, 11, Box12G); // Write(Box12G)
            TotalForValidation(TotalType.Box12GDeferComp457b, Box12G);

            WriteMoney("DeferredComp501c", 331, 11, Box12h); // Write(Box12H)
            TotalForValidation(TotalType.Box12HDeferComp501c, Box12h);

            // A zero amount fills the slot at 342 so that NonQualifiedPlan457 starts at 353.
            WriteMoney("Zeros", 342, 11, 0);

            WriteMoney("NonQualifiedPlan457", 353, 11, Box12457b); // Write(Box12457b)
            TotalForValidation(TotalType.Box12457bPlan, Box12457b);

            WriteMoney("HealthSavingsAccount", 364, 11, Box12W); // Write(Box12W)
            TotalForValidation(TotalType.Box12WContrib, Box12W);

            WriteMoney("NonQualifiedPlanNot457", 375, 11, Box12nonElligibleDefPlan); // Write(Box12nonElligibleDefPlan)
            TotalForValidation(TotalType.Box12NonQualPlanNot457, Box12nonElligibleDefPlan);

            WriteMoney("NontaxableCombatPay", 386, 11, Box12contrinMilitary); // Write(Box12contrinMilitary)
            TotalForValidation(TotalType.Box12QNontaxCombatPay, Box12contrinMilitary);

            Write("Blanks", 397, 11, string.Empty);

            WriteMoney("EmployeeGroupLifeOver50000", 408, 11, Box12Employeraccidentinsurancecoverage); // Write(Box12Employeraccidentinsurancecoverage)
            TotalForValidation(TotalType.Box12CGroupLifeIns, Box12Employeraccidentinsurancecoverage);

            WriteMoney("NonstatutoryStockOptions", 419, 11, Box12BestowalCommensurate); // Write(Box12BestowalCommensurate)
            TotalForValidation(TotalType.Box12VStockOptions, Box12BestowalCommensurate);

            WriteMoney("NonQualifiedPlan409a", 430, 11, Box12deferIncome409a); // Write(Box12deferIncome409a)
            TotalForValidation(TotalType.Box12Y409aDefer, Box12deferIncome409a);

            WriteMoney("DesignatedRoth401k", 441, 11, Box12designateRoth); // Write(Box12designateRoth)
            TotalForValidation(TotalType.Box12DesigRoth401k, Box12designateRoth);

            WriteMoney("DesignatedRoth403b", 452, 11, Box12DesignateRothAmount); // Write(Box12DesignateRothAmount)
            TotalForValidation(TotalType.Box12DesigRoth403b, Box12DesignateRothAmount);

            WriteMoney("EmployerSponsoredHealthCoverage", 463, 11, Box12EmployerHealthPlnCst); // Write(Box12EmployerHealthPlnCst)
            TotalForValidation(TotalType.Box12DDEmprSponsHlthCov, Box12EmployerHealthPlnCst);

            WriteMoney("QualifiedSmallEmployerReimbbursement", 474, 11, Box12CungressionMemberHealth); // Write(Box12CungressionMemberHealth)
            TotalForValidation(TotalType.Box12FFQualSmallEmprRembrsmt, Box12CungressionMemberHealth);

            Write("Blanks", 485, 1, string.Empty);

            // Each indicator takes one character. DefValue "0" fills the slot only when the flag
            // formats to an empty string.
            bool StatutoryEmployeeIndicator = Get("StatutoryEmployeeIndicator").GetValueOrDefault();
            bool RetirementPlanIndicator = Get("RetirementPlanIndicator").GetValueOrDefault();
            bool ThirdPartySickPayIndicator = Get("ThirdPartySickPayIndicator").GetValueOrDefault();
            Write("StatutoryEmployeeIndicator", 486, 1, StatutoryEmployeeIndicator, DefValue: "0"); // W2-SE Write(StatutoryEmployeeIndicator)
            TotalForValidation(TotalType.Box13StatEmpYes, StatutoryEmployeeIndicator);
            Write("Blanks", 487, 1, string.Empty);
            Write("RetirementPlanIndicator", 488, 1, RetirementPlanIndicator, DefValue: "0"); // W2-RP Write(RetirementPlanIndicator)
            TotalForValidation(TotalType.Box13RetPlanYes, RetirementPlanIndicator);
            Write("ThirdPartySickPayIndicator", 489, 1, ThirdPartySickPayIndicator, DefValue: "0"); // W2-3P Write(ThirdPartySickPayIndicator)
            TotalForValidation(TotalType.Box13ThirdPartySickPayYes, ThirdPartySickPayIndicator);
            // Trailing blanks take the record from 490 to its final position, 512.
            Write("Blanks", 490, 23, string.Empty);
            // The RW line is closed before any RO fields are written, because RO fields start
            // again at position 1.
            WriteLine();
            // Optional "RO" records
            if (Get("CompanyHasOptionalRecords").GetValueOrDefault())
            {
                decimal Box8 = Get("AllocatedTips").GetValueOrDefault(); // Get(AllocatedTips)
                decimal Box12ss = Get("Box12A").GetValueOrDefault(); // Get(Box12A)
                // Box 12 codes A and B share one field. A = 10 and B = 5 writes 15 as
                // UncollectedTaxOnTips.
                Box12ss += Get("Box12B").GetValueOrDefault(); // Get(Box12A) + Get(Box12B)
                decimal Box12MedSavAcc = Get("Box12R").GetValueOrDefault(); // Get(Box12R)
                decimal Box12simpler = Get("Box12S").GetValueOrDefault(); // Get(Box12S)
                decimal Box12Qtlyadpt = Get("Box12T").GetValueOrDefault(); // Get(Box12T)
                decimal Box12sst = Get("Box12M").GetValueOrDefault(); // Get(Box12M)
                decimal Box12medTax = Get("Box12N").GetValueOrDefault(); // Get(Box12N)
                decimal Box12sr = Get("Box12Z").GetValueOrDefault(); // Get(Box12Z)
                decimal Box12Militarydependentcarebenef = Get("Box12CC").GetValueOrDefault(); // Get(Box12CC)
                decimal Box12incomeUnderSection409 = Get("Box12EE").GetValueOrDefault(); // Get(Box12EE)
                decimal Box12EmploymentTaxContrForHomeCaregiver = Get("Box12GG").GetValueOrDefault(); // Get(Box12GG)
                decimal Box12GolfCarttaxableGol = Get("Box12HH").GetValueOrDefault(); // Get(Box12HH)

                decimal Box5C = Get("PuertoRicoCommissions").GetValueOrDefault(); // Get(PuertoRicoCommissions)
                decimal Box5D = Get("PuertoRicoAllowances").GetValueOrDefault(); // Get(PuertoRicoAllowances)
                decimal Box5E = Get("PuertoRicoTips").GetValueOrDefault(); // Get(PuertoRicoTips)
                decimal Box5F = Get("PuertoRicoTaxWithheld").GetValueOrDefault(); // Get(PuertoRicoTaxWithheld)
                decimal Box11 = Get("RetirementFundAnnualContribution").GetValueOrDefault(); // Get(RetirementFundAnnualContribution)

                decimal Box5G = Get("VIGuamOtherTaxWithheld").GetValueOrDefault(); // Get(VIGuamOtherTaxWithheld)
                // Validations
                if (Box8 == 0 && Box12ss == 0 && Box12MedSavAcc == 0 && Box12simpler == 0 &&
                    Box12Qtlyadpt == 0 && Box12sst == 0 && Box12medTax == 0 && Box12sr == 0 && Box12Militarydependentcarebenef == 0 &&
                    Box12incomeUnderSection409 == 0 && Box12EmploymentTaxContrForHomeCaregiver == 0 && Box12GolfCarttaxableGol == 0 &&
                    Box5A == 0 && Box5C == 0 && Box5D == 0 && Box5E == 0 && Box5F == 0 && Box11 == 0 && Box5B == 0 && Box5G == 0)
                {
                    // RO data all zero: the RW record is already written, but no RO line follows
                    // and TotalROEmployees is unchanged.
                    return;
                }
                Write("RecordID", 1, 2, "RO");
                // The RO employee counter goes up only after the all-zero check passes, once per
                // RO record written.
                SetVariable("TotalROEmployees", VariableType.Integer, ((int)Get("TotalROEmployees") + 1).ToString());

                Write("Blanks", 3, 9, string.Empty);
                WriteMoney("AllocatedTips", 12, 11, Box8);
                TotalForValidation(TotalType.Box8AllocTips, Box8);
                WriteMoney("UncollectedTaxOnTips", 23, 11, Box12ss);
                TotalForValidation(TotalType.Box12AAUncollTaxOnTips, Box12ss);
                WriteMoney("MedicalSavingsAccount", 34, 11, Box12MedSavAcc);
                TotalForValidation(TotalType.Box12RMedSavingAcc, Box12MedSavAcc);
                WriteMoney("SimpleRetirement", 45, 11, Box12simpler); // Write(Box12simpler)
                TotalForValidation(TotalType.Box12SSimplErrRetire, Box12simpler);
                WriteMoney("QualifiedAdoption", 56, 11, Box12Qtlyadpt); // Write(Box12Qtlyadpt)
                TotalForValidation(TotalType.Box12TAdoption, Box12Qtlyadpt);

                WriteMoney("UncollectedSocialSecurity", 67, 11, Box12sst); // Write(Box12sst)
                TotalForValidation(TotalType.Box12MSSTaxonTip, Box12sst);

                WriteMoney("UncollectedMedicare", 78, 11, Box12medTax); // Write(Box12medTax)
                TotalForValidation(TotalType.Box12MMedTaxonTips, Box12medTax);

                WriteMoney("IncomeUnderPlan409a", 89, 11, Box12sr); // Write(Box12sr)
                TotalForValidation(TotalType.Box12Q409aDefer, Box12sr);

                Write("Blanks", 100, 11, string.Empty);

                WriteMoney("DesignatedRoth457b", 111, 11, Box12incomeUnderSection409); // Write(Box12incomeUnderSection409)
                TotalForValidation(TotalType.Box12DesigRoth457b, Box12incomeUnderSection409);

                WriteMoney("ReportedIncomeFromQualifiedEquityGrants", 122, 11, Box12EmploymentTaxContrForHomeCaregiver); // Write(Box12EmploymentTaxContrForHomeCaregiver)
                TotalForValidation(TotalType.Box12GGQualifiedEquityGrants, Box12EmploymentTaxContrForHomeCaregiver);

                WriteMoney("ReportedAggregateDeferralsUnderSection83", 133, 11, Box12GolfCarttaxableGol); // Write(Box12GolfCarttaxableGol)
                TotalForValidation(TotalType.Box12HHGolfCartGolfLes, Box12GolfCarttaxableGol);

                // Blanks cover 144 through 274, so PuertoRicoWages starts at 275.
                Write("Blanks", 144, 131, string.Empty);

                WriteMoney("PuertoRicoWages", 275, 11, Box5A); // Write(Box5A)
                TotalForValidation(TotalType.Box5APuertoRicoWages, Box5A);

                WriteMoney("PuertoRicoCommissions", 286, 11, Box5C); // Write(Box5C)
                TotalForValidation(TotalType.Box5CPuertoRicoCommissions, Box5C);

                WriteMoney("PuertoRicoAllowances", 297, 11, Box5D); // Write(Box5D)
                TotalForValidation(TotalType.Box5DPuertoRicoAllowances, Box5D);

                WriteMoney("PuertoRicoTips", 308, 11, Box5E); // Write(Box5E)
                TotalForValidation(TotalType.Box5EPuertoRicoTips, Box5E);

                // The Puerto Rico total adds wages, commissions, allowances and tips but leaves
                // out the tax withheld in Box5F. For example, 1000 + 200 + 50 + 25 gives 1275.
                var PRTotalIncome = (Box5A + Box5C + Box5D + Box5E);
                WriteMoney("PuertoRicoTotalIncome", 319, 11, PRTotalIncome);
                TotalForValidation(TotalType.Box5PuertoRicoTotalIncome, PRTotalIncome);

                WriteMoney("PuertoRicoTaxWithheld", 330, 11, Box5F); // Write(Box5F)
                TotalForValidation(TotalType.Box5FPuertoRicoTax, Box5F);

                WriteMoney("RetirementFundAnnualContribution", 341, 11, Box11); // Write(Box11)
                TotalForValidation(TotalType.Box11RetirmentC, Box11);

                Write("Blanks", 352, 11, string.Empty);

                WriteMoney("VIGuamOtherWages", 363, 11, Box5B); // Write(Box5B)
                TotalForValidation(TotalType.Box5BVIGuamOtherWages, Box5B);

                WriteMoney("VIGuamOtherTaxWithheld", 374, 11, Box5G); // Write(Box5G)
                TotalForValidation(TotalType.Box5GVIGuamOtherTax, Box5G);
                // Trailing blanks take the RO record from 385 to its final position, 512, the same
                // length as the RW record.
                Write("Blanks", 385, 128, string.Empty);
                WriteLine();
            }
        }


    }
}
#pragma warning restore CA1303
