/*
 * Builds the pending patient invoice report from Transaction entities rather than keys, so no
 * service lookup happens here. It accepts only the InvoicePatientPending type. ConfigureForGeneric
 * adds six parameters read from Settings: the banner, two footer lines and three generic message
 * texts. It then wraps the transactions in InvoiceManager and registers the resulting list under
 * the name held in INVOICEMANAGER_PARAMETERNAME.
 */
using MIVITIX.Core.BusinessLogic.Archive.Reports;
namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
    using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
    using System.Collections.Generic;
    using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
    using System;

    public class InvoicePatientPendingReportBuilder : ReportBuilderExpress<Transaction>
    {
        private Dictionary<int, InvoiceBillingStatus> invoiceBillingStatuses = new Dictionary<int, InvoiceBillingStatus>();

        public InvoicePatientPendingReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Any other report type throws InvalidOperationException after the base constructor
            // has run.
            if (type != ReportTypeEnum.InvoicePatientPending)
            { throw new System.InvalidOperationException(); }
        }

        protected override void ConfigureForGeneric(IList<Transaction> items)
        {
            AddParameter(ReportConstants.REPORTING_BANNER, Settings.GetValue(ReportConstants.REPORTING_BANNER));
            AddParameter(ReportConstants.FOOTER_TEXT, Settings.GetValue(ReportConstants.FOOTER_TEXT));
            // On top of the banner and footer shared with the other invoice builders, this report
            // takes a second footer line and the generic message texts; each parameter key doubles
            // as the settings key it is read from.
            AddParameter(ReportConstants.FOOTER_TEXT_LINE_2, Settings.GetValue(ReportConstants.FOOTER_TEXT_LINE_2));
            AddParameter(ReportConstants.GENERIC_MESSAGE, Settings.GetValue(ReportConstants.GENERIC_MESSAGE));
            AddParameter(ReportConstants.GENERIC_MESSAGE_SINGLE_LINE1, Settings.GetValue(ReportConstants.GENERIC_MESSAGE_SINGLE_LINE1));
            AddParameter(ReportConstants.GENERIC_MESSAGE_SINGLE_LINE2, Settings.GetValue(ReportConstants.GENERIC_MESSAGE_SINGLE_LINE2));

            // InvoiceManager is built over the given transactions and its sequence is listed at
            // once, so the data source holds a fixed list rather than a deferred query.
            AddDataSource(ReportConstants.INVOICEMANAGER_PARAMETERNAME, new InvoiceManager(items).ToList());
        }
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new InvoicePatientPending();
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            // The fax path uses a separate InvoicePatientPendingFax definition.
            return new InvoicePatientPendingFax();
        }
    }

}
