/*
 * Credit kinds: the first three take implicit values 0 to 2, and the rest are explicit, 3 to 6.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum CreditType
    {
        Refundable,
        NonRefundable,
        Used,
        CreditToBePaid = 3,
        CreditToBePaidNonRefundable = 4,
        FromCredit = 5,
        None = 6
    }
}
