/*
 * Builds the main data source for the dollar-volume, patient-invoice and cost-accounting reports
 * from a list of orders. For the first two types, the invoice data of every order is flattened
 * into one sequence and passed through the invoice helper, which orders it into view rows. For
 * cost accounting, the main data source is still registered, but with an empty list.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class DollarVolumeReportBuilder : ReportBuilder<Order>
    {
        public DollarVolumeReportBuilder(IReportProxy report, ReportTypeEnum type = default(ReportTypeEnum),
            ReportFormat format = default(ReportFormat))
            : base(report, type, format)
        {
            // Any report type other than these three throws, including the default type unless it
            // is one of them.
            switch (type)
            {
                case ReportTypeEnum.CostAccounting:
                case ReportTypeEnum.InvoicePatient:
                case ReportTypeEnum.DollarVolume:
                    break;

                default:
                    throw new InvalidOperationException();
            }
        }
        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            List<ViewInvoice> dat2 = new List<ViewInvoice>();
            // Cost accounting skips this block and gets an empty list under the same data source
            // name.
            if (Type != ReportTypeEnum.CostAccounting)
            {
                // Flattening across orders means an order with no invoice data contributes no
                // rows.
                var mainOrders = items.SelectMany(i => i.InvoiceDatas);
                var dat = InvoiceReportHelpers.GetViewInvoiceOrdered(mainOrders);
                dat2.AddRange(dat);
            }
            AddDataSource(Constants.MAIN_CR, dat2);
        }

        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items) => items;
    }
}
