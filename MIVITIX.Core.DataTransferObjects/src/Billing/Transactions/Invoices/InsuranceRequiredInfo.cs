/*
 * Bill-to kind with its payer and bill type, plus whether a payer is required and the rules for
 * required information.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class InsuranceRequiredInfo
    {
        public BillingType BillTo { get; set; }
        public ItemDTO Payer { get; set; }
        public ItemDTO BillType { get; set; }
        public bool PayerIsRequired { get; set; }
        public RequiredInfo requiredInfoRules { get; set; }
        /// <summary>
        /// Enum.GetName returns null for an undefined value, and the ?. passes that null through
        /// instead of throwing.
        /// </summary>
        public string BillToFormatted { get { return Enum.GetName(typeof(BillingType), BillTo)?.ToUpperInvariant(); } }
        public override string ToString()
        {
            // Throws if BillType or Payer is null; with names "Medicare" and "Acme" it reads
            // "Medicare (Acme)".
            return $"{BillType.Name} ({Payer.Name})";
        }
    }
}
