/*
 * Supplies the fixed catalog of built-in reports that the report center offers. A single static
 * method builds a fresh list on each call and fills it with one DefaultReportDTO per report,
 * grouped into the Activity, Results, Invoice and Epidemiology categories. Each entry ties a
 * ReportTypeEnum value to a category, a display name taken from ReportStrings, a Position number
 * and, for many entries, a HaveFax flag. No state is kept between calls, so a caller may change or
 * reorder the list it gets back without touching any later result.
 */
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;
using MIVITIX.Core.Shared.Enums;
using Aoe;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.ReportCenter
{
    /// <summary>
    /// Holds no fields; the whole catalog is produced inside GetList, so the type acts only as a
    /// container for that method.
    /// </summary>
    public class DefaultReports
    {
        /// <summary>
        /// Does no work, and GetList is static, so nothing requires an instance to obtain the
        /// catalog.
        /// </summary>
        public DefaultReports()
        {

        }

        /// <summary>
        /// Appends entries in region order and numbers Position within each category rather than
        /// across the list, so Position 1 appears once in each of Activity, Results, Invoice and
        /// Epidemiology.
        /// </summary>
        public static List<DefaultReportDTO> GetList()
        {
            // A new list, with new DTO objects, is created on every call, so edits one caller
            // makes to its copy cannot show up in another caller's copy.
            var result = new List<DefaultReportDTO>();

            #region Activity

            // Activity entries count Position upward within this category. The order, standing
            // order, requisition and reference lab requisition entries set HaveFax to true, while
            // the phlebotomy schedule and draw list entries further down set it to false
            // explicitly.
            result.Add(new DefaultReportDTO
            {
                Id = 1,
                Report = ReportTypeEnum.Order_Log,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_OrderLog,
                Position = 1,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 2,
                Report = ReportTypeEnum.StandingOrder_Log,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_StandingOrderLog,
                Position = 2,
                HaveFax = true,
            });
            // The standing order log and its details and Rev variants take consecutive Positions 2
            // to 4, each with its own ReportTypeEnum value and display string.
            result.Add(new DefaultReportDTO
            {
                Id = 3,
                Report = ReportTypeEnum.StandingOrder_Log_Details,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_StandingOrderLogDetails,
                Position = 3,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 4,
                Report = ReportTypeEnum.StandingOrder_Log_Rev,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_StandingOrderLogRev,
                Position = 4,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 5,
                Report = ReportTypeEnum.Requisition_Log,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_RequisitionLog,
                Position = 5,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 6,
                Report = ReportTypeEnum.Requisition_Detailed_Log,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_RequisitionDetailed,
                Position = 6,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 7,
                Report = ReportTypeEnum.ReferenceLab_RequisitionForm,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_ReferenceLabRequisitionForm,
                Position = 7,
                HaveFax = true,
            });
            // The phlebotomy entries stay in the Activity category but switch HaveFax to false,
            // unlike the log and requisition entries above them.
            result.Add(new DefaultReportDTO
            {
                Id = 5,
                Report = ReportTypeEnum.Activity_PhlebotomySheduleReport,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_PhlebotomyShedule,
                Position = 8,
                HaveFax = false,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 6,
                Report = ReportTypeEnum.Activity_PhlebotomySheduleReportRev,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_PhlebotomySheduleDetailed,
                Position = 8,
                HaveFax = false,

            });
            // The draw list entry is the last Activity entry and takes Position 10, the highest
            // Position in that category.
            result.Add(new DefaultReportDTO
            {
                Id = 7,
                Report = ReportTypeEnum.Activity_DrawList,
                Category = ReportDefaultCategory.Activity,
                DisplayName = ReportStrings.Report_PhlebotomyDrawlist,
                Position = 10,
                HaveFax = false,
            });
            #endregion
            #region Results
            // Results entries start their own Position count at 1. The Part 2 region adds two more
            // Results entries at Positions 12 and 13, continuing after the Toxicology entry's 11.
            result.Add(new DefaultReportDTO
            {
                Id = 8,
                Report = ReportTypeEnum.Result_LaboratoryResults,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_LaboratoryResultsFull,
                Position = 1,
                HaveFax = true,
            });
            // The all-results and critical-results abnormal summaries follow the same pattern.
            // Each is a Results entry with fax enabled, and they differ only in report type,
            // display string and adjacent Positions 2 and 3.
            result.Add(new DefaultReportDTO
            {
                Id = 9,
                Report = ReportTypeEnum.Result_AbnormalSummaryAll,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_AbnormalSummaryAllResults,
                Position = 2,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 10,
                Report = ReportTypeEnum.Result_AbnormalSummaryCritical,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_AbnormalSummaryCriticalResults,
                Position = 3,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 11,
                Report = ReportTypeEnum.Result_CumulativeResult,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_CumulativeResult,
                Position = 4,
                HaveFax = true,
            });
            // HaveFax is not set here, so this entry keeps whatever default DefaultReportDTO gives
            // that property, instead of the true that its neighbours set.
            result.Add(new DefaultReportDTO
            {
                Id = 12,
                Report = ReportTypeEnum.Result_CumulativeResultWithGraph,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_CumulativeResultwithGraph,
                Position = 5,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 13,
                Report = ReportTypeEnum.Result_PendingResult,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_PendingResult,
                Position = 6,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 14,
                Report = ReportTypeEnum.Result_LoadList,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_LoadList,
                Position = 7,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 15,
                Report = ReportTypeEnum.Result_SendOut,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_SendOut,
                Position = 8,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 16,
                Report = ReportTypeEnum.Result_MicrobiologyResult,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_MicrobiologyResult,
                Position = 9,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 17,
                Report = ReportTypeEnum.Result_PathologyResult,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_PathologyResult,
                Position = 10,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 18,
                Report = ReportTypeEnum.Result_ToxicologyResult,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_ToxicologyResults,
                Position = 11,
                HaveFax = true,
            });

            #endregion

            #region Invoicing
            // Invoice entries skip Position 4 at this point. It is taken by the per-diem advanced
            // invoice added at the end of this region, so this region's Positions appear in the
            // list as 1, 2, 3, 5, 6, 7, 8, 9, 10, 11, 4, and list order differs from Position
            // order.
            result.Add(new DefaultReportDTO
            {
                Id = 19,
                Report = ReportTypeEnum.Invoicing_ClientInvoice,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_ClientInvoice,
                Position = 1,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 20,
                Report = ReportTypeEnum.Invoicing_PatientInvoice,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_PatientInvoice,
                Position = 2,
                HaveFax = true,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 21,
                Report = ReportTypeEnum.Invoicing_PerDiemInvoice,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_PerDiemInvoice,
                Position = 3,
                HaveFax = true,
            });
            // Category is Invoice even though the report type name starts with Localization_, so
            // an enum name's prefix and the entry's Category need not match.
            result.Add(new DefaultReportDTO
            {
                Id = 23,
                Report = ReportTypeEnum.Localization_LOS_CollectionLetter,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_CollectionLetter,
                Position = 5,
                HaveFax = true,
            });
            // This entry omits HaveFax, while the missing-information entry that follows it sets
            // the flag to true.
            result.Add(new DefaultReportDTO
            {
                Id = 24,
                Report = ReportTypeEnum.Invoicing_ConsolidateLetter,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_ConsolidateLetter,
                Position = 6,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 25,
                Report = ReportTypeEnum.Invoicing_MissingInformationByClient,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_MissingInformationByClient,
                Position = 7,
                HaveFax = true,
            });
            // From here to the end of the Invoice region, no entry sets HaveFax, so each one takes
            // the DTO's default value for it.
            result.Add(new DefaultReportDTO
            {
                Id = 26,
                Report = ReportTypeEnum.Invoicing_SalesCommissionReport,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_SalesCommision,
                Position = 8,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 26,
                Report = ReportTypeEnum.Invoicing_CommisionSummaryReport,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_SalesCommisionSummary,
                Position = 9,
            });
            // The client and patient statement entries take Positions 10 and 11 and use their own
            // ReportTypeEnum values and display strings.
            result.Add(new DefaultReportDTO
            {
                Id = 27,
                Report = ReportTypeEnum.Invoicing_ClientStatenebt,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_StatementClient,
                Position = 10,
            });
            result.Add(new DefaultReportDTO
            {
                Id = 28,
                Report = ReportTypeEnum.Invoicing_PatientStatenebt,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_StatementsPatient,
                Position = 11,
            });

            // Takes Position 4 in the Invoice category, the slot skipped earlier in this region,
            // even though it is added after the Position 11 entry.
            result.Add(new DefaultReportDTO
            {
                Id = 34,
                Report = ReportTypeEnum.Invoicing_PerdiemInvoiceAdvanced,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_PerDiemAdvancedInvoice,
                Position = 4
            });
            #endregion
            #region Epidemiology
            // Epidemiology entries use Positions 1, 2 and 4, and none of them sets HaveFax.
            result.Add(new DefaultReportDTO
            {
                Id = 29,
                Report = ReportTypeEnum.Epidemiological_ClientCoversheet,
                Category = ReportDefaultCategory.Epidemiology,
                DisplayName = ReportStrings.Report_ClientCoverSheet,
                Position = 1
            });
            result.Add(new DefaultReportDTO
            {
                Id = 30,
                Report = ReportTypeEnum.Epidemiological_PatientCoversheet,
                Category = ReportDefaultCategory.Epidemiology,
                DisplayName = ReportStrings.Report_PatientCoverSheet,
                Position = 2
            });
            result.Add(new DefaultReportDTO
            {
                Id = 32,
                Report = ReportTypeEnum.Epidemiological_EpidemiologyReports,
                Category = ReportDefaultCategory.Epidemiology,
                DisplayName = ReportStrings.Report_EpidemiologyReports,
                Position = 4
            });
            #endregion

            #region Part 2


            // Part 2 entries form no category of their own; each joins Results or Invoice through
            // its Category value. This worksheet entry goes into Results at Position 12, right
            // after Toxicology's 11.
            result.Add(new DefaultReportDTO
            {
                Id = 33,
                Report = ReportTypeEnum.WorkSheet_NewWorkSheet,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_WorkSheet,
                Position = 12
            });
            // The report type carries an Invoicing_ prefix, but Category places this entry in
            // Results, at Position 13 with fax enabled.
            result.Add(new DefaultReportDTO
            {
                Id = 34,
                Report = ReportTypeEnum.Invoicing_OrderDetails,
                Category = ReportDefaultCategory.Results,
                DisplayName = ReportStrings.Report_OrderDetails,
                Position = 13,
                HaveFax = true,
            });
            // Another Invoicing_ report type, this one placed in the Invoice category and without
            // a HaveFax value.
            result.Add(new DefaultReportDTO
            {
                Id = 35,
                Report = ReportTypeEnum.Invoicing_OrderMissingInformation,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_OrderMissingInformation,
                Position = 11,
            });
            // The report type name has no category prefix. The entry sits in Invoice at Position
            // 14, the highest Position in that category, with fax enabled.
            result.Add(new DefaultReportDTO
            {
                Id = 20,
                Report = ReportTypeEnum.PatientInvoiceDetail,
                Category = ReportDefaultCategory.Invoice,
                DisplayName = ReportStrings.Report_PatientInvoiceDetail,
                Position = 14,
                HaveFax = true,
            });

            #endregion
            // The list comes back in insertion order and is not sorted by Category or Position.
            return result;
        }

    }
}
