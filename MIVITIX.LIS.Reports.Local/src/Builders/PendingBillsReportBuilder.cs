/*
 * Builds the PendingBills report from a list of orders. The constructor accepts only that type.
 * ConfigureForGeneric gathers the invoice data of every order into one sequence and has
 * InvoiceReportHelpers turn it into ordered ViewInvoice rows. It registers those rows as a list
 * under the translated ViewInvoice data source name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class PendingBillsReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PendingBillsReportBuilder" /> class.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public PendingBillsReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.Default, ReportFormat format = ReportFormat.Default) : base(report, type, format)
        {
            // With the default arguments this throws, so PendingBills must be passed explicitly.
            if (type != ReportTypeEnum.PendingBills)
                throw new InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // Flattens the invoice data of all orders into one lazy sequence; an empty order list
            // yields an empty sequence.
            var invoices = items.SelectMany(i => i.InvoiceDatas);
            var viewInvoices = InvoiceReportHelpers.GetViewInvoiceOrdered(invoices);

            // ToList materializes the ordered rows before they are handed to the data source.
            var source = AddDataSource(TranslationHelper.Translate(ResourceDictionary.ViewInvoice), viewInvoices.ToList());
        }
    }
}
