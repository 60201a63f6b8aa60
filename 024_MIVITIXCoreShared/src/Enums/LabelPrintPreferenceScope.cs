namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Order is 0, the default.
    /// </summary>
    public enum LabelPrintPreferenceScope
    {
        Order   = 0,
        Requisition = 1,
        Patient = 2,
        Toxicology = 3,
    }
}
