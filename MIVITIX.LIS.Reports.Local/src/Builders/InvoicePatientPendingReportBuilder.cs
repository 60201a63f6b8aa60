/*
 * Builds the data for the pending patient invoice report. Each invoice order becomes ordered view
 * rows, and the first row of each invoice gets its level letter and balance. Rows left after
 * ordering and removing duplicates get a barcode and a secret code. Transactions are registered
 * once and then handed to a subreport, filtered by invoice code. The subreport callback reads the
 * "ViewTransactions" source registered earlier in the same call.
 */
using System.Collections.Generic;
using System.Linq;
using Billing;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class InvoicePatientPendingReportBuilder : ReportBuilder<InvoiceBase>
    {
        public InvoicePatientPendingReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.Undefined, ReportFormat format = ReportFormat.Undefined)
            : base(report, type, format)
        {
            // Only the two not-realized invoice layouts are accepted; any other type, including
            // the Undefined default, throws.
            switch (type)
            {
                case ReportTypeEnum.InvoiceNotRealizedA4:
                case ReportTypeEnum.InvoiceNotRealizedTicket:
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<InvoiceBase> items, IUnitOfWork context)
        {
            var itemData = new List<ViewInvoice>();
            // An existing array is reused and anything else is copied once, so the later per-row
            // lookups search this array.
            var invoices = items as InvoiceBase[] ?? items.ToArray();
            // The foreach casts each item to InvoiceOrder, so any other InvoiceBase subtype throws
            // InvalidCastException here.
            foreach (InvoiceOrder invoice in invoices)
            {
                var level = InvoiceReportHelpers.GetLevelLetter(invoice.Date.Date);
                var viewInvoices = invoice.BilledEntities.GetViewInvoiceOrdered().ToList();
                // First() throws if an invoice yields no view rows; the level letter and balance
                // are set only on the first row of each invoice.
                var vi = viewInvoices.First();
                vi.LevelLetter = level;
                vi.Balance = invoice.VirtualBalance();
                itemData.AddRange(viewInvoices);
            }
            // Rows are changed in place, so itemData carries the new values; rows dropped by
            // Distinct are left unchanged.
            foreach (var item in itemData.OrderBy(x => x.InvoiceCode).ThenBy(x => x.Sort).Distinct(new InvoiceComparer()))
            {
                item.Codebar = TypedBarCodeResolver.GetBarCode(item.InvoiceCode, context);
                // Matches the row Id against order transactions; the result is null when no order
                // has that Id.
                item.SecretCode = invoices.Where(x => x.TransactionType == TransactionType.Order).Cast<InvoiceOrder>().FirstOrDefault(x => x.Id == item.Id)?.SecretCode;
            }

            var viewTransactions = TransactionReportHelper.GetViewTransactions(items, false, false, false, true, true, false, true);

            AddDataSource("ViewInvoice", itemData);
            AddDataSource("Columnas", new List<ViewColumnsGrid> { new ViewColumnsGrid { Column1 = "Elemento" } });
            AddDataSource("ViewTransactions", viewTransactions.ToList());

            AddSubReport("InvoicePatientPendingReportSub");
            AddSubreportProcessing((_, args) =>
            {
                // A subreport request without parameters gets no data source.
                if (args.ParametersCount <= 0) return;
                var code = args.GetParameterValue("InvoiceCode", 0);
                // Keeps only the registered transactions whose InvoiceCode equals the subreport's
                // first InvoiceCode parameter value.
                var trans = GetDataSource("ViewTransactions").Cast<ViewTransaction>().Where(x => x.InvoiceCode == code);
                args.AddDataSource("ViewTransaction", trans);
            });
        }
    }
}
