/*
 * Maps a report type, plus the type argument T that names the kind of object bound to the report,
 * to a new report builder instance. Resolve is one switch. Most report types map to one fixed
 * builder class. A handful (order log, blank requisitions, requisition log, cumulative results,
 * lab requisitions, abnormal summaries, the laboratory result variants, QC and statistics) choose
 * among several builders by comparing T against specific types. Every branch passes the same type
 * and format values to the builder's constructor, so report types that share a builder class still
 * reach it with their own enum value. The locator has no fields, so each call is independent and
 * returns a newly created object.
 */
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Reports.Statistics;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Express
{
    /// <summary>
    /// Locates a <see cref="IReportBuilderExpress"/> depending on the <see cref="ReportTypeEnum"/> specified.
    /// </summary>
    public class ReportBuilderExpressLocator
    {
        /// <summary>
        /// Resolves a <see cref="IReportBuilderExpress"/>.
        /// </summary>
        /// <typeparam name="T">The <see cref="Type"/> of the information containing object bound to the report.</typeparam>
        /// <param name="type">A value of <see cref="ReportTypeEnum"/> to specify the report's type.</param>
        /// <returns>A <see cref="IReportBuilderExpress"/>.</returns>
        public IReportBuilderExpress Resolve<T>(ReportTypeEnum type, ReportFormat format = ReportFormat.Default)
        {
            // Left unassigned here. Each case, including default, assigns it before break, so the
            // compiler's definite-assignment check guarantees the return below sees a set value.
            // Because every assignment is a constructor call, Resolve never returns null.
            IReportBuilderExpress reportBuilder;
            // Cases are matched on the enum value alone. A value with no case, such as
            // LaboratoryResultsVersionOne, drops to the default branch and gets the generic
            // ReportBuilderExpress<T> rather than an error.
            switch (type)
            {
                case ReportTypeEnum.WorkSheetReport:
                    {
                        // Single-builder cases like this ignore T entirely:
                        // Resolve<string>(WorkSheetReport) and Resolve<int>(WorkSheetReport) both
                        // produce a WorkSheetReportBuilder.
                        reportBuilder = new WorkSheetReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.LoadReport:
                    {
                        reportBuilder = new LoadListBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.PendingResultReport:
                    {
                        reportBuilder = new PendingResultBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.OrderLogReport:
                    {
                        // typeof(T) == typeof(X) is an exact type match, not an assignability
                        // test, so a subclass of M2MOrderTest does not take this branch. Trace:
                        // Resolve<M2MOrderTest>(OrderLogReport) gives OrderLogByTestBuilder,
                        // Resolve<int> gives OrderLogReportBuilder, and any other T, such as a
                        // view model class, falls through to OrderLogBuilder.
                        if (typeof(T) == typeof(M2MOrderTest))
                        {
                            reportBuilder = new OrderLogByTestBuilder(type, format);
                        }
                        else if (typeof(T) == typeof(int))
                        {
                            reportBuilder = new OrderLogReportBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new OrderLogBuilder(type, format);
                        }
                        break;
                    }
                // Both enum values share one case body, so for a given T they get the same builder
                // class. Only the type value handed to its constructor differs.
                case ReportTypeEnum.BlankRequisitionsReport:
                case ReportTypeEnum.BlankTestRequisitionsLabel:
                    {
                        // An exact match on M2MBlankRequisitionSettingTest selects the
                        // setting-based builder. Every other T, including int, goes to
                        // BlankTestRequisitionReportBuilder.
                        if (typeof(T) == typeof(M2MBlankRequisitionSettingTest))
                        {
                            reportBuilder = new BlankTestRequisitionSettingReportBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new BlankTestRequisitionReportBuilder(type, format);
                        }
                        break;

                    }
                case ReportTypeEnum.PhlebotomyDrawList:
                    {
                        reportBuilder = new PhlebotomyDrawListBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.PhlebotomyShedulerDetails:
                    {
                        reportBuilder = new PhlebotomyShedulerDetailsBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.PhlebotomyScheduleReport:
                    {
                        reportBuilder = new PhlebotomyShedulerBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.RequisitionLogReport:
                    {
                        // Only int is tested here. Resolve<int> gives RequisitionLogBuilder, and
                        // every other T, M2MOrderTest included, gets RequisitionLogByReqBuilder.
                        if (typeof(T) == typeof(int))
                        {
                            reportBuilder = new RequisitionLogBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new RequisitionLogByReqBuilder(type, format);
                        }
                        break;
                    }
                case ReportTypeEnum.RejectionInfoReport:
                    {
                        reportBuilder = new RejectionInfoReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.MissingInformationReport:
                    {

                        reportBuilder = new OrderMissingInformationReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.RejectionReport:
                    {

                        reportBuilder = new RejectionReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.EpidemiologyReport:
                    {
                        reportBuilder = new EpidemiologyReportBuilder(type, format);
                        break;
                    }
                // Shares EpidemiologyReportBuilder with the EpidemiologyReport case above. The two
                // produce the same class and differ only in the type value given to the
                // constructor.
                case ReportTypeEnum.EpidemiologyReportPhw:
                    {
                        reportBuilder = new EpidemiologyReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.SalesCommissionSummaryReport:
                    {
                        reportBuilder = new SalesComissionSummaryReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.SalesCommissionReport:
                    {
                        reportBuilder = new SalesComissionReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.InvoiceConsolidateReport:
                    {
                        reportBuilder = new ConsolidateInvoiceReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.InvoicePastDueReport:
                    {
                        reportBuilder = new PastDueReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.StateOfAccountPatient:
                    {
                        reportBuilder = new StatementPatientReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.StateOfAccountClient:
                    {
                        reportBuilder = new StatementClientReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.ClientCoverSheet:
                    {
                        reportBuilder = new ClientCoverSheetBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.PatientCoverSheet:
                    {
                        reportBuilder = new PatientCoverSheetBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.InvoiceInsuranceReport:
                    {
                        reportBuilder = new InvoiceInsuranceReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.LettersCollectionReport:
                    {
                        reportBuilder = new CollectionLettersReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.InvoicePerDiemReport:
                    {
                        reportBuilder = new InvoicePerdiemReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.MicrobiologyLaboratoryResultsReport:
                    {
                        reportBuilder = new MicrobiologyLaboratoryResultBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.OrderVolumeReport:
                    {
                        reportBuilder = new OrderVolumeReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.MissingInformationReportTask:
                    {
                        reportBuilder = new MissingInformationReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.TransactionReport:
                    {
                        reportBuilder = new TransactionReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.InvoicePatientReport:
                    {
                        reportBuilder = new InvoicePatientNewReportBuilder(type, format);
                        break;
                    }
                // Both detail variants reach the same InvoicePatientDetailReportBuilder, each
                // carrying its own enum value as type.
                case ReportTypeEnum.InvoicePatientDetailReport:
                case ReportTypeEnum.InvoicePatientDetailReportAB:
                    {
                        reportBuilder = new InvoicePatientDetailReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.BillingTrailReport:
                    {
                        reportBuilder = new BillingTrailReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.InvoiceClientReport:
                    {
                        reportBuilder = new InvoiceClientNewReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.SendoutReport:
                    {
                        reportBuilder = new SendOutBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.StandingOrderLogReportRev:
                    {
                        reportBuilder = new StandingOrderLogRevBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.StandingOrderLogReportDetails:
                    {
                        reportBuilder = new StandingOrderLogDetailsBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.StandingOrderLogReport:
                    {
                        reportBuilder = new StandingOrderLogBuilder(type, format);
                        break;
                    }
                // Both cumulative variants run the same three-way test on T, so they pick the same
                // builder class for the same T.
                case ReportTypeEnum.CummulativeResultReportA:
                case ReportTypeEnum.CummulativeResultReportB:
                    {
                        // Tested in order: M2MOrderTest, then CummulativeDataViewModel, then the
                        // fallback. For example,
                        // Resolve<CummulativeDataViewModel>(CummulativeResultReportB) returns
                        // CumulativeResultBuilder. Resolve<int> lands in the final else and gets
                        // CummulativeByTestResultBuilder, since this case does not test int.
                        if (typeof(T) == typeof(M2MOrderTest))
                        {
                            reportBuilder = new CummulativeByM2MOrderTestResultBuilder(type, format);
                        }
                        else if (typeof(T) == typeof(CummulativeDataViewModel))
                        {
                            reportBuilder = new CumulativeResultBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new CummulativeByTestResultBuilder(type, format);
                        }
                        break;
                    }
                case ReportTypeEnum.RequisitionReportLab:
                    {
                        // int selects RequisitionLabBuilder; any other T gets
                        // RequisitionLabByReqBuilder.
                        if (typeof(T) == typeof(int))
                        {
                            reportBuilder = new RequisitionLabBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new RequisitionLabByReqBuilder(type, format);
                        }
                        break;
                    }
                case ReportTypeEnum.AbnormalSummaryReport:
                    {
                        // Three-way test, first match wins: M2MOrderTest, then int, then
                        // everything else to AbnormalSummaryByOrderBuilder.
                        if (typeof(T) == typeof(M2MOrderTest))
                        {
                            reportBuilder = new AbnormalSummaryByM2MOrderTestBuilder(type, format);
                        }
                        else if (typeof(T) == typeof(int))
                        {
                            reportBuilder = new AbnormalSummaryBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new AbnormalSummaryByOrderBuilder(type, format);
                        }
                        break;
                    }
                // Mirrors the AbnormalSummaryReport case branch for branch, selecting the Critical
                // counterpart of each builder for the same T.
                case ReportTypeEnum.AbnormalSummaryReportCritical:
                    {
                        if (typeof(T) == typeof(M2MOrderTest))
                        {
                            reportBuilder = new AbnormalSummaryByM2MOrderTestCriticalBuilder(type, format);
                        }
                        else if (typeof(T) == typeof(int))
                        {
                            reportBuilder = new AbnormalSummaryCriticalBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new AbnormalSummaryByOrderCriticalBuilder(type, format);
                        }
                        break;
                    }
                case ReportTypeEnum.ReferenceLabResultReport:
                    {
                        reportBuilder = new ReferenceLabByViewModelBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.PathologyResultsReport:
                    {
                        reportBuilder = new PathologyResultsReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.PendingBillsReport:
                    {
                        reportBuilder = new PendingBillsReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.LaboratoryResultsDefault:
                    {
                        // Five-way test, checked top to bottom with the first match winning:
                        // M2MOrderTest, int, IPreviewResultConfig, InquiryTestReportConfig, and
                        // finally LaboratoryResultBuilder for any other T.
                        if (typeof(T) == typeof(M2MOrderTest))
                        {
                            reportBuilder = new LaboratoryResultDefaultByTestBuilder(type, format);
                        }
                        else if (typeof(T) == typeof(int))
                        {
                            reportBuilder = new LaboratoryResultDefaultByIdBuilder(type, format);
                        }
                        else if (typeof(T) == typeof(IPreviewResultConfig))
                        {
                            // The comparison is against the interface type itself, so this branch
                            // needs T written as IPreviewResultConfig. Resolve<C> for a class C
                            // that implements the interface does not match here and ends at
                            // LaboratoryResultBuilder.
                            reportBuilder = new LaboratoryResultPreviewByViewModelBuilder(type, format);
                        }
                        else if (typeof(T) == typeof(InquiryTestReportConfig))
                        {
                            reportBuilder = new LaboratoryResultInquiryBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new LaboratoryResultBuilder(type, format);
                        }
                        break;
                    }
                case ReportTypeEnum.LaboratoryResultsVersionTwo:
                    {
                        // Only M2MOrderTest is tested. int and every other T get
                        // LaboratoryResultVersionOneByIdBuilder for this enum value.
                        if (typeof(T) == typeof(M2MOrderTest))
                        {
                            reportBuilder = new LaboratoryResultByTestBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new LaboratoryResultVersionOneByIdBuilder(type, format);
                        }
                        break;

                    }
                case ReportTypeEnum.LabResultsBlank:
                    {
                        // Same two-way pattern: M2MOrderTest gives the by-test blank builder, and
                        // anything else gets LaboratoryResultBlankVersionByIdBuilder.
                        if (typeof(T) == typeof(M2MOrderTest))
                        {
                            reportBuilder = new LaboratoryResultBlankByTestBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new LaboratoryResultBlankVersionByIdBuilder(type, format);
                        }
                        break;
                    }
                case ReportTypeEnum.LaboratoryResultsVersionThree:
                    {
                        // M2MOrderTest gives LaboratoryResult2ByTestBuilder, and any other T gets
                        // LaboratoryResultVersionTwoByIdBuilder for this enum value.
                        if (typeof(T) == typeof(M2MOrderTest))
                        {
                            reportBuilder = new LaboratoryResult2ByTestBuilder(type, format);
                        }
                        else
                        {
                            reportBuilder = new LaboratoryResultVersionTwoByIdBuilder(type, format);
                        }
                        break;
                    }
                case ReportTypeEnum.LaboratoryResultsForRefLab:
                    {
                        reportBuilder = new LaboratoryResultRefLabBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.ToxicologyResultsReport:
                    {
                        reportBuilder = new ToxicologyResultByTestBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.PathologyResultsReportDraw:
                    {
                        reportBuilder = new PathologyResultByTestBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.QCReport:
                    {
                        // QCReportResultDTO selects QCAlphaResultReportBuilder; any other T
                        // produces QCLotChartReportBuilder.
                        if (typeof(T) == typeof(QCReportResultDTO))
                            reportBuilder = new QCAlphaResultReportBuilder(type, format);
                        else
                            reportBuilder = new QCLotChartReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.AbnReport:
                    {
                        reportBuilder = new AbnReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.AbnRequisitionReport:
                    {
                        reportBuilder = new AbnRequisitionReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.StatisticsReport:
                    {
                        // StatisticalOrderDTO selects OrderStatisticReportBuilder; any other T
                        // gets StatisticReportBuilder.
                        if (typeof(T) == typeof(StatisticalOrderDTO))
                            reportBuilder = new OrderStatisticReportBuilder(type, format);
                        else
                            reportBuilder = new StatisticReportBuilder(type, format);
                        break;
                    }                
                case ReportTypeEnum.InvoiceIndividualRef:
                    {
                        // Apart from default, this is the only branch whose builder is generic in
                        // T. Here the caller's type argument is carried into the builder itself
                        // rather than only steering which class is chosen.
                        reportBuilder = new DefaultReportBuilder<T>(type, format);
                        break;
                    }
                case ReportTypeEnum.InvoicePerDiemAdvancedReport:
                    {
                        reportBuilder = new InvoicePerdiemAdvancedReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.CasesReport:
                    {
                        reportBuilder = new CasesReportBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.OrderDetail:
                    {
                        reportBuilder = new OrderDetailBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.ChangeDetail:
                    {
                        reportBuilder = new ChangeDetailBuilder(type, format);
                        break;
                    }
                case ReportTypeEnum.PreviousERAReport:
                    {
                        reportBuilder = new PreviousERABuilder(type, format);
                        break;
                    }
                default:
                    {
                        // Any report type without a case lands here. Because the generic builder
                        // takes T, an unlisted type still gets a builder typed to the caller's
                        // data instead of failing.
                        reportBuilder = new ReportBuilderExpress<T>(type, format);
                        break;
                    }
            }

            return reportBuilder;
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
