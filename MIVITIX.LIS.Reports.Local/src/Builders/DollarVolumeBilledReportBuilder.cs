/*
 * Builds the DollarVolumeBilled report from a list of orders on top of the shared ReportBuilder
 * base. The constructor accepts only that report type. ConfigureForGeneric walks each order, reads
 * its paid and billed figures and its positively priced billed tests, then registers a ViewInvoice
 * list under a translated data source name. FilterReportDataGeneric passes the orders through
 * unchanged.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class DollarVolumeBilledReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DollarVolumeBilledReportBuilder" /> class.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public DollarVolumeBilledReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.Default, ReportFormat format = ReportFormat.Default) : base(report, type, format)
        {
            // Both optional arguments default to Default, so calling with defaults throws; the
            // caller must pass DollarVolumeBilled explicitly.
            if (type != ReportTypeEnum.DollarVolumeBilled)
                throw new InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<Order> orders, IUnitOfWork context)
        {
            var viewInvoices = new List<ViewInvoice>();
            foreach (var order in orders)
            {
                var actualPaid = OrderHelper.GetRealPaid(order);
                var realPaid = OrderHelper.Billed(order);
                // Billed entities priced at zero or below are excluded, and the rest are taken in
                // InvoiceId order.
                var billedTests = order.BilledEntities.Where(be => be.Price > 0).OrderBy(be => be.InvoiceId);
                foreach (var billedTest in billedTests)
                {
                }
            }
            // The data source name is the translated ViewInvoice resource, not a fixed string.
            AddDataSource(TranslationHelper.Translate(ResourceDictionary.ViewInvoice), viewInvoices);
        }
        
        /// <summary>
        /// Returns the input as is; no orders are filtered out.
        /// </summary>
        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            return items;
        }
    }
}
