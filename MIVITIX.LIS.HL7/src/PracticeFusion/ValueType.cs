/*
 * Lists HL7 data type codes from table 0002 as members named by the codes, separate from the
 * Models.Enums ValueType of the same name.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// http://hl7-definition.caristix.com/v2/HL7v2.5/Tables/2
    /// User Defined Table: 0002
    /// Imported Table: DATATYPE0002
    /// </summary>
    public enum ValueType
    {
        AD,
        CE,
        CF,
        CK,
        CN,
        CP,
        CWE,
        CX,
        DT,
        DTM,
        ED,
        FT,
        MO,
        NM,
        PN,
        RP,
        SN,
        ST,
        TM,
        TN,
        TX,
        XAD,
        XCN,
        XON,
        XPN,
        XTN
    }
}
