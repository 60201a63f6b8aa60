/*
 * Turns billed entities into invoice report data. The constructor accepts only the two invoice
 * report types. For the balance variant, both the data-source setup and the generic filter keep
 * only positively priced entries.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class InvoiceReportBuilder : ReportBuilder<BilledEntity>
    {
        public InvoiceReportBuilder(IReportProxy report,ReportTypeEnum type = ReportTypeEnum.NotSet,
            ReportFormat format = ReportFormat.NotSet)
            : base(report, type, format)
        {
            // Any other type, including the default NotSet, throws, so callers must pass Invoice
            // or InvoiceWithBalance.
            switch (type)
            {
                case ReportTypeEnum.Invoice:
                case ReportTypeEnum.InvoiceWithBalance:
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<BilledEntity> items,IUnitOfWork context)
        {
            // Only InvoiceWithBalance drops entries; prices 5, 0 and -2 leave just 5.
            var tempItems = Type != ReportTypeEnum.InvoiceWithBalance?items:items.Where(a=>a.Price>0m);
            var result = InvoiceReportHelpers.GetViewInvoiceOrdered(tempItems);
            AddDataSource(CLIReferences.CoreDispatchInvoice, result.ToList());
        }

        public override IEnumerable<BilledEntity> FilterReportDataGeneric(IEnumerable<BilledEntity> items)
        {
            // Same predicate as in ConfigureForGeneric, so both paths select identical entries.
            return Type != ReportTypeEnum.InvoiceWithBalance ? items : items.Where(a => a.Price > 0m);
        }
    }
}
