namespace MIVITIX.LIS.HL7.Models.Enums
{
    /// <summary>
    /// User Defined Table: 0078
    /// Imported Table: ABFLAGHL70078
    /// http://hl7kit.org/resources/HL7_CodeSystem_0078.html    
    /// </summary>
    public enum AbnormalFlag
    {
        /// <summary>
        /// Member order sets the underlying integer values; reordering or inserting members changes
        /// any value stored or cast as a number.
        /// </summary>
        L,
        PH,
        PL,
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
        /// <summary>
        /// NULL is an ordinary enum member, not a C# null.
        /// </summary>
        NULL
    }
}
