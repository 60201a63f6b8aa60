/*
 * Adds nothing to BillableItem; it is the type that M2MSensitivityCptCode links to CPT codes.
 */
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class Sensitivity : BillableItem
    {
    }
}
