namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// User Defined Table: 0103
    /// Imported Table: PROCESSID0103
    /// http://hl7kit.org/resources/HL7_CodeSystem_0103.html    
    /// </summary>
    public enum ProcessingID
    {
        /// <summary>
        /// The first member, P, is the default value of an unset field.
        /// </summary>
        P,
        D,
        T
    }
}
