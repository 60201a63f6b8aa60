using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Records the new value of a single (non-collection) property.
/// </summary>
public class ScalarChange : Change
{
    public ScalarChange()
    {
        ChangeType = ChangeType.Scalar;
    }
}
