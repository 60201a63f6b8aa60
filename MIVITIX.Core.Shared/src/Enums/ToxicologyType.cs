namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Kind of a toxicology test.
    /// </summary>
    public enum ToxicologyType
    {
        DrugOfAbuse,
        Expected,
        Immunoassay_Screen_Ratio,
        Normal,
        NotSpecified,
        Other,
        Result,
        SaliveScreen,
        Specimen_Validity_Ratio,
        SpecimenValidity,
        Unexpected
    }
}
