/*
 * Configures the credit entity so that its data goes to a table explicitly named "Credit".
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [global::System.Obsolete("This wont be used anymore.")]
    internal class CreditMap : LISEntityMap<Credit>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreditMap"/>
        /// </summary>
        public CreditMap()
        {

            // The mapping fragment below sets the table name for this entity.
            this.Map(t =>
            {
                t.Requires(m => m.TransactionType)
                    .Equals(TransactionType.Credit);
            }).ToTable("Credit");
        }
    }
}
