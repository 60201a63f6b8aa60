/*
 * An adjustment with an amount, code and date. Through the non-nullable BillingPaymentPerDiemId it
 * belongs to exactly one per-diem payment, which lists it in Adjustments.
 */
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    public class BillingAdjustmentPerDiem : LISEntity
    {
        public decimal Amount { get; set; }
        public string Code { get; set; }
        public DateTime Date { get; set; }
        public int BillingPaymentPerDiemId { get; set; }
        public virtual BillingPaymentPerDiem BillingPaymentPerDiem { get; set; }
    }
}
