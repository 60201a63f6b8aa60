namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// User Defined Table: 0200
    /// Imported Table: NAMEREPRESENTATIONCODE0200
    /// http://hl7kit.org/resources/HL7_CodeSystem_0200.html    
    /// </summary>
    public enum NameAddressRepresentationCode
    {
        /// <summary>
        /// A is the default value (0) of an unset field.
        /// </summary>
        A,
        I,
        P
    }
}
