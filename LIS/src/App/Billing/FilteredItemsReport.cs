using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using Entities = MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    /// <summary>
    /// Collects CPT codes from the invoice lines of the selected commercial-insurance orders.
    /// </summary>
    internal class FilteredItemsReport : ReportBase
    {
        private readonly List<int> _orderIds = new List<int>();

        public FilteredItemsReport(int organizationId, IRepository<Order> orderRepository)
            : base(organizationId, orderRepository)
        {
        }

        public FilteredItemsReport(BillingEntry applicationUser, IRepository<Order> orderRepository)
            : base(applicationUser, orderRepository)
        {
        }

        public FilteredItemsReport(BillingEntry applicationUser, IRepository<Order> orderRepository, List<int> orders) : base(applicationUser, orderRepository)
        {
            _orderIds = orders;
        }

        public override List<BillingCodeMap> BuildItems()
        {
            var orders = GetOrders();
            // Invoice lines with no CPT code are skipped, so the result can be empty.
            return orders
                .SelectMany(order => order
                    .InvoiceDatas
                    .Where(e => e.CptCodeId.HasValue)
                    .Select(e => new BillingCodeMap { CptCodeId = e.CptCodeId!.Value, ItemId = e.ItemId(), BillableType = e.GetBillableType() }))
                .ToList();
        }

        protected override IQueryable<Order> ApplyFilters(IQueryable<Order> query)
        {
            // The filters here are added before the base filters run. They keep only orders in the
            // given id list, with an Id below the current invoice's Id, and billed to
            // insurance. An empty id list gives no orders and so no items.
            return base.ApplyFilters(query.Where(order => _orderIds.Contains(order.Id) && order.Id < Invoice.Id && order.BillingInfoType == MIVITIX.Core.Shared.Enums.BillingType.Insurance));
        }
    }
}
