/*
 * Maps vwInvoiceOrder, whose empty constructor leaves only the base key, Active and RowVersion
 * rules.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Views
{
    using Entities;
    using MIVITIX.Core.Domain.Data.Views.Billing;

    internal class vwInvoiceOrderMap : LISEntityMap<vwInvoiceOrder>
    {
        public vwInvoiceOrderMap()
        {
        }
    }
}
