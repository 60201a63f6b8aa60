/*
 * Describes a per-diem invoice: header fields, client, transactions and groups of patient charges,
 * each group holding its own charge list. Both classes only carry data, and nothing here computes
 * totals or checks them against the items.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class InvoicePerdiemViewModel
    {
        public int Id { get; set; }
        public int TotalDays { get; set; }
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// Dates are kept as strings, so their format is whatever the caller supplies.
        /// </summary>
        public string Date { get; set; }
        public string TransactionType { get; set; }
        public string Type { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public bool Exported { get; set; }
        public InvoiceBillingStatus Status { get; set; }
        public string Code { get; set; }
        public string Comment { get; set; }
        public decimal Balance { get; set; }
        public string SecretCode { get; set; }
        public IEnumerable<InvoicePerdiemViewModelItem> Items { get; set; }
        public ClientInfoViewModel Client { get; set; }
        public IEnumerable<TransactionViewModel> Transactions { get; set; }
    }

    /// <summary>
    /// Groups one patient's per-diem charges under an owner id.
    /// </summary>
    public class InvoicePerdiemViewModelItem
    {
        public int OwnerId { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public IEnumerable<PatientPerDiemChargeViewModel> PatientPerDiemCharges { get; set; }
    }
}
