/*
 * Lists identifier type codes from HL7 table 0203 as members named by the codes themselves.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// Reference: http://www.hl7.org/implement/standards/product_brief.cfm?product_id=319
    /// User Defined Table: 0203
    /// http://hl7kit.org/resources/HL7_CodeSystem_0203.html    
    /// </summary>
    public enum IdentifierType
    {
        AM,
        AN,
        ANON,
        BR,
        DI,
        DL,
        DN,
        DS,
        EI,
        EN,
        FI,
        GI,
        GN,
        LN,
        LR,
        /// <summary>
        /// MS comes before MA, so the list is not alphabetical, and numeric values follow this
        /// order as written.
        /// </summary>
        MS,
        MA,
        MC,
        MR,
        NE,
        NH,
        NI,
        NPI,
        PI,
        PN,
        PRN,
        PT,
        RRI,
        RR,
        SL,
        SR,
        SS,
        U,
        UPIN,
        VS,
        VN,
        WC,
        XX,
        /// <summary>
        /// VEI, OEI and REI come after XX at the end.
        /// </summary>
        VEI,
        OEI,
        REI
    }
}
