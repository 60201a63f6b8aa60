/*
 * Maps internal comments on credits. The only setting makes Origin nullable, so a comment can be
 * stored without an origin value.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    internal class CreditInternalCommentMap : LISEntityMap<CreditInternalComment>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreditInternalCommentMap"/>
        /// </summary>
        [global::System.Obsolete("This wont be used anymore.")]
        public CreditInternalCommentMap()
        {
            this.Property(t => t.Origin).IsOptional();
        }
    }
}
