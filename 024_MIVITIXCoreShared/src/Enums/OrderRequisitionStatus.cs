 namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Pending is 0, the default.
    /// </summary>
    public enum OrderRequisitionStatus
    {
        Pending = 0,
        Partial = 1,
        Recalculate = 2,
        Done = 3

    }
}
