/*
 * Maps vwOrders with only the inherited key, Active and RowVersion settings.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Views
{
    using MIVITIX.Core.Domain.Data.Views;

    internal class vwOrderMap : LISEntityMap<vwOrders>
    {
        public vwOrderMap()
        {
        }
    }
}
