/*
 * Builds the dollar volume report grouped by bill type for a set of order ids. The constructor
 * first collects invoice order ids and per-diem invoice ids from the orders. It then loads the
 * invoice orders, excluding the Trigger status, and makes one row per bill type. Invoice orders
 * without a bill type become a Client row and a Patient row at the front. That Client row is
 * handed through an out parameter to the per-diem step, so the per-diem step must run second.
 * Per-diem amounts join the Client row, or form a new Client row if there is none. Billed and paid
 * percentages are distributed last, once all rows exist.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.DollarVolume
{
    [Obsolete("This wont be used anymore.")]
    public class DollarVolumeByBillTypeViewModel
    {
        public List<BillTypeViewModel> BillTypes { get; set; }

        public DollarVolumeByBillTypeViewModel(List<int> orderIds, IUnitOfWork context)
        {
            this.BillTypes = new List<BillTypeViewModel>();

            // Item1 holds invoice order ids and Item2 per-diem invoice ids; both may contain
            // duplicates across orders.
            Tuple<List<int>, List<int>> hashset = GetInvoiceIds(orderIds, context);

            List<int> allInvoiceOrderIds = hashset.Item1;
            List<int> allInvoicePerDiemIds = hashset.Item2;

            this.FillWithInvoiceOrders(allInvoiceOrderIds, orderIds, out BillTypeViewModel clientViewModel, context);
            // clientViewModel is null here unless some invoice order had no bill type.
            this.FillWithInvoicePerDiems(allInvoicePerDiemIds, clientViewModel, orderIds, context);

            this.DistributePercents();
        }

        private void FillWithInvoicePerDiems(List<int> allInvoicePerDiemIds, BillTypeViewModel clientViewModel, List<int> orderIds, IUnitOfWork context)
        {
            EnumHelper.ValueToString(InvoiceBillingStatus.Trigger, true);

            // Removes the repeats left by GetInvoiceIds, where several orders can share a per-diem
            // invoice.
            IEnumerable<int> invoicePerDiemIds = allInvoicePerDiemIds.Distinct();

            var invoicePerDiems = context.GetRepository<InvoicePerDiem>()
                .GetAll(false)
                .Include(t => t.PatientPerDiems)
                .Include(t => t.TransactionManagers)
               .Where(t => invoicePerDiemIds.Contains(t.Id) && t.Status != InvoiceBillingStatus.Trigger)
               .ToList();

            // When no per-diem invoice qualifies, the report rows stay as the invoice-order step
            // left them.
            if (invoicePerDiems.Count > 0)
            {
                // No Client row exists yet, so the per-diem invoices get a row of their own, added
                // at the end.
                if (clientViewModel == null)
                {
                    this.BillTypes.Add(new BillTypeViewModel(invoicePerDiems, orderIds));
                }
                else
                {
                    clientViewModel.FillWithInvoicePerDiem(invoicePerDiems, orderIds);
                }
            }
        }

        private void FillWithInvoiceOrders(List<int> allInvoiceOrderIds, List<int> orderIds, out BillTypeViewModel clientViewModel, IUnitOfWork context)
        {
            // Assigned up front because an out parameter must be set on every path, including when
            // no group has a null bill type.
            clientViewModel = null;
            IEnumerable<int> invoiceOrderIds = allInvoiceOrderIds.Distinct();

            // Groups by the BillType entity; orders whose BillType is null fall into one group
            // with a null key.
            IEnumerable<IGrouping<BillType, InvoiceOrder>> groupedByBillType = context.GetRepository<InvoiceOrder>()
                .GetAll(false)
                .Include(m => m.BilledEntities)
                .Include(m => m.TransactionManagers)
                .Include(m => m.BillType)
               .Where(m => invoiceOrderIds.Contains(m.Id) && m.Status != InvoiceBillingStatus.Trigger)
               .OrderBy(m => m.Id)
               .GroupBy(m => m.BillType);

            foreach (IGrouping<BillType, InvoiceOrder> billTypeGroup in groupedByBillType)
            {
                // A null bill type is split by who is billed; an invoice order with both PatientId
                // and ClientId set lands in both lists.
                if (billTypeGroup.Key == null)
                {
                    List<InvoiceOrder> patientInvoiceOrders = billTypeGroup.Where(t => t.PatientId != null).ToList();
                    List<InvoiceOrder> clientInvoiceOrders = billTypeGroup.Where(t => t.ClientId != null).ToList();

                    BillTypeViewModel patientViewModel = new BillTypeViewModel(patientInvoiceOrders);
                    clientViewModel = new BillTypeViewModel(clientInvoiceOrders, orderIds);
                    // Both inserts go to index 0, so the final order is Client, then Patient, then
                    // the other bill types in group order. Both rows are kept even if AddPayer
                    // left them with no payers.
                    this.BillTypes.Insert(0, patientViewModel);
                    this.BillTypes.Insert(0, clientViewModel);

                    continue;
                }

                this.BillTypes.Add(new BillTypeViewModel(billTypeGroup));
            }
        }

        /// <summary>
        /// Walks the requested orders with their billed entities and gathers every related invoice
        /// id into two lists, returned together as a tuple.
        /// </summary>
        private Tuple<List<int>, List<int>> GetInvoiceIds(List<int> orderIds, IUnitOfWork context)
        {
            List<int> allInvoiceOrderIds = new List<int>();
            List<int> allInvoicePerDiemIds = new List<int>();

            IQueryable<Order> ordersQuery = context.GetRepository<Order>()
                .GetAll(false)
                .Include(m => m.BilledEntities)
                .Where(m => orderIds.Contains(m.Id)).OrderBy(m => m.Id);

            // Iterates the Id-ordered query through GetPages with a page size of 100, handling the
            // orders page by page.
            foreach (var ordersPages in ordersQuery.GetPages(100))
            {
                foreach (Order order in ordersPages)
                {
                    // Distinct here only removes repeats within one order; repeats across orders
                    // are removed later in the fill methods.
                    allInvoiceOrderIds.AddRange(order.BilledEntities.Select(t => t.InvoiceId).Distinct().ToList());
                    allInvoicePerDiemIds.AddRange(order.InvoicePerDiems.Select(t => t.Id));
                }
            }

            return new Tuple<List<int>, List<int>>(allInvoiceOrderIds, allInvoicePerDiemIds);
        }

        /// <summary>
        /// Sums billed and paid over every row first, then gives each payer its share of those
        /// grand totals. For example, rows billed 300 and 100 give a total of 400, so a payer
        /// billed 100 gets 25 percent.
        /// </summary>
        private void DistributePercents()
        {
            // With no rows there is nothing to total or distribute.
            if (this.BillTypes.Count == 0)
            {
                return;
            }

            decimal totalBilled = 0;
            decimal totalPaid = 0;

            foreach (BillTypeViewModel billTypeViewModel in BillTypes)
            {
                totalBilled += billTypeViewModel.TotalBilled;
                totalPaid += billTypeViewModel.TotalPaid;
            }

            foreach (BillTypeViewModel billTypeViewModel in BillTypes)
            {
                billTypeViewModel.DistributePercents(totalBilled, totalPaid);
            }
        }
    }
}
