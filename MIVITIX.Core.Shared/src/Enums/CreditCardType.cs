/*
 * Card brands valued as powers of two, with None at 16 rather than 0.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum CreditCardType
    {
        AmericanExpress = 1,
        Discover = 2,
        MasterCard = 4,
        Visa = 8,
        None = 16,
    }
}
