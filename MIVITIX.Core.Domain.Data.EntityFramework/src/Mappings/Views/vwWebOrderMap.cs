namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Views
{
    using Domain.Data.Views.Billing;
    using Entities;

    /// <summary>
    /// Maps vwWebOrders with only the inherited key, Active and RowVersion settings.
    /// </summary>
    internal class vwWebOrderMap : LISEntityMap<vwWebOrders>
    {
        public vwWebOrderMap()
        {
        }
    }
}
