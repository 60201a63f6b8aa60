namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Views
{
    using Domain.Data.Views.Billing;
    using Entities;

    /// <summary>
    /// Maps vwTransactions, whose empty constructor leaves only the base key, Active and RowVersion
    /// rules.
    /// </summary>
    internal class vwTransactionsMap : LISEntityMap<vwTransactions>
    {
        public vwTransactionsMap()
        {
        }
    }
}
