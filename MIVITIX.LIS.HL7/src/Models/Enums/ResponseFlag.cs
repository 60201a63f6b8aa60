namespace MIVITIX.LIS.HL7.Models.Enums
{
    /// <summary>
    /// User Defined Table: 0819
    /// Imported Table: RESPONSEFLAG0819
    /// http://hl7kit.org/resources/HL7_CodeSystem_0819.html    
    /// </summary>
    public enum ResponseFlag
    {
        /// <summary>
        /// Mirrors PracticeFusion.ResponseFlag member for member.
        /// </summary>
        D,
        E,
        F,
        N,
        R
    }
}
