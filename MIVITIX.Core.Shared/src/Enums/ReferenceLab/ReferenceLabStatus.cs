namespace MIVITIX.Core.Shared.Enums.ReferenceLab
{
    /// <summary>
    /// Status of a reference lab.
    /// </summary>
    public enum ReferenceLabStatus
    {
        None,
        NA,
        Pending,
        Requested,
        Sent
    }
}
