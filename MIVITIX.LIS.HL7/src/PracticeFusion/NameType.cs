/*
 * Lists name type codes from HL7 table 0204 as single-letter members whose names are the codes.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// Reference: http://www.hl7.org/implement/standards/product_brief.cfm?product_id=319
    /// User Defined Table: 0204
    /// http://hl7kit.org/resources/HL7_CodeSystem_0204.html    
    /// </summary>
    public enum NameType
    {
        /// <summary>
        /// Numeric values run from zero in declaration order.
        /// </summary>
        A,
        B,
        C,
        D,
        I,
        K,
        L,
        M,
        N,
        P,
        R,
        S,
        T,
        U
    }
}
