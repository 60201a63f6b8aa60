/*
 * Wraps an invoice order and works out its figures from its billed entities. Price and Amount are
 * both the sum of the billed entity prices. Order and PatientName come from the first billed
 * entity. Other methods total the amounts billed for chosen orders or split the real paid amount
 * across one order.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Invoice
{
    [Obsolete("This wont be used anymore.")]
    public class InvoiceOrderBusinessObject : InvoiceBusinessObject
    {
        private InvoiceOrder _invoiceOrder;

        public InvoiceOrderBusinessObject(InvoiceOrder invoiceOrder)
            : base(invoiceOrder)
        {
            _invoiceOrder = invoiceOrder;
        }

        public override decimal Price
        {
            get
            {
                // A missing billed entities collection prices the invoice at 0.
                if (_invoiceOrder.BilledEntities == null) return 0;
                return _invoiceOrder.BilledEntities.Sum(m => m.Price);
            }
        }
        public override decimal Amount => Price;

        public override Order Order
        {
            get
            {
                if (_invoiceOrder.BilledEntities == null) { return null; }
                // Only the first billed entity is used, so an invoice covering several orders
                // reports that entity's order.
                var billEntity = _invoiceOrder.BilledEntities.FirstOrDefault();
                if (billEntity == null || billEntity.BillableEntity == null || billEntity.BillableEntity.Order == null) return null;
                else return billEntity.BillableEntity.Order;
            }
        }


        public override string PatientName
        {
            get
            {
                var order = Order;
                // Returns an empty string rather than null when no order is found.
                if (order == null) return "";
                else return order.PatientFullName();
            }
        }

        public decimal GetAmountBilledFromOrders(List<int> orderIds)
        {
            if (_invoiceOrder.BilledEntities == null) return 0;
            // Entities without an OrderId are skipped; with orderIds [1,2] and entities priced 10
            // (order 1), 5 (order 3) and 7 (no order), the result is 10.
            return _invoiceOrder.BilledEntities.Where(t => t.OrderId != null && orderIds.Contains((int)t.OrderId)).Sum(m => m.Price);
        }

        public IEnumerable<Order> GetOrders()
        {
            // Distinct keeps each order once when several billed entities share it.
            return _invoiceOrder.BilledEntities.Select(t=>t.BillableEntity.Order).Where(t=>t != null).Distinct();
        }

        public decimal GetPaidFromInvoiceOrder(Order order)
        {
            var realPaid = GetRealPaid();
            var thisPrice = Price;
            // Counts only the order's billed entities that belong to this invoice.
            var billableEntityPrice = order.BilledEntities.Where(t => t.InvoiceId == _invoiceOrder.Id).Sum(t => t.Price);

            // Gives the order a share of the real paid amount in proportion to its price: paid 50,
            // Price 100 and order entities 40 give 20.
            return (realPaid / thisPrice) * billableEntityPrice;
        }
    }
}
