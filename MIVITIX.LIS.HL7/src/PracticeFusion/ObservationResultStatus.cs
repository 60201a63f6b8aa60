namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// User Defined Table: 0085
    /// Imported Table: OBSRESSTAT0085
    /// http://hl7kit.org/resources/HL7_CodeSystem_0085.html    
    /// </summary>
    public enum ObservationResultStatus
    {
        /// <summary>
        /// A copy of Models.Enums.ObservationResultStatus with the same order, so the numeric
        /// values match across the two.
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
