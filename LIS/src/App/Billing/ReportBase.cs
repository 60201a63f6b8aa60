using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    /// <summary>
    /// Base of the reports that list what was billed for a patient's other orders of the same day
    /// (BilledItemsReport, FilteredItemsReport; BillModifierApplier compares an order's items with them).
    /// Invoice describes the order the report is built for.
    /// </summary>
    internal abstract class ReportBase
    {
        private readonly IRepository<Order> orderRepository;

        protected ReportBase(int orderId, IRepository<Order> orderRepository)
            : this(GetBilledEntities(orderId, orderRepository), orderRepository)
        {
        }

        protected ReportBase(BillingEntry invoice, IRepository<Order> orderRepository)
        {
            Invoice = invoice;
            this.orderRepository = orderRepository;
        }

        public BillingEntry Invoice { get; }

        public abstract List<BillingCodeMap> BuildItems();

        protected IQueryable<Order> GetOrders()
        {
            return ApplyFilters(orderRepository.GetAll());
        }

        /// <summary>
        /// The patient's other orders on the same day of service.
        /// </summary>
        protected virtual IQueryable<Order> ApplyFilters(IQueryable<Order> query)
        {
            return query.Where(order => order.PatientId == Invoice.PatientId && order.Id != Invoice.Id
                && order.OrderDate.Year == Invoice.Year && order.OrderDate.Month == Invoice.Month && order.OrderDate.Day == Invoice.Day);
        }

        /// <summary>
        /// The order's patient, day of service and the bill type and payer of its billed items; null when the
        /// order has no billed items.
        /// </summary>
        public static BillingEntry GetBilledEntities(int orderId, IRepository<Order> repository)
        {
            Order order = repository.GetById(orderId);
            var billed = order?.BilledEntities.FirstOrDefault();
            if (billed == null)
            {
                return null;
            }

            return new BillingEntry
            {
                Id = order.Id,
                PatientId = order.PatientId,
                BillTypeId = billed.Invoice.BillTypeId,
                PayerId = billed.Invoice.PayerId,
                Day = order.OrderDate.Day,
                Month = order.OrderDate.Month,
                Year = order.OrderDate.Year
            };
        }
    }
}
