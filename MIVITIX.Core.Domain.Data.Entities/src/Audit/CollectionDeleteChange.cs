/*
 * Change that records an item removed from a collection. ToString quotes Value, so a Value of abc
 * renders as Removed "abc".
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class CollectionDeleteChange : Change
{
    public CollectionDeleteChange()
    {
        ChangeType = ChangeType.CollectionDelete;
    }

    public override string ToString()
    {
        return $"Removed \"{Value}\"";
    }
}
