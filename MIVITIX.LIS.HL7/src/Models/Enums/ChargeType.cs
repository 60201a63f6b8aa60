namespace MIVITIX.LIS.HL7.Models.Enums
{
    /// <summary>
    /// http://hl7-definition.caristix.com/v2/HL7v2.5/Tables/76
    /// User Defined Table: 0076
    /// Imported Table: —
    /// </summary>
    public enum ChargeType
    {
        /// <summary>
        /// Numeric values come from position; reordering changes what stored integers mean.
        /// </summary>
        I,
        P,
        C
    }
}
