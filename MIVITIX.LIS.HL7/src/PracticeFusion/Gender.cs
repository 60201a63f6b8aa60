namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// http://hl7-definition.caristix.com/v2/HL7v2.5/Tables/1
    /// User Defined Table: 0001
    /// Imported Table: ADMINISTRATIVESEX0001
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unset fields default to A, the first member, not to an unknown value.
        /// </summary>
        A,
        F,
        M,
        N,
        O,
        U
    }
}
