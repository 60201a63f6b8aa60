/*
 * Billing rule kinds numbered 0 to 7, the first three implicitly.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum BillingRuleType
    {
        SpecificTest,
        TestCount,
        ClassCount,
        Accession = 3,
        Count = 4,
        From_To = 5,
        Specific = 6,
        Tests = 7
    }
}
