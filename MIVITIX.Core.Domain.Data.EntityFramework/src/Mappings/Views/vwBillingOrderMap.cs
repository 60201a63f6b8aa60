/*
 * Maps vwBillingOrders, whose empty constructor leaves only the base key, Active and RowVersion
 * rules.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Views
{
    using Domain.Data.Views.Billing;
    using Entities;

    internal class vwBillingOrderMap : LISEntityMap<vwBillingOrders>
    {
        public vwBillingOrderMap()
        {
        }
    }
}
