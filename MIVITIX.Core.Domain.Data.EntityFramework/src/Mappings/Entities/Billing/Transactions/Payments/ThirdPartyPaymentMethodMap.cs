/*
 * Maps ThirdPartyPaymentMethod to the table ThirdPartyPaymentMethods. Every other setting comes
 * from LISEntityMap and conventions.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

internal class ThirdPartyPaymentMethodMap : LISEntityMap<ThirdPartyPaymentMethod>
{
    public ThirdPartyPaymentMethodMap()
    {
        ToTable("ThirdPartyPaymentMethods");
        
    }
}
