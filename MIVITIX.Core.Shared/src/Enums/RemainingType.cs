namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Unit of a remaining amount.
    /// </summary>
    public enum RemainingType
    {
        Accounted,
        ByCostCenter,
        Disregard,
        No
    }
}
