/*
 * Builds IRS e-file documents from data rows: each row is pushed onto the shared dataStack, its
 * fields are read through the Get* helpers, and it is popped before the next row. The Form 8974
 * path first gathers rows into Eighty974Info objects, each with nested payroll tax election rows.
 * It then turns each one into an IRS8974 through fluent builders, giving each a running document
 * index. Schedule R rows from the data provider are split into outside clients and the filer's own
 * employees, and summed field by field into allocation totals; per-client builder failures become
 * entries in Errors instead of stopping the run. WriteCA1095 builds one submission per company,
 * each holding a 1094-C and its 1095-Cs, and serializes the whole transmission to the writer.
 */
using Syvetix.EFP.EFileBuilders.CA1095.XSDObjects.CSeries;
using TORVORIO.Messaging.Objects.Nine4x.Nine41;
using Syvetix.EFP.EFileBuilders.Nine41.XSDObjects;
using Syvetix.EFP.Extensions;
using Syvetix.EFP.Nine41Classes.Eighty974s;
using Syvetix.EFP.Nine41Classes.Eighty974s.TestData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using XmlExecutor;

namespace Syvetix.EFP
{
    public partial class EFileCreatorText : EFileCreator
    {
        protected Dictionary<string, string> currentFriendlyRow;
        protected int outputLine;
        protected bool noCRLF;

        /// <summary>
        /// Returns one built IRS8974 per gathered row, in gathering order; with no rows it returns
        /// an empty list, never null.
        /// </summary>
        protected IEnumerable<IRS8974> Get8974s()
        {
            List<IRS8974> eighty974s = new List<IRS8974>();
            IEnumerable<Eighty974Info> eighty974Infos = Gather8974s();
            if (eighty974Infos.Count() > 0)
            {
                // The index starts at 0 and rises once per form, so three rows get default
                // document IDs built from 0, 1 and 2.
                int idx = 0;
                foreach (var eighty974Info in eighty974Infos)
                {
                    eighty974s.Add(Build8974(eighty974Info, idx++));
                }
            }
            return eighty974s;
        }

        #region Form 8974 Build Methods
        /// <summary>
        /// Reads the company ID from whatever row is current when called, then fills each
        /// Eighty974Info while its own row sits on top of the stack.
        /// </summary>
        private IEnumerable<Eighty974Info> Gather8974s()
        {
            string companyID = GetString("CompanyID");
            List<Eighty974Info> eighty974s = new List<Eighty974Info>();
            // Don't defer (IEnumerable) the execution of the Load all method.
            // This is because we use the stack.
            foreach (var dataItem in Eighty974TestData.Eighty974s(companyID))
            {
                // The Get* calls below are made while this row is pushed; it must be popped before
                // the next iteration.
                dataStack.Push(dataItem);

                // The ID is read before the initializer runs because
                // GatherEmployerPayrollTaxElections pushes and pops its own rows in the middle of
                // it. Those nested pushes must balance so the later GetDecimal and GetBool calls
                // read this row again.
                int eighty974ID = GetInt("Eighty974ID");
                var eighty974 = new Eighty974Info
                {
                    CompanyID = GetString("CompanyID"),
                    Eighty974ID = GetInt("Eighty974ID"),
                    EIN = GetString("EIN"),
                    BusinessNameLine1 = GetString("BusinessNameLine1"),
                    EmployerPayrollTaxElections = GatherEmployerPayrollTaxElections(eighty974ID),
                    MaximumAllowablePayrollTaxCredit = GetDecimal("MaximumAllowablePayrollTaxCredit"),
                    SocialSecurityTaxAmount = GetDecimal("SocialSecurityTaxAmount"),
                    SocialSecurityTipsTaxAmount = GetDecimal("SocialSecurityTipsTaxAmount"),
                    AdjustedSocialSecurityTax = GetDecimal("AdjustedSocialSecurityTax"),
                    ThirdPartyPayerOfSickPay = GetBool("ThirdPartyPayerOfSickPay"),
                    Section3121qNoticeAndDemand = GetBool("Section3121qNoticeAndDemand"),
                    PayrollTaxCreditAmount = GetDecimal("PayrollTaxCreditAmount")
                };

                eighty974s.Add(eighty974);
                dataStack.Pop();
            }

            return eighty974s;
        }

        /// <summary>
        /// Maps one gathered Eighty974Info onto an Eighty974Builder; the index only feeds the
        /// default document ID.
        /// </summary>
        private IRS8974 Build8974(Eighty974Info eighty974, int index)
        {
            // The total is derived rather than read: wages 1200.50 plus tips 300.25 gives 1500.75
            // for the total social security tax on wages and tips.
            decimal totalSocialSecurityTax = eighty974.SocialSecurityTaxAmount +
                eighty974.SocialSecurityTipsTaxAmount;

            var builder = new EFileBuilders.Nine41.Builders.Eighty974Builder()
                .WithDefaultDocumentID(index)
                .WithEIN(eighty974.EIN)
                .WithBusinessName(GetBusinessName(eighty974))
                .WithEmployerPayrollTaxElections(GetEmployerPayrollTaxElections(eighty974))
                .WithMaximumAllowablePayrollTaxCredit(eighty974.MaximumAllowablePayrollTaxCredit)
                .WithSocialSecurityTaxAmount(eighty974.SocialSecurityTaxAmount)
                .WithTaxOnSocialSecurityTipsAmount(eighty974.SocialSecurityTipsTaxAmount)
                .WithTotalSocialSecurityTaxOnWagesAndTipsAmount(totalSocialSecurityTax)
                .WithAdjustedSocialSecurityTaxOnWagesAndTipsAmount(eighty974.AdjustedSocialSecurityTax);

            // The third-party sick pay and section 3121(q) markers are set only when their flags
            // are true; a false flag adds nothing to the builder.
            if (eighty974.ThirdPartyPayerOfSickPay)
            {
                builder.AsThirdPartyPayerOfSickPay();
            }

            if (eighty974.Section3121qNoticeAndDemand)
            {
                builder.AsReceivedSection3121qNoticeAndDemand();
            }

            builder.WithPayrollTaxCreditAmount(eighty974.PayrollTaxCreditAmount);

            return builder.Build();
        }

        /// <summary>
        /// Loads the election rows for one 8974 ID into a list so the stack work finishes before
        /// the caller's row is read again.
        /// </summary>
        private IEnumerable<EmployerPayrollTaxElectionInfo> GatherEmployerPayrollTaxElections(int eighty974ID)
        {
            List<EmployerPayrollTaxElectionInfo> employerPayrollTaxElections = new List<EmployerPayrollTaxElectionInfo>();
            // Don't defer (IEnumerable) the execution of the Load all method.
            // This is because we use the stack.
            foreach (var dataItem in Eighty974TestData.EmployerPayrollTaxElections(eighty974ID))
            {
                // Each election row is pushed over the enclosing 8974 row and popped after its
                // fields are copied, restoring the 8974 row on top.
                dataStack.Push(dataItem);

                var employerPayrollTaxElection = new EmployerPayrollTaxElectionInfo
                {
                    Eighty974ID = GetInt("Eighty974ID"),
                    EndDate = GetDateTime("EndDate"),
                    ReturnType = GetString("ReturnType"),
                    ReturnFiledDate = GetDateTime("ReturnFiledDate"),
                    GroupMemberEIN = GetString("GroupMemberEIN"),
                    PayrollTaxCreditAllocatedAmount = GetDecimal("PayrollTaxCreditAllocatedAmount"),
                    PriorPayrollTaxCreditAmount = GetDecimal("PriorPayrollTaxCreditAmount"),
                    RemainingPayrollTaxCreditAmount = GetDecimal("RemainingPayrollTaxCreditAmount"),
                };

                employerPayrollTaxElections.Add(employerPayrollTaxElection);
                dataStack.Pop();
            }

            return employerPayrollTaxElections;
        }

        private BusinessNameType GetBusinessName(Eighty974Info eighty974)
        {
            return new EFileBuilders.Nine41.Builders.BusinessNameBuilder()
                    .WithBusinessNameLine1(eighty974.BusinessNameLine1)
                    .Build();
        }

        /// <summary>
        /// Converts each gathered election into a builder-made group, keeping their order; an 8974
        /// with no elections yields an empty list.
        /// </summary>
        private List<IRS8974TypeEmployerPayrollTaxElectionGrp> GetEmployerPayrollTaxElections(Eighty974Info eighty974)
        {
            List<IRS8974TypeEmployerPayrollTaxElectionGrp> payrollTaxElections = new List<IRS8974TypeEmployerPayrollTaxElectionGrp>();
            foreach (var element in eighty974.EmployerPayrollTaxElections)
            {
                var builder = new EFileBuilders.Nine41.Builders.EmployerPayrollTaxElectionBuilder()
                    .WithEndDate(element.EndDate)
                    .WithReturnType(element.ReturnType)
                    .WithReturnFiledDate(element.ReturnFiledDate);

                // The group member EIN is passed only when it is non-null and non-empty, so blank
                // values leave that element unset rather than setting an empty one.
                if (!string.IsNullOrEmpty(element.GroupMemberEIN))
                {
                    builder.WithGroupMemberEIN(element.GroupMemberEIN);
                }

                builder.WithPayrollTaxCreditAllocatedAmount(element.PayrollTaxCreditAllocatedAmount)
                        .WithPriorPayrollTaxCreditAmount(element.PriorPayrollTaxCreditAmount);
                builder.WithRemainingCreditAmount(element.RemainingPayrollTaxCreditAmount);

                payrollTaxElections.Add(builder.Build());
            }

            return payrollTaxElections;
        }
        #endregion

        #region Schedule R Build methods
        /// <summary>
        /// Returns null when the company has no Schedule R rows, so callers must handle a missing
        /// schedule.
        /// </summary>
        protected IRS941ScheduleR GetScheduleR()
        {
            IRS941ScheduleR scheduleR = null;
            IEnumerable<Form941ScheduleRInfo> scheduleRInfos = GatherScheduleRs();
            if (scheduleRInfos.Count() > 0)
            {
                // Rows are split on YourEmployee. The total section is summed over all rows, so
                // each total equals the client subtotal plus the employee aggregate. For example,
                // client wages of 5000 and employee wages of 2000 give a total of 7000.
                IEnumerable<Form941ScheduleRInfo> scheduleYourEmployees = scheduleRInfos.Where(r => r.YourEmployee);
                IEnumerable<Form941ScheduleRInfo> scheduleROtherClients = scheduleRInfos.Where(r => !r.YourEmployee);
                // The filer type is read once and used both for the schedule header and to decide
                // whether each client entry carries a wage type.
                ItemChoiceType10 filerType = GetFilerType();

                scheduleR = new EFileBuilders.Nine41.Builders.ScheduleRBuilder()
                    .WithDefaultDocumentID()
                    .WithDefaultDocumentName()
                    .WithFilerType(filerType)
                    .WithClientInformation(GetClientInformation(scheduleROtherClients, filerType))
                    .WithSubtotalForClients(GetScheduleRAllocation(scheduleROtherClients))
                    .WithAggregateForEmployees(GetScheduleRAllocation(scheduleYourEmployees))
                    .WithTotalAggregateAndClientInfo(GetScheduleRAllocation(scheduleRInfos))
                    .Build();
            }
            return scheduleR;
        }

        /// <summary>
        /// Reads all Schedule R rows for the current company into a list, pushing each row while
        /// its fields are copied.
        /// </summary>
        private IEnumerable<Form941ScheduleRInfo> GatherScheduleRs()
        {
            string companyID = GetString("CompanyID");
            List<Form941ScheduleRInfo> scheduleRs = new List<Form941ScheduleRInfo>();
            var dbScheduleRs = dataProvider.Company941ScheduleRs(companyID);
            // The for loop statement cannot operate on variables of type 'IEnumerable<Dictionary<string, object>>' because 
            // 'IEnumerable<Dictionary<string, object>>' does not contain a public instance definition for 'GetEnumerator'
            // So an explicit cast is required
            foreach (var dataItem in (IEnumerable<Dictionary<string, object>>)dbScheduleRs)
            {
                // Pushing makes this row the source for the Get* calls in the initializer; the
                // matching pop follows the Add.
                dataStack.Push(dataItem);

                var scheduleR = new Form941ScheduleRInfo
                {
                    ClientCompanyID = GetString("ClientCompanyID"),
                    ClientEIN = GetString("ClientEIN"),
                    TypeOfWages = GetString("TypeOfWages"),
                    ClientTotalEmployees = GetInt("ClientTotalEmployees"),
                    ClientTotalWages = GetDecimal("ClientTotalWages"),
                    ClientTotalWithheld = GetDecimal("ClientTotalWithheld"),
                    TotalQualifiedSickLeaveWages = GetDecimal("TotalQualifiedSickLeaveWages"),
                    TotalQualifiedFamilyLeaveWages = GetDecimal("TotalQualifiedFamilyLeaveWages"),
                    ClientTotalSSMCTaxes = GetDecimal("ClientTotalSSMCTaxes"),
                    TotalTaxOnUnreportedTips = GetDecimal("TotalTaxOnUnreportedTips"),
                    TotalPayrollTaxCreditAmount = GetDecimal("TotalPayrollTaxCreditAmount"),
                    TotalNonrefundableSickAndFamilyLeaveCredit = GetDecimal("TotalNonrefundableSickAndFamilyLeaveCredit"),
                    TotalNonrefundableEmployeeRetentionCredit = GetDecimal("TotalNonrefundableEmployeeRetentionCredit"),
                    ClientTotalLiability = GetDecimal("ClientTotalLiability"),
                    ClientTotalPayments = GetDecimal("ClientTotalPayments"),
                    TotalRefundableSickAndFamilyLeaveCredit = GetDecimal("TotalRefundableSickAndFamilyLeaveCredit"),
                    TotalRefundableEmployeeRetentionCredit = GetDecimal("TotalRefundableEmployeeRetentionCredit"),
                    TotalForm7200TotalQuarterlyAdvancesReceived = GetDecimal("TotalForm7200TotalQuarterlyAdvancesReceived"),
                    TotalQualifiedHealthPlanExpensesAndSickLeaveWages = GetDecimal("TotalQualifiedHealthPlanExpensesAndSickLeaveWages"),
                    TotalQualifiedHealthPlanExpensesAndFamilyLeaveWages = GetDecimal("TotalQualifiedHealthPlanExpensesAndFamilyLeaveWages"),
                    TotalQualifiedEmployeeRetentionCreditWages = GetDecimal("TotalQualifiedEmployeeRetentionCreditWages"),
                    TotalQualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages = GetDecimal("TotalQualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages"),
                    Total941Lines5a5bColumn2 = GetDecimal("Total941Lines5a5bColumn2"),
                    YourEmployee = GetBool("YourEmployee")
                };

                scheduleRs.Add(scheduleR);
                dataStack.Pop();
            }

            return scheduleRs;
        }

        /// <summary>
        /// A missing TypeOfFiler records a validation error but does not stop the method, which
        /// still reads and casts the value. Any integer casts to the enum, including values with no
        /// named member.
        /// </summary>
        private ItemChoiceType10 GetFilerType()
        {
            if (!IfExists("TypeOfFiler"))
            {
                Errors.Add(new EFPError("Type of Filer is required.", EFPErrorType.Validation, companyID: GetString("CompanyID")));
            }
            return (ItemChoiceType10)GetInt("TypeOfFiler");
        }

        /// <summary>
        /// Builds one client entry per row. A row whose builder throws a missing or invalid value
        /// exception is left out of the list, and its failure is reported against that client's
        /// company ID.
        /// </summary>
        private List<IRS941ScheduleRTypeClientInformationGrp> GetClientInformation(
            IEnumerable<Form941ScheduleRInfo> scheduleRClients,
            ItemChoiceType10 typeOfFiler)
        {
            List<IRS941ScheduleRTypeClientInformationGrp> clientInformationList = new List<IRS941ScheduleRTypeClientInformationGrp>();
            foreach (var client in scheduleRClients)
            {
                try
                {
                    var builder = new EFileBuilders.Nine41.Builders.ClientInformationBuilder()
                    .WithEIN(client.ClientEIN);

                    // A wage type is attached only for a single-employer filer; other filer types
                    // send client entries without it.
                    if (typeOfFiler == (ItemChoiceType10)ItemChoiceType10.SingleEmployer) // Single Employer
                    {
                        builder.WithWageType(client.TypeOfWages);
                    }

                    // Each client's allocation reuses the shared summing method over a one-element
                    // list, so its figures are that row's own values.
                    builder.WithClientAllocation(GetScheduleRAllocation(new List<Form941ScheduleRInfo>() { client }));
                    clientInformationList.Add(builder.Build());
                }
                catch (EFileBuilders.Core.Exceptions.MissingValueException ex)
                {
                    // The exception message is placed directly into the text as the field name.
                    string error = $"The required field {ex.Message} is missing.";
                    AddScheduleRValidationError(error, client.ClientCompanyID);
                }
                catch (EFileBuilders.Core.Exceptions.InvalidValueException ex)
                {
                    // The invalid value is quoted as given, and the field name is passed through
                    // the Phrasify and ToTitleCase extensions before being placed in the text.
                    string error = $"{ex.Value} is an invalid {ex.Field.Phrasify().ToTitleCase()}.";
                    AddScheduleRValidationError(error, client.ClientCompanyID);
                }
            }
            return clientInformationList;
        }

        /// <summary>
        /// Sums every numeric field across the given rows into one allocation. An empty sequence
        /// gives zeros throughout, and Enumerable.Sum throws OverflowException instead of wrapping
        /// if a total exceeds its type.
        /// </summary>
        private ScheduleRAllocationType GetScheduleRAllocation(IEnumerable<Form941ScheduleRInfo> scheduleRs)
        {
            return new EFileBuilders.Nine41.Builders.AllocationBuilder()
                .WithEmployeeCount(scheduleRs.Sum(r => r.ClientTotalEmployees))
                .WithWages(scheduleRs.Sum(r => r.ClientTotalWages))
                .WithFederalIncomeTaxWithheld(scheduleRs.Sum(r => r.ClientTotalWithheld))
                .WithQualifedSickLeaveWages(scheduleRs.Sum(r => r.TotalQualifiedSickLeaveWages))
                .WithQualifiedFamilyLeaveWages(scheduleRs.Sum(r => r.TotalQualifiedFamilyLeaveWages))
                .WithTotalSocialSecurityMedicareTaxes(scheduleRs.Sum(r => r.ClientTotalSSMCTaxes))
                .WithTaxDueOnUnreportedTips(scheduleRs.Sum(r => r.TotalTaxOnUnreportedTips))
                .WithPayrollTaxCreditAmount(scheduleRs.Sum(r => r.TotalPayrollTaxCreditAmount))
                .WithNonrefundableCreditForQualifiedSickAndFamilyLeaveWages(scheduleRs.Sum(r => r.TotalNonrefundableSickAndFamilyLeaveCredit))
                .WithNonrefundableEmployeeRetentionCredit(scheduleRs.Sum(r => r.TotalNonrefundableEmployeeRetentionCredit))
                .WithTotalTaxes(scheduleRs.Sum(r => r.ClientTotalLiability))
                .WithTotalPayments(scheduleRs.Sum(r => r.ClientTotalPayments))
                .WithRefundableCreditForQualifiedSickAndFamilyLeaveWages(scheduleRs.Sum(r => r.TotalRefundableSickAndFamilyLeaveCredit))
                .WithRefundableEmployeeRetentionCredit(scheduleRs.Sum(r => r.TotalRefundableEmployeeRetentionCredit))
                .WithTotalAdvancesFromForm7200(scheduleRs.Sum(r => r.TotalForm7200TotalQuarterlyAdvancesReceived))
                .WithQualifiedSickLeaveHealthPlanExpenses(scheduleRs.Sum(r => r.TotalQualifiedHealthPlanExpensesAndSickLeaveWages))
                .WithQualifiedFamilyLeaveHealthPlanExpenses(scheduleRs.Sum(r => r.TotalQualifiedHealthPlanExpensesAndFamilyLeaveWages))
                .WithQualifiedWagesForEmployeeRetentionCredit(scheduleRs.Sum(r => r.TotalQualifiedEmployeeRetentionCreditWages))
                .WithQualifiedWagesForEmployeeRetentionCreditHealthPlanExpenses(scheduleRs.Sum(r => r.TotalQualifiedHealthPlanExpensesFromEmployeeRetentionCreditWages))
                .WithTotalTaxOnSocialSecurityWagesAndTips(scheduleRs.Sum(r => r.Total941Lines5a5bColumn2))
                .Build();
        }

        /// <summary>
        /// Tags the error with both the filing company and the client company, using the Schedule
        /// error type rather than Validation.
        /// </summary>
        private void AddScheduleRValidationError(string message, string clientCompanyID)
        {
            string companyID = GetString("CompanyID");
            Errors.Add(new EFPError(message, EFPErrorType.Schedule, companyID: companyID, clientCompanyID: clientCompanyID));
        }

        #endregion

        /// <summary>Write a CA 1095-C.</summary>
        [Method("Write a CA 1095-C")]
        [Jurisdiction("US-CA")]
        public void WriteCA1095()
        {
            HealthCareReturn109495CTransmissionType transmission = GetTransmission();
            // The whole transmission is built in memory first and written only once, as a single
            // serialized string.
            writer.Write(transmission.Serialize());
        }

        private HealthCareReturn109495CTransmissionType GetTransmission()
        {
            return new EFileBuilders.CA1095.Builders.CSeries.TransmissionBuilder()
                .WithDefaultSchemaVersion()
                .WithSubmissions(GetSubmissions())
                .Build();
        }


        /// <summary>
        /// Each company from ForEachCompany becomes one submission, numbered from 1 upward in
        /// return header order.
        /// </summary>
        private IEnumerable<HealthCareReturn109495CSubmissionType> GetSubmissions()
        {
            List<HealthCareReturn109495CSubmissionType> submissions = new List<HealthCareReturn109495CSubmissionType>();
            int submissionIdx = 1;
            foreach (var dataItem in ForEachCompany())
            {
                // The company row stays pushed while the 1095-Cs, the 1094-C and the return header
                // are built, since each of them reads from the current row.
                dataStack.Push(dataItem);

                IEnumerable<IRSForm1095CType> form1095s = GetForm1095s();
                // The 1094-C records how many 1095-Cs were produced for this company, so the forms
                // must be gathered before the 1094-C is built.
                IRSForm1094CType form1094c = GetForm1094C(form1095s.Count());

                HealthCareReturn109495CSubmissionType submission = new EFileBuilders.CA1095.Builders.CSeries.SubmissionBuilder()
                    .WithReturnHeader(GetReturnHeader(submissionIdx++))
                    .WithForm1094C(form1094c)
                    .WithForm1095Cs(form1095s)
                    .Build();
                submissions.Add(submission);
                dataStack.Pop();
            }

            return submissions;
        }

        private IRSForm1094CType GetForm1094C(int numberOf1095s)
        {
            // The corrected flag is read once and drives both the indicator on the form and
            // whether original submission details are added.
            bool isCorrectedform1094C = GetBool("Corrected1094Indicator");
            var builder = new EFileBuilders.CA1095.Builders.CSeries.Form1094CBuilder()
                .WithDocumentID("1094C")
                .WithCorrectedIndicator(isCorrectedform1094C)
                .WithEmployerInformation(GetEmployerInformation())
                .WithForm1095Count(numberOf1095s);

            // Original submission information is attached only to corrected filings; an original
            // filing is built without it.
            if (isCorrectedform1094C)
            {
                builder.WithOriginalSubmittedSubmissionInformation(GetOriginalSubmissionInformation());
            }

            return builder.Build();
        }
    }
}
