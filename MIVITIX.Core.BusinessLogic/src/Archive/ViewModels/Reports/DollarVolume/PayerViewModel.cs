/*
 * Accumulates billed and paid amounts and a distinct order count for one payer line of the dollar
 * volume report. Each constructor sets a name and fills from one of three sources. Grouped or
 * patient invoice orders add their full amounts. Client invoice orders add only the amounts for
 * the requested orders. Per-diem invoices add amounts prorated by the share of their orders that
 * were requested. The fill methods add to the running totals, so FillWithInvoicePerDiems can be
 * called again to merge more invoices. The private _orderIds list keeps an order from being
 * counted twice across calls. Percentages are set afterwards from totals the caller supplies.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.DollarVolume
{
    [Obsolete("This wont be used anymore.")]
    public class PayerViewModel
    {
        public string Name { get; set; }
        public int OrdersCount { get; set; }
        public decimal Billed { get; set; }
        public decimal BilledPercent { get; set; }
        public decimal Paid { get; set; }
        public decimal PaidPercent { get; set; }
        /// <summary>
        /// Shared by all fill paths so that OrdersCount counts each order id once, even when the
        /// same order appears on several invoices.
        /// </summary>
        private List<int> _orderIds = new List<int>();

        public PayerViewModel(IGrouping<Payer, InvoiceOrder> payerGroup)
        {
            Payer payer = payerGroup.Key;
            // Invoice orders grouped under a null payer are reported under the fixed name "Empty
            // Payer".
            this.Name = payer != null ? payer.Name : "Empty Payer";
            this.FillWithInvoiceOrders(payerGroup.ToList());
        }

        public PayerViewModel(IEnumerable<InvoiceOrder> invoiceOrders, List<int> orderIds)
        {
            this.Name = "Client";
            this.FillWithInvoiceOrders(invoiceOrders, orderIds);
        }

        public PayerViewModel(IEnumerable<InvoiceOrder> invoiceOrders)
        {
            this.Name = "Patient";
            this.FillWithInvoiceOrders(invoiceOrders);
        }

        public PayerViewModel(IEnumerable<InvoicePerDiem> invoicePerDiems, List<int> orderIds)
        {
            this.Name = "Client";
            this.FillWithInvoicePerDiems(invoicePerDiems, orderIds);
        }

        public void RefreshBilledPercent(decimal totalBilled)
        {
            // A zero total leaves BilledPercent unchanged, 0 unless set before, and avoids
            // dividing by zero.
            if (totalBilled == 0)
            {
                return;
            }

            // For example, Billed 50 against a total of 200 gives 50 * 100 / 200 = 25.
            this.BilledPercent = this.Billed * 100 / totalBilled;
        }

        public void RefreshPaidPercent(decimal totalPaid)
        {
            if (totalPaid == 0)
            {
                return;
            }

            this.PaidPercent = this.Paid * 100 / totalPaid;
        }

        /// <summary>
        /// Prorates each per-diem invoice by the fraction of its orders in orderIds. For example,
        /// with 4 orders of which 1 was requested and AmountBilled 200, Billed grows by 0.25 * 200
        /// = 50.
        /// </summary>
        public void FillWithInvoicePerDiems(IEnumerable<InvoicePerDiem> invoicePerDiems, List<int> orderIds)
        {
            foreach (InvoicePerDiem invoicePerDiem in invoicePerDiems)
            {
                InvoicePerDiemBusinessObject invoicePerDiemBusinessObject = new InvoicePerDiemBusinessObject(invoicePerDiem);
                int countOrderIds = invoicePerDiem.Orders.Count;

                // A per-diem invoice with no orders is skipped, which also avoids dividing by zero
                // below.
                if (countOrderIds == 0)
                {
                    continue;
                }

                int countTrue = 0;
                foreach (Order order in invoicePerDiem.Orders)
                {
                    if (orderIds.Contains(order.Id))
                    {
                        countTrue++;
                    }

                    // Runs for every order on the invoice, so OrdersCount also includes orders
                    // outside orderIds.
                    if (!_orderIds.Contains(order.Id))
                    {
                        this.OrdersCount++;
                        this._orderIds.Add(order.Id);
                    }
                }

                // The cast to decimal keeps the fraction; integer division would make 1 / 4 zero.
                decimal thisPartOfOrders = (decimal)countTrue / countOrderIds;

                this.Billed += thisPartOfOrders * invoicePerDiemBusinessObject.AmountBilled;
                this.Paid += thisPartOfOrders * invoicePerDiemBusinessObject.AmountPaid;
            }
        }

        /// <summary>
        /// Billed comes from the business object's amount for the requested orders. Paid and
        /// OrdersCount are taken only for orders in orderIds.
        /// </summary>
        private void FillWithInvoiceOrders(IEnumerable<InvoiceOrder> invoiceOrders, List<int> orderIds)
        {
            foreach (InvoiceOrder invoiceOrder in invoiceOrders)
            {
                InvoiceOrderBusinessObject invoiceOrderBusinessObject = new InvoiceOrderBusinessObject(invoiceOrder);
                this.Billed += invoiceOrderBusinessObject.GetAmountBilledFromOrders(orderIds);

                foreach (Order order in invoiceOrderBusinessObject.GetOrders().Where(t => orderIds.Contains(t.Id)))
                {

                    this.Paid += invoiceOrderBusinessObject.GetPaidFromInvoiceOrder(order);
                    if (!this._orderIds.Contains(order.Id))
                    {
                        this.OrdersCount++;
                        this._orderIds.Add(order.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each invoice order's full amount billed before rebill and its amount paid. An order
        /// is counted only when the business object exposes one.
        /// </summary>
        private void FillWithInvoiceOrders(IEnumerable<InvoiceOrder> invoiceOrders)
        {
            foreach (InvoiceOrder invoiceOrder in invoiceOrders)
            {
                InvoiceOrderBusinessObject businessObject = new InvoiceOrderBusinessObject(invoiceOrder);

                this.Billed += businessObject.AmountBilledBeforeRebill;
                this.Paid += businessObject.AmountPaid;

                Order order = businessObject.Order;
                if (order!=null && !this._orderIds.Contains(order.Id))
                {
                    this.OrdersCount++;
                    this._orderIds.Add(order.Id);
                }
            }
        }
    }
}
