/*
 * Carries a patient's name, optional birth date and a credit amount for credit listings.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountCredits
{
    public class PatientCreditsDTO : LISDTO
    {
        public string Name { get; set; }
        public DateTime? DoB { get; set; }
        public decimal Amount { get; set; }
    }
}
