/*
 * Lists degree codes from HL7 table 0360 as enum members whose names are the codes, so converting
 * a value to text gives the code.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// Table: 0360
    /// Reference: http://www.hl7.org/implement/standards/product_brief.cfm?product_id=319
    /// </summary>
    public enum Degree
    {
        /// <summary>
        /// Numeric values follow declaration order, so inserting a member shifts every later value.
        /// </summary>
        AA,
        AAS,
        ABA,
        AE,
        AS,
        BA,
        BBA,
        BE,
        BFA,
        BN,
        BS,
        BSL,
        BSN,
        BT,
        CANP,
        CER,
        CMA,
        CNM,
        CNP,
        CNS,
        CPNP,
        CRN,
        DBA,
        DED,
        DIP,
        DO,
        EMT,
        EMTP,
        FPNP,
        HS,
        JD,
        MA,
        MBA,
        MCE,
        MD,
        MDA,
        MDI,
        ME,
        MED,
        MEE,
        MFA,
        MME,
        MS,
        MSL,
        MSN,
        MT,
        NG,
        NP,
        PA,
        /// <summary>
        /// PharmD keeps its mixed case, so a case-sensitive text comparison must match it exactly.
        /// </summary>
        PharmD,
        PHD,
        PHE,
        PHS,
        PN,
        RMA,
        RPH,
        SEC,
        TS
    }
}
