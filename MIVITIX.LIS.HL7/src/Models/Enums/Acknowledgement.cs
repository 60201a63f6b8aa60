namespace MIVITIX.LIS.HL7.Models.Enums
{
    /// <summary>
    /// http://hl7-definition.caristix.com/v2/HL7v2.5/Tables/6
    /// User Defined Table: 0008
    /// Imported Table: —
    /// </summary>
    public enum Acknowledgement
    {
        /// <summary>
        /// Values are assigned by position; add new codes at the end to keep existing numeric
        /// values.
        /// </summary>
        AL,
        NE,
        SU,
        ER
    }
}
