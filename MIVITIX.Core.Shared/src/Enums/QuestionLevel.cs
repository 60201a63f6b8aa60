/*
 * Question levels: Test (0), TestType (1), Order (2) and Reference (3).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum QuestionLevel
    {
        Test=0,
        TestType=1,
        Order = 2,
        Reference = 3
    }
}
