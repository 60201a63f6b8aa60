
/*
 * Toxicology report section kinds numbered implicitly from 0 (Default) to 17 (TestCom). Inserting
 * or moving a member renumbers every member after it.
 */
namespace MIVITIX.Core.BusinessLogic.Enums
{
    public enum ReportToxicologyResultType
    {
        Default,
        ExpectedPositive,
        UnexpectedNegative,
        UnexpectedPositive,
        SpecimenValidity,
        Screen,
        OtherMedicationResult,
        StandardResult,
        PreviuosResults,
        Negative,
        CommentTop,
        ToxicCommentTop,
        ChemistryCommentTop,
        BOTH,
        PatMdz,
        DrzMdz,
        AddMdz,
        TestCom
    }
}
