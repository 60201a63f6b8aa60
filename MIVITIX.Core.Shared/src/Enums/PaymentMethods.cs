/*
 * Payment methods valued as powers of two from Cash (1) to WireTransfer (1024). There is no
 * [Flags] attribute and no member at 0.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum PaymentMethods
    {
        Cash = 1,
        Check = 2,
        CreditCard = 4,
        MoneyOrder = 8,
        CashierCheck = 16,
        ACH = 32,
        Credit = 64,
        ElectronicCheck = 128,
        Invoice = 256,
        OnAccount = 512,
        WireTransfer = 1024

    }
}
