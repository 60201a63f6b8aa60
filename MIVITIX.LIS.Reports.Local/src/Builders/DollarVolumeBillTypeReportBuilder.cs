/*
 * Builds the dollar-volume-by-bill-type report: the constructor accepts only that report type, and
 * ConfigureForGeneric hands the order ids and unit of work to a view model, then flattens its bill
 * types and payers into one row per payer as the report's data source.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.DollarVolume;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class DollarVolumeBillTypeReportBuilder : ReportBuilder<Order>
    {
        public DollarVolumeBillTypeReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.None,
            ReportFormat format = ReportFormat.None) : base(report, type, format)
        {
            // Any other type, including the default None, throws, so callers must pass
            // DollarVolumeByBillType explicitly.
            if (type != ReportTypeEnum.DollarVolumeByBillType)
                throw new InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<Order> orders, IUnitOfWork context)
        {
            var data = new DollarVolumeByBillTypeViewModel(orders.Select(e => e.Id).ToList(), context);

            // Each row repeats its bill type name beside one payer's figures; a bill type with no
            // payers adds no rows.
            var source = data.BillTypes
                .SelectMany(t => t.PayerViewModels, (t, p) =>
                    new
                    {
                        t.Name,
                        ParentFilterName = p.Name,
                        p.OrdersCount,
                        p.Billed,
                        p.BilledPercent,
                        p.Paid,
                        p.PaidPercent
                    }).ToList();
            base.AddDataSource(source);
        }

        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            // Orders pass through unfiltered.
            return items;
        }
    }
}
