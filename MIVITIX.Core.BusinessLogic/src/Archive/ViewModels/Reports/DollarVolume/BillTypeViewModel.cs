/*
 * Builds one bill-type row of the dollar volume report as a list of PayerViewModel entries with
 * totals summed from them. Invoice orders are wrapped into payers in different ways: a grouped
 * bill type is split by payer, while the fixed "Patient" and "Client" rows use a single payer
 * each. Per-diem invoices are merged into the first payer or become a new one. Every payer goes
 * through AddPayer, which drops payers with nothing billed or paid. DistributePercents is called
 * after all rows are built, with grand totals from the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.DollarVolume
{
    [Obsolete("This wont be used anymore.")]
    public class BillTypeViewModel
    {
        public string Name { get; set; }

        public List<PayerViewModel> PayerViewModels { get; set; }

        /// <summary>
        /// Recomputed on each read, so it reflects payers added or filled later; this and TotalPaid
        /// are 0 for an empty list.
        /// </summary>
        public decimal TotalBilled => this.PayerViewModels.Sum(t => t.Billed);

        public decimal TotalPaid => this.PayerViewModels.Sum(t => t.Paid);

        /// <summary>
        /// Splits the bill type's invoice orders by their Payer entity, one PayerViewModel per
        /// payer, including a null payer group.
        /// </summary>
        public BillTypeViewModel(IGrouping<BillType, InvoiceOrder> group)
        {
            BillType billType = group.Key;
            this.Name = billType.Name;
            this.PayerViewModels = new List<PayerViewModel>();

            IEnumerable<IGrouping<Payer, InvoiceOrder>> groupedByPayer = group.GroupBy(t => t.Payer);

            foreach (IGrouping<Payer, InvoiceOrder> payerGroup in groupedByPayer)
            {
                PayerViewModel payerViewModel = new PayerViewModel(payerGroup);
                AddPayer(payerViewModel);
            }
        }

        /// <summary>
        /// Used for invoice orders without a bill type that carry a PatientId; all of them become
        /// one "Patient" payer.
        /// </summary>
        public BillTypeViewModel(IEnumerable<InvoiceOrder> invoiceOrders)
        {
            this.Name = "Patient";
            this.PayerViewModels = new List<PayerViewModel>();
            this.AddPayer(new PayerViewModel(invoiceOrders));
        }

        /// <summary>
        /// Used for client invoice orders; the orderIds list limits the amounts to the report's
        /// orders.
        /// </summary>
        public BillTypeViewModel(IEnumerable<InvoiceOrder> invoiceOrders, List<int> orderIds)
        {
            this.Name = "Client";
            this.PayerViewModels = new List<PayerViewModel>();
            this.AddPayer(new PayerViewModel(invoiceOrders, orderIds));
        }

        public BillTypeViewModel(IEnumerable<InvoicePerDiem> invoicePerDiems, List<int> orderIds)
        {
            this.Name = "Client";
            this.PayerViewModels = new List<PayerViewModel>();
            this.AddPayer(new PayerViewModel(invoicePerDiems, orderIds));
        }

        /// <summary>
        /// Per-diem amounts are added into the existing first payer so the Client row keeps a
        /// single payer; a new payer is created only when none survived AddPayer.
        /// </summary>
        public void FillWithInvoicePerDiem(List<InvoicePerDiem> invoicePerDiems, List<int> orderIds)
        {
            PayerViewModel payerViewModel = PayerViewModels.FirstOrDefault();

            if (payerViewModel == null)
            {
                this.AddPayer(new PayerViewModel(invoicePerDiems, orderIds));
                return;
            }

            payerViewModel.FillWithInvoicePerDiems(invoicePerDiems, orderIds);
        }

        /// <summary>
        /// Percents are taken against the grand totals passed in, not this row's own totals, so
        /// shares compare across all bill types.
        /// </summary>
        public void DistributePercents(decimal totalBilled, decimal totalPaid)
        {
            if (this.PayerViewModels.Count == 0)
            {
                return;
            }

            foreach (PayerViewModel payerViewModel in PayerViewModels)
            {
                payerViewModel.RefreshBilledPercent(totalBilled);
                payerViewModel.RefreshPaidPercent(totalPaid);
            }
        }

        private void AddPayer(PayerViewModel payerViewModel)
        {
            // A payer is kept if either amount is positive: Billed 0 with Paid 0 is dropped, while
            // Billed -5 with Paid 3 is kept.
            if (payerViewModel.Billed <= 0 && payerViewModel.Paid <= 0)
            {
                return;
            }

            this.PayerViewModels.Add(payerViewModel);
        }
    }
}
