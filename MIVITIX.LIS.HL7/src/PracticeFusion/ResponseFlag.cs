namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// User Defined Table: 0819
    /// Imported Table: RESPONSEFLAG0819
    /// http://hl7kit.org/resources/HL7_CodeSystem_0819.html    
    /// </summary>
    public enum ResponseFlag
    {
        /// <summary>
        /// Same members and order as Models.Enums.ResponseFlag.
        /// </summary>
        D,
        E,
        F,
        N,
        R
    }
}
