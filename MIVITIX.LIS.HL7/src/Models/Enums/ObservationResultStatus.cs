namespace MIVITIX.LIS.HL7.Models.Enums
{
    /// <summary>
    /// User Defined Table: 0085
    /// Imported Table: OBSRESSTAT0085
    /// http://hl7kit.org/resources/HL7_CodeSystem_0085.html    
    /// </summary>
    public enum ObservationResultStatus
    {
        /// <summary>
        /// The same codes are declared again in the PracticeFusion namespace; keep both enums in
        /// step if either changes.
        /// </summary>
        C,
        D,
        F,
        I,
        N,
        O,
        P,
        R,
        S,
        U,
        W,
        X
    }
}
