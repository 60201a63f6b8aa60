namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// What a result transmission covers.
    /// </summary>
    public enum TransmissionScope
    {
        None,
        AdditionalCopy,
        Automatic,
        Critical,
        General,
        LaboratoryReport,
        Observation,
        Order,
        PrintResult,
        Requisition,
        ResendAutomatic,
        Result,
        Statistics
    }
}
