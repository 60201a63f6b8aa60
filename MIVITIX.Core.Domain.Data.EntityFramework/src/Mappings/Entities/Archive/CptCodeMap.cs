using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="CptCode"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class CptCodeMap : LISEntityMap<CptCode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CptCodeMap"/>
        /// </summary>
        public CptCodeMap()
        {
            // Code and long name are required; other text fields keep the default mapping.
            this.Property(t => t.Code)
                .IsRequired();
            this.Property(t => t.LongName)
                .IsRequired();
        }
    }
}
