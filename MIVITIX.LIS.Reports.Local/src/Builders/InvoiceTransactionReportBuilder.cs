/*
 * Builds the invoice and credit-note transaction reports. Invoice transactions are flattened into
 * ordered invoice rows, which are stamped with a barcode and secret code. The rows and the
 * transaction view rows become two data sources. A subreport handler then feeds each subreport the
 * transaction rows whose invoice code matches its "sortData" parameter.
 */
using MIVITIX.LIS.Reports.Local.Properties;
using Billing;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class InvoiceTransactionReportBuilder : ReportBuilder<Transaction>
    {
        public InvoiceTransactionReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.None, ReportFormat format = ReportFormat.Pdf)
            : base(report, type, format)
        {
            // Only the four invoice and credit-note transaction report types are accepted, so the
            // default None also throws.
            if (type != ReportTypeEnum.InvoiceTransactionDetail && type != ReportTypeEnum.InvoiceTransactionSummary
                && type != ReportTypeEnum.CreditNoteTransactionDetail && type != ReportTypeEnum.CreditNoteTransactionSummary) throw new InvalidOperationException();

        }

        public override void ConfigureForGeneric(IList<Transaction> items, IUnitOfWork context)
        {
 
            Func<string, byte[]> generateCodeBarMethod = sample => TypedBarCodeResolver.GetBarCode(sample, context);

            // Only transactions of type Invoice are used here; their billed entities are flattened
            // into view rows.
            var orders = InvoiceReportHelpers.GetViewInvoiceOrdered(items.Where(x => x.TransactionType == TransactionType.Invoice).Cast<InvoiceOrder>().SelectMany(x => x.BilledEntities))
                .ToList();

            // Rows are changed in place, so the list later added as a data source already carries
            // the barcodes and secret codes.
            foreach (var viewInvoice in orders.OrderBy(x => x.InvoiceCode).ThenBy(x => x.Sort).Distinct(new InvoiceComparer()))
            {
                viewInvoice.Codebar = generateCodeBarMethod(viewInvoice.InvoiceCode);
                // The secret code comes from the invoice order with the same Id; it stays null
                // when none matches.
                viewInvoice.SecretCode = items.Where(x => x.TransactionType == TransactionType.Invoice).Cast<InvoiceOrder>()
                    .FirstOrDefault(x => x.Id == viewInvoice.Id)?.SecretCode;
            }

            var values = TransactionReportHelper.GetViewTransactions(items.Where(x => x.TransactionType == TransactionType.Invoice).Cast<InvoiceBase>(),
                false, false, false, true, true, false, true);
            // This is registered after the stamping loop so that the report reads the filled-in
            // rows.
            var dataSource3 = AddDataSource(Resources.InvoiceBaseDataSourceName, orders);
            var dataSource4 = AddDataSource(Resources.InvoiceTransactionDataSourceName, values.ToList());

            AddSubReport(Resources.TransactionSummarySubReportName);
            AddSubReport(Resources.InvoiceGroupOrderSubReportName);

            // The handler reads the transaction data source registered above.
            AddSubreportProcessing(InvoiceSubreportProcessing);

        }

        void InvoiceSubreportProcessing(object sender, IReportSubprocessingEventArgs e)
        {
            // A subreport with no parameters gets no data source.
            if (e.ParametersCount <= 0) return;


            var sortData = e.GetParameterValue("sortData", 0);
            // For example, sortData "A1" keeps only the transaction rows whose InvoiceCode is
            // "A1".
            var data = GetDataSource(Resources.InvoiceTransactionDataSourceName).Cast<ViewTransaction>().Where(z => z.InvoiceCode == sortData);
            e.AddDataSource("DataSource8", data);

        }


    }
}
