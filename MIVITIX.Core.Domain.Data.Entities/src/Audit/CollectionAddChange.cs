/*
 * Change that records an item added to a collection. ToString quotes Value, so a Value of abc
 * renders as Added "abc".
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class CollectionAddChange : Change
{
    public CollectionAddChange()
    {
        ChangeType = ChangeType.CollectionAdd;
    }

    public override string ToString()
    {
        return $"Added \"{Value}\"";
    }
}
