namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// None is 2, so the default 0 means ExportRoot.
    /// </summary>
    public enum HL7BillingTestExportMode
    {
        ExportRoot = 0,
        ExportIndividual = 1,
        None = 2
    }
}
