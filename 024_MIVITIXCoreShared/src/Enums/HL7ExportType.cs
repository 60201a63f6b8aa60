namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// OruR01 is 0, the default.
    /// </summary>
    public enum HL7ExportType
    {
        OruR01 = 0,
        DftP03Diff = 1,
        DftP03Full = 2
    }
}
