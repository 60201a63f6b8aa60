/*
 * Builds the invoiced and not-invoiced order list reports from a list of orders. The constructor
 * accepts only these two types. ConfigureForGeneric first passes the requested type to the report
 * as a parameter. It then renders the not-invoiced type through the invoiced report type. Each
 * order becomes one flat row that carries a computed billed total. FilterReportDataGeneric does no
 * filtering.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class InvoiceOrderListReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvoiceOrderListReportBuilder" /> class.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public InvoiceOrderListReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            // Any type other than the two listed throws InvalidOperationException.
            switch (type)
            {
                case ReportTypeEnum.ViewOrdersInvoiced:
                case ReportTypeEnum.ViewOrdersNotInvoiced:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // The string is taken before SetReportType runs, so it keeps the type given at
            // construction, such as "ViewOrdersNotInvoiced", after the switch below.
            AddParameter("Type", Type.ToString());
            if (Type.Equals(ReportTypeEnum.ViewOrdersNotInvoiced))
                SetReportType(ReportTypeEnum.ViewOrdersInvoiced);

            // Billed entity prices take precedence; invoice data prices are used only when there
            // are no billed entities. For example, billed prices 10 and 15 give 25 whatever the
            // invoice data holds; no billed entities and invoice data of 30 give 30; both empty
            // give 0.
            Func<IList<InvoiceData>, IList<BilledEntity>, decimal> billedTotal =
                (invoiceDatas, billedEntities) =>
                    billedEntities.Any()
                        ? billedEntities.Sum(be => be.Price)
                        : invoiceDatas.Sum(id => id.Price);

            // One anonymous row per order, materialized with ToList; BillType holds the decimal
            // total from billedTotal, not a type name.
            var modelPreselect =
                items.Select(
                     o =>
                         new
                         {
                             OrderNumber = o.CodeValue,
                             ClientName = o.ClientName(),
                             PatientFullName = o.PatientFullName(),
                             PatientDOB = o.PatientDOB(),
                             BillType =
                                 billedTotal(o.InvoiceDatas.ToList(), o.BilledEntities.ToList()),
                             RootTests = o.RootTestsDisplay()
                         })
                    .ToList();

            var source = AddDataSource(modelPreselect);
        }

        /// <summary>
        /// Returns the input unchanged.
        /// </summary>
        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            return
                items;
        }
    }
}
