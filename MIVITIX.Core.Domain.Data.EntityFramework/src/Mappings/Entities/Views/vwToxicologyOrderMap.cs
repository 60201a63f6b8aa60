/*
 * Maps vwToxicologyOrder using only the inherited key, Active and RowVersion configuration.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Views
{
    using MIVITIX.Core.Domain.Data.Views;

    internal class vwToxicologyOrderMap : LISEntityMap<vwToxicologyOrder>
    {
        public vwToxicologyOrderMap()
        {
        }
    }
}
