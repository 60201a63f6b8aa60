/*
 * Picks and creates the report builder for one requested report. A switch on the report type
 * chooses the builder class. For cumulative, test volume, invoice, laboratory result and per diem
 * reports, the generic argument T is compared with specific row types to choose among several
 * builders for the same report type. Every call constructs a new builder from the report proxy and
 * the format, and most builders also receive the type so one class can serve a group of related
 * report types. The locator holds no state, so calls need no particular order and no builder is
 * shared between calls.
 */
using Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Builders;

namespace MIVITIX.LIS.Reports.Local
{
    public class ReportBuilderLocator : IReportBuilderLocator
    {

        /// <summary>
        /// Takes no dependencies and sets no fields; all input reaches the builders through
        /// Resolve.
        /// </summary>
        public ReportBuilderLocator() { }
        /// <summary>
        /// Returns the builder for type, checked only against the case labels below. T matters only
        /// where a case compares typeof(T), and that comparison is exact identity: a class derived
        /// from the listed type does not match and lands in that case's final else. For example,
        /// Resolve&lt;CummulativeDataViewModel&gt; with CummulativeArchive yields
        /// ResultCumulativeReportBuilder, while the same report type with any other T yields
        /// ResultCumulativeDetailsReportBuilder. When format is omitted it is ReportFormat.Default.
        /// </summary>
        public IReportBuilder Resolve<T>(IReportProxy report, ReportTypeEnum type, ReportParams reportSetting, IUnitOfWork context, ReportFormat format = ReportFormat.Default)
        {
            // Each branch, default included, assigns a newly constructed builder, so the method
            // does not return null; an exception from a builder constructor passes straight out,
            // since nothing here catches it.
            IReportBuilder result;

            switch (type)
            {
                // MicroResults and the single-label cases after it map one report type to one
                // builder each.
                case ReportTypeEnum.MicroResults:
                    result = new MicroResultsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.RequisitionLog:
                    result = new RequisitionLogReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.BlankRequisition:
                    result = new BlankRequisitionsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.OrderLog:
                    result = new OrderLogReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.BillingTypes:
                    result = new DollarVolumeBillTypeReportBuilder(report, type, format);
                    break;
                // Stacked case labels share one builder class; the exact type value is still
                // passed in, so the builder receives which of its grouped reports was asked for.
                case ReportTypeEnum.PatientStatement:
                case ReportTypeEnum.ClientStatement:
                    result = new StatementReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.ClientPendingInvoice:
                case ReportTypeEnum.PatientPendingInvoice:
                    result = new InvoicePatientPendingReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.PastdueInvoice:
                    result = new PastdueInvoicesReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.DetailedPhlebotomySchedule:
                case ReportTypeEnum.DetailedPhlebotomyScheduleArchive:
                    result = new PhlebotomyScheduleDetailedReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.RequisitionsLabel:
                    result = new RequisitionLabReportBuilder(report, type, format);
                    break;
                // Three archive report types share this choice: only a T of exactly
                // CummulativeDataViewModel gets ResultCumulativeReportBuilder, and every other T
                // gets ResultCumulativeDetailsReportBuilder.
                case ReportTypeEnum.CummulativeArchive:
                case ReportTypeEnum.CummulativeDetailsArchive:
                case ReportTypeEnum.CummulativeReferenceLabArchive:
                    if (typeof(T) == typeof(MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.CummulativeDataViewModel)) {
						result = new ResultCumulativeReportBuilder(report, type, format);
                    }
                    else {
						result = new ResultCumulativeDetailsReportBuilder(report, type, format);
                    }
                    break;
                case ReportTypeEnum.MissingInformationRequiredResult:
                    result = new MissingInformationRequiredResultReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.MissingInformation:
                case ReportTypeEnum.MissingInformationWithSpecimenMissingResult:
                    result = new MissingInformationReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.AbnormalClient:
                case ReportTypeEnum.AbnormalPhysician:
                case ReportTypeEnum.AbnormalTest:
                    result = new AbnormalSummaryReportBuilder(report, type, format);
                    break;
                // Several builders from here on are built from report and format alone, without
                // the type, so each is tied to the single report type of its case.
                case ReportTypeEnum.PatientExtended:
                    result = new PatientExtendedReportBuilder(report, format);
                    break;
                case ReportTypeEnum.ClientExtended:
                    result = new ClientExtendedReportBuilder(report, format);
                    break;
                case ReportTypeEnum.TestExtended:
                    result = new TestExtendedReportBuilder(report, format);
                    break;
                case ReportTypeEnum.WorksheetByTest:
                    result = new ResultWorksheetByTestReportBuilder(report, format);
                    break;
                case ReportTypeEnum.Worksheet:
                    result = new ResultWorksheetReportBuilder(report, format);
                    break;
                // Seven microbiology summary variants share one builder, which receives the exact
                // variant through type.
                case ReportTypeEnum.MicroOrganismsPerVisitSummary:
                case ReportTypeEnum.MicroOrganismsPerPhysicianSummary:
                case ReportTypeEnum.MicroOrganismsPerClientSummary:
                case ReportTypeEnum.MicroMostFrequentOrganismsByVisit:
                case ReportTypeEnum.MicroMostFrequentOrganismsByPatient:
                case ReportTypeEnum.MicroOrganismsSummary:
                case ReportTypeEnum.MicroOrganismsPerLocationSummary:
                    result = new MicrobiologySummaryReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.MultiDrugResistantOrganisms:
                    result = new MultiDrugResistantOrganismsIncidenceReportBuilder(report, format);
                    break;
                case ReportTypeEnum.OrganismsSensitiveToAntibiotics:
                    result = new OrganimsSensitiveToAntibioticsReportBuilder(report, format);
                    break;
                case ReportTypeEnum.OrganismsResistantToAntibiotics:
                    result = new OrganimsResistantToAntibioticsReportBuilder(report, format);
                    break;
                case ReportTypeEnum.TestVolume:
                case ReportTypeEnum.TestVolumeDepartment:
                case ReportTypeEnum.TestVolumeLocationGroup:
                case ReportTypeEnum.TestVolumeLocation:
                case ReportTypeEnum.TestVolumeProfile:
                    // Test volume reports split on T: Resolve<M2MOrderTest> with
                    // TestVolumeDepartment gives TestVolumeByTestReportBuilder, while any other T
                    // for the same five report types gives TestVolumeReportBuilder.
                    if (typeof(T) == typeof(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest))
                    {
                        result = new TestVolumeByTestReportBuilder(report, type, format);
                    }
					else
                    {
                        result = new TestVolumeReportBuilder(report, type, format);
                    }
                    break;
                // DollarVolumeBilled has its own builder; the two reference lab variants below
                // share DollarVolumeReportBuilder and pass which of the two was requested.
                case ReportTypeEnum.DollarVolumeBilled:
                    result = new DollarVolumeBilledReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.DollarVolumeReferenceLab:
                case ReportTypeEnum.DollarVolumeReferenceLabNoCharges:
                    result = new DollarVolumeReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.OrderVolumeDepartment:
                case ReportTypeEnum.OrderVolumeLocation:
                    result = new OrderVolumeReportBuilder(report, type, format);
                    break;
                // OrderVolumeProfile is kept apart from the department and location variants and
                // gets OrderVolume2ReportBuilder.
                case ReportTypeEnum.OrderVolumeProfile:
                    result = new OrderVolume2ReportBuilder(report, type, format);
                    break;
                // Print501816 maps to EpidemiologyReport, which, like the extended builders, takes
                // no type.
                case ReportTypeEnum.Print501816:
                    result = new EpidemiologyReport(report, format);
                    break;
                case ReportTypeEnum.CertificatePrint:
                case ReportTypeEnum.ClientFullCertificate:
                case ReportTypeEnum.WorksheetCertificate:
                    result = new StandingOrderReportBuilder(report, type, format);
                    break;               
                case ReportTypeEnum.InfectionRateReport:
                    result = new InfectionRateReportBuilder(report, format);
                    break;
                case ReportTypeEnum.CallResultSheet:
                case ReportTypeEnum.CallResultWorksheet:
                    result = new CallResultReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.InvoiceDepartment:
                case ReportTypeEnum.InvoiceDepositDetail:
                case ReportTypeEnum.InvoiceClient:
                case ReportTypeEnum.InvoicePatient:
                    // Three-way choice: Transaction first, then BilledEntityViewModel, otherwise
                    // InvoiceReportBuilder. T is a single type, so the two tests cannot both match
                    // and their order does not change the result; a new row type needs its own
                    // check placed before the final else.
                    if (typeof(T) == typeof(MIVITIX.Core.Domain.Data.Entities.Archive.Transaction))
                    {
                        result = new InvoiceTransactionReportBuilder(report, type, format);
                    }
					else
                    if (typeof(T) == typeof(MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.BilledEntityViewModel))
                    {
                        result = new InvoiceBilledEntityReportBuilder(report, type, format);
                    }
					else
                    {
                        result = new InvoiceReportBuilder(report, type, format);
                    }
                    break;
                case ReportTypeEnum.SaleCommissionSalesPerson:
                case ReportTypeEnum.SaleCommissionProfile:
                    result = new SalesCommissionReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.PriceListClientAccount:
                case ReportTypeEnum.PriceListClientPrevailing:
                    result = new RequiredResultsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.BillingTrail:
                    result = new BillingTrailReportBuilder(report, type, format);
                    break; 
                case ReportTypeEnum.Payments:
                    result = new PaymentsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.TransactionsUnbilled:
                case ReportTypeEnum.TransactionsBilled:
                case ReportTypeEnum.TransactionsSummary:
                case ReportTypeEnum.TransactionsBilledWithPayments:
                    result = new TransactionsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.LaboratoryResult:
                case ReportTypeEnum.LaboratoryResultMicro:
                case ReportTypeEnum.MicrobiologyResult:
                case ReportTypeEnum.MicrobiologyPending:
                case ReportTypeEnum.LaboratoryResultPending:
                    // Five result report types split on T: MicrobiologyResultViewModel gives the
                    // microbiology builder, M2MOrderTest the by-test builder, and any other T,
                    // such as an unrelated view model, the general LaboratoryResultsReportBuilder.
                    if (typeof(T) == typeof(MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.LaboratoryResult.MicrobiologyResultViewModel))
                    {
                        result = new MicrobiologyResultsReportBuilder(report, type, format); 
                    }
					else
                    if (typeof(T) == typeof(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest))
                    {
                        result = new LaboratoryResultsByTestReportBuilder(report, type, format);
                    }
					else
                    {
                        result = new LaboratoryResultsReportBuilder(report, type, format);
                    }
                    break;
                case ReportTypeEnum.LaboratoryResultByTest:
                    // Only ToxicologyByTestViewModel selects the by-test preview builder; every
                    // other T gets LaboratoryResultsPreview2.
                    if (typeof(T) == typeof(MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.ToxicologyByTestViewModel))
                    {
                        result = new LaboratoryResultsByTestPreview2(report, type, format);
                    }
					else
                    {
                        result = new LaboratoryResultsPreview2(report, type, format);
                    }
                    break;
                case ReportTypeEnum.PendingResult:
                    result = new PendingResultsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.LoadListInfoReports:
                    result = new LoadListReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.InvoicePerDiemLocation:
                case ReportTypeEnum.InvoicePerDiemDepartment:
                    // Same Transaction test as the invoice cases: a Transaction T gets
                    // InvoicePerDiemByTransactionsReportBuilder, and anything else gets
                    // InvoicePerDiemReportBuilder.
                    if (typeof(T) == typeof(MIVITIX.Core.Domain.Data.Entities.Archive.Transaction))
                    {
                        result = new InvoicePerDiemByTransactionsReportBuilder(report, type, format);
                    }
					else
                    {
                        result = new InvoicePerDiemReportBuilder(report, type, format);
                    }
                    break;
                case ReportTypeEnum.SendOutReport:
                    result = new SendOutReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.PendingBills:
                    result = new PendingBillsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.InvoicePrint:
                case ReportTypeEnum.InvoicePrintShortFormat:
                    result = new InvoiceOrderListReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.PriceList:
                    result = new PriceListReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.CaseReport:
                    result = new CaseReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.CaseDetailsReport:
                    result = new CaseDetailsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.ReferenceLabResult:
                    result = new ReferenceLabResultsReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.ABN:
                    result = new AbnReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.ConsolidatedInvoice:
                    result = new ConsolidatedInvoiceReportBuilder(report, type, format);
                    break;
                case ReportTypeEnum.PhlebotomistDrawlist:
                    result = new PhlebotomistDrawlistReportBuilder(report, type, format);
                    break;
                // Any report type without a case falls to the generic ReportBuilder<T>, the only
                // branch that passes T on to the builder; adding a case for a type takes it out of
                // this fallback.
                default:
                    result = new ReportBuilder<T>(report, type, format);
                    break; 
            }

            return result;
        }

        /// <summary>
        /// Releases nothing because the locator owns no resources; calling it has no effect on
        /// later Resolve calls.
        /// </summary>
        public void Dispose() { }
    }
}
