/*
 * Builds the past-due invoice report from transactions. Only invoice orders are kept, and their
 * billed entities are flattened into one ordered list of view rows. A barcode is resolved for each
 * row left after ordering by invoice code and sort and removing duplicates through
 * InvoiceComparer.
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
    public class PastdueInvoicesReportBuilder : ReportBuilder<Transaction>
    {
        public PastdueInvoicesReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.Undefined, ReportFormat format = ReportFormat.Undefined)
            : base(report, type, format)
        {
            // Accepts only the A4 past-due layout; the Undefined default throws.
            switch (type)
            {
                case ReportTypeEnum.PastdueInvoicesA4:
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<Transaction> items, IUnitOfWork context)
        {
            // OfType silently drops transactions that are not InvoiceOrder.
            var viewInvoices = items.OfType<InvoiceOrder>().SelectMany(x => x.BilledEntities).GetViewInvoiceOrdered().ToList();
            foreach (var item in viewInvoices.OrderBy(x => x.InvoiceCode).ThenBy(x => x.Sort)
                .Distinct(new InvoiceComparer()))
            {
                item.Codebar = TypedBarCodeResolver.GetBarCode(item.InvoiceCode, context);
            }

            // The full list is registered, including rows skipped by Distinct, which keep their
            // previous Codebar.
            AddDataSource("ViewInvoice", viewInvoices);
        }
    }
}
