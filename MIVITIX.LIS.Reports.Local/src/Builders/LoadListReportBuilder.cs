/*
 * Builds the load list data source from orders. The constructor accepts only the LoadList report
 * type. ConfigureForGeneric keeps orders that are not cancelled and have at least one
 * non-cancelled test at Level 0, passes them through ApplyDomainRestrinctions, wraps each in a
 * ViewOrderTest and registers the list. FilterReportDataGeneric keeps orders having a
 * non-cancelled test whose Order status is not cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class LoadListReportBuilder : ReportBuilder<Order>
    {
        public LoadListReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
            if (type != ReportTypeEnum.LoadList)
            {
                throw new InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // Both conditions must hold: an uncancelled order with only tests above Level 0 is
            // dropped.
            var data = items
                .Select(order => order)
                .Where(order =>
                    order.Status != OrderStatus.Cancelled &&
                    order.NotCancelledTests().Any(test => test.Level == 0))
                .AsEnumerable();

            var listData = this.ApplyDomainRestrinctions(data)
                .Select(order => new ViewOrderTest(order))
                .ToList();

            // The list is already materialized, so the source holds a fixed snapshot of the
            // filtered orders.
            AddDataSource(listData);
        }

        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            return items
                .Where(order => order.NotCancelledTests().Any(test => test.Order.Status != OrderStatus.Cancelled));
        }
    }
}
