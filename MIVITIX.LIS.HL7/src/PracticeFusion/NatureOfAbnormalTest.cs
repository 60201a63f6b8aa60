namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// User Defined Table: 0580
    /// Imported Table: NATUREOFABNORMALTEST0580
    /// http://hl7kit.org/resources/HL7_CodeSystem_0580.html    
    /// </summary>
    public enum NatureOfAbnormalTest
    {
        /// <summary>
        /// SP and ST share a prefix with S; exact-match parsing keeps them apart.
        /// </summary>
        A,
        B,
        N,
        R,
        S,
        SP,
        ST
    }
}
