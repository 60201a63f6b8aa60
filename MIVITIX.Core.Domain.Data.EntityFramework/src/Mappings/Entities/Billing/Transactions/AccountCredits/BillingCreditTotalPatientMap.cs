/*
 * Registers BillingCreditTotalPatient with the model but adds nothing, so its layout comes from
 * LISEntityMap and conventions.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.AccountCredits;

class BillingCreditTotalPatientMap : LISEntityMap<BillingCreditTotalPatient>
{
    public BillingCreditTotalPatientMap()
    {

    }
}
