/*
 * Maps a report type and output format to a new DevExpress XtraReport layout object. One switch
 * handles it. The result-style reports choose between a fax layout and a standard one by whether
 * format equals ReportFormat.Fax: laboratory, toxicology, microbiology, pathology draw, order log,
 * abnormal summary, cumulative, reference lab, requisition lab, and laboratory result versions two
 * and three. The remaining listed types get a single layout regardless of format. Report types
 * without a case are rejected by throwing rather than by returning null.
 */
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express
{
    /// <summary>
    /// Has no state; each ResolveReport call creates and returns a new report object.
    /// </summary>
    public static class ReportExpressHelper
    {
        /// <summary>
        /// Resolves a Report depending on the <see cref="ReportTypeEnum"/> and <see cref="ReportFormat"/> specified.
        /// </summary>
        /// <param name="type">A value of <see cref="ReportTypeEnum"/> to specify the report's type.</param>
        /// <param name="format">A value of <see cref="ReportFormat"/> to specify the report's representation.</param> 
        /// <returns>A <see cref="XtraReport"/>.</returns>
        public static DevExpress.XtraReports.UI.XtraReport ResolveReport(ReportTypeEnum type, ReportFormat format)
        {
            // Starts as null, but every non-default case assigns a new layout and the default case
            // throws, so null is never returned.
            DevExpress.XtraReports.UI.XtraReport report = null;
            switch (type)
            {
                case ReportTypeEnum.LaboratoryResultsDefault:
                case ReportTypeEnum.ToxicologyResultsReport:
                case ReportTypeEnum.MicrobiologyLaboratoryResultsReport:
                case ReportTypeEnum.PathologyResultsReportDraw:
                    {
                        // Only the exact value ReportFormat.Fax picks the fax layout.
                        // ReportFormat.Default and every other format value get the standard
                        // LaboratoryResults. All four enum values above share this pair of
                        // layouts.
                        report = format == ReportFormat.Fax
                            ? new LaboratoryResultsFax()
                            : new LaboratoryResults();
                        break;
                    }
                case ReportTypeEnum.OrderLogReport:
                    {
                        // The cast to XtraReport gives the conditional expression a common type,
                        // so OrderLogFax and OrderLog need not convert to each other for the
                        // expression to compile.
                        report = format == ReportFormat.Fax
                            ? (DevExpress.XtraReports.UI.XtraReport)new OrderLogFax()
                              : new OrderLog();
                        break;
                    }
                case ReportTypeEnum.AbnormalSummaryReport:
                case ReportTypeEnum.AbnormalSummaryReportCritical:
                    {
                        report = format == ReportFormat.Fax
                            ? new AbnormalSummaryFax()
                            : new AbnormalSummary();
                        break;
                    }
                case ReportTypeEnum.CummulativeResultReportA:
                case ReportTypeEnum.CummulativeResultReportB:
                    {
                        report = format == ReportFormat.Fax
                            ? (DevExpress.XtraReports.UI.XtraReport)new CummulativeResult2Fax()
                            : new CummulativeResult2();
                        break;
                    }
                // LaboratoryResultsVersionOne shares the reference-lab layouts here, while
                // ReportBuilderExpressLocator has no case for it and gives it the generic
                // ReportBuilderExpress<T>.
                case ReportTypeEnum.LaboratoryResultsVersionOne:
                case ReportTypeEnum.ReferenceLabResultReport:
                    {
                        report = format == ReportFormat.Fax
                            ? new ReferenceLabFax()
                            : new ReferenceLab();
                        break;
                    }
                case ReportTypeEnum.RequisitionReportLab:
                    {
                        report = format == ReportFormat.Fax
                            ? new RequisitionLabFax()
                            : new RequisitionLab();
                        break;
                    }
                // This case and the phlebotomy, invoice, ABN and blank requisition cases that
                // follow ignore format. A Fax request yields the same layout as Default.
                case ReportTypeEnum.PhlebotomyScheduleReport:
                    {
                        report = new PhlebotomySchedule();
                        break;
                    }
                case ReportTypeEnum.PhlebotomyShedulerDetails:
                    {
                        report = new PhlebotomyScheduleDetailed();
                        break;
                    }
                case ReportTypeEnum.PhlebotomyDrawList:
                    {
                        report = new PhlebotomistDrawlist();
                        break;
                    }
                case ReportTypeEnum.InvoiceClientReport:
                    {
                        report = new InvoiceClient();
                        break;
                    }
                case ReportTypeEnum.InvoicePatientReport:
                    {
                        report = new InvoicePatient();
                        break;
                    }
                case ReportTypeEnum.InvoicePatientDetailReport:
                case ReportTypeEnum.InvoicePatientDetailReportAB:
                    {
                        report = new InvoicePatientDetail();
                        break;
                    }
                case ReportTypeEnum.InvoicePerDiemReport:
                    {
                        report = new InvoicePerDiem();
                        break;
                    }
                case ReportTypeEnum.AbnRequisitionReport:
                // Both ABN report types use one layout, AdvanceBeneficiaryNoticeFixed.
                case ReportTypeEnum.AbnReport:
                    {
                        report = new AdvanceBeneficiaryNoticeFixed();
                        break;
                    }
                case ReportTypeEnum.BlankRequisitionsReport:
                    {
                        report = new BlankRequisition();
                        break;
                    }
                case ReportTypeEnum.BlankTestRequisitionsLabel:
                    {
                        report = new BlankRequisition2();
                        break;
                    }
                // Fax output for VersionTwo and VersionThree is the same LaboratoryResultsFax.
                // They differ only in the standard layout: LaboratoryResults here versus
                // LaboratoryResults2 below.
                case ReportTypeEnum.LaboratoryResultsVersionTwo:
                    {
                        report = format == ReportFormat.Fax
                            ? new LaboratoryResultsFax()
                            : new LaboratoryResults();
                        break;
                    }
                case ReportTypeEnum.LaboratoryResultsVersionThree:
                    {
                        report = format == ReportFormat.Fax
                            ? new LaboratoryResultsFax()
                            : new LaboratoryResults2();
                        break;
                    }
                case ReportTypeEnum.LabResultsBlank:
                    {
                        report = new LaboratoryResultBlank();
                        break;
                    }
                case ReportTypeEnum.StatisticsReport:
                    {
                        report = new StatisticResultBlank();
                        break;
                    }
                case ReportTypeEnum.OrderDetail:
                    {
                        report = new OrderDetail();
                        break;
                    }
                case ReportTypeEnum.RequisitionLogReport:
                    {
                        report = new RequisitionLog();
                        break;
                    }
                case ReportTypeEnum.MissingInformationReport:
                    {
                        report = new MissingInformation();
                        break;
                    }
                case ReportTypeEnum.LaboratoryResultsForRefLab:
                    {
                        report = new LaboratoryResultsRefLab();
                        break;
                    }
                default:
                    {
                        // Any type without a case, for example WorkSheetReport or LoadReport,
                        // throws a FileNotFoundException with no message. Callers may pass only
                        // the types listed above.
                        throw new System.IO.FileNotFoundException();
                    }
            }

            return report;

        }

    }
}
