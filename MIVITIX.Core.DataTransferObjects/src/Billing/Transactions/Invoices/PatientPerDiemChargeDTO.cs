/*
 * Describes one per-diem charge line for a patient. It carries a type string and a BillingCharge
 * value, a description, an optional CPT code, price, units, amount, order id and the ids of the
 * per-diem records it groups.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class PatientPerDiemChargeDTO : LISDTO
    {
        public string ChargeType { get; set; }
        public int PatientId { get; set; }
        public int ChargeId { get; set; }
        public string Description { get; set; }
        public int? CptCodeId { get; set; }
        public string CptCode { get; set; }
        public decimal Price { get; set; }
        public int Units { get; set; }
        /// <summary>
        /// Set apart from Price and Units; this class does not multiply them.
        /// </summary>
        public decimal Amount { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public IList<int> ChargePerDiemIds { get; set; }
        public int OrderId { get; set; }
        public BillingCharge Type { get; set; }
    }
}
