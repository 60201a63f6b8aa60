namespace MIVITIX.LIS.HL7.Models.Enums
{
    /// <summary>
    /// http://hl7-definition.caristix.com/v2/HL7v2.5/Tables/211
    /// User Defined Table: 0211
    /// Imported Table: —
    /// </summary>
    public enum DelayedAcknowledgmentType
    {
        /// <summary>
        /// Only two codes; the first one, D, is the default value (0) of an unset field.
        /// </summary>
        D,
        F
    }
}
