/*
 * Lists universal ID type codes from HL7 table 0301, each named by its code.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// Reference: http://www.hl7.org/implement/standards/product_brief.cfm?product_id=319
    /// User Defined Table: 0301
    /// http://hl7kit.org/resources/HL7_CodeSystem_0301.html    
    /// </summary>
    public enum UniversalIDType
    {
        DNS,
        GUID,
        HCD,
        HL7,
        ISO,
        L,
        M,
        N,
        /// <summary>
        /// Random, x400 and x500 break the upper-case pattern of the other names.
        /// </summary>
        Random,
        URI,
        UUID,
        x400,
        x500
    }
}
