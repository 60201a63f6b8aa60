using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="BillType"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class BillTypeMap : LISEntityMap<BillType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillTypeMap"/>
        /// </summary>
        public BillTypeMap()
        {
            // Code and name are required, so saving a bill type with either one null fails
            // validation.
            this.Property(t => t.Code)
                .IsRequired();
            this.Property(t => t.Name)
                .IsRequired();

            // A bill type may exist without a clearing house.
            this.HasOptional(t => t.ClearingHouse)
                .WithMany()
                .HasForeignKey(t => t.ClearingHouseId);
            // A plain index to speed lookups by name; it is not unique, so two bill types may
            // share a name.
            this.HasIndex(x => x.Name);
        }
    }
}
