namespace MIVITIX.LIS.HL7.Models.Enums
{
    /// <summary>
    /// http://hl7-definition.caristix.com/v2/HL7v2.5/Tables/125
    /// User Defined Table: 0125
    /// Imported Table: —
    /// </summary>
    public enum ValueType
    {
        /// <summary>
        /// Holds a subset of value type codes; the PracticeFusion ValueType holds a larger set.
        /// </summary>
        CE,
        ED,
        ST,
        NM,
        TX,
        SN
    }
}
