/*
 * Maps LabModifier, requiring only that Code be present; a missing Code fails validation.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class LabModifierMap : LISEntityMap<LabModifier>
    {
        public LabModifierMap()
        {
            Property(t => t.Code).IsRequired();
        }
    }
}
