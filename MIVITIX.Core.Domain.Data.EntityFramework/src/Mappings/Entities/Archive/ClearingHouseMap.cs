using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="ClearingHouse"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class ClearingHouseMap : LISEntityMap<ClearingHouse>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClearingHouseMap"/>
        /// </summary>
        public ClearingHouseMap()
        {
            // Both code and name must be set before a clearing house can be saved.
            this.Property(t => t.Code)
                .IsRequired();
            this.Property(t => t.Name)
                .IsRequired();
        }
    }
}
