/*
 * Extends an order transaction with client and payer names. It derives report groupings from them:
 * the full month name, the four-digit year, and a payer label chosen by billing type.
 */
#region Using Directives

using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class BillingPerfomanceDTO : OrderTransactionDTO
    {
        public string ClientName { get; set; }
        public string PayerName { get; set; }
        public string Month => OrderDate.ToString("MMMM");
        public string Year => OrderDate.ToString("yyyy");

        public string Payer
        {
            get
            {
                // Insurance yields PayerName, Clients yields ClientName, and Patients yields
                // "Last, First". Any other BillingType value throws, so reading Payer fails for
                // such rows.
                switch (BillingInfo)
                {
                    case BillingType.Insurance:
                        return PayerName;
                    case BillingType.Clients:
                        return ClientName;
                    case BillingType.Patients:
                        return $"{PatientLastName}, {PatientFirstName}";
                    default:
                        throw new InvalidOperationException($"The type '{BillingInfo}' is not valid.");
                }
            }
        }
    }
}
