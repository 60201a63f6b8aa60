namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Order types that can be billed.
    /// </summary>
    public enum BillbleOrderTypes
    {
    }
}
