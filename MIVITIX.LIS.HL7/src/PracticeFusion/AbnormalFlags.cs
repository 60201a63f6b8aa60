namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// User Defined Table: 0078
    /// Imported Table: ABFLAGHL70078
    /// http://hl7kit.org/resources/HL7_CodeSystem_0078.html    
    /// </summary>
    public enum AbnormalFlags
    {
        /// <summary>
        /// Unlike Models.Enums.AbnormalFlag, the panic codes here use spelled-out names, so
        /// converting between the two enums by name fails for these members.
        /// </summary>
        L,
        /// <summary>
        /// Same position as PH in AbnormalFlag, so the numeric values still line up.
        /// </summary>
        PanicHigh,
        PanicLow,
        H,
        LL,
        HH,
        N,
        A,
        AA,
        U,
        D,
        B,
        W,
        S,
        R,
        I,
        MS,
        VS,
        NULL
    }
}
