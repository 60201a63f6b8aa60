/*
 * Delivery package kinds numbered 1 to 5. No member has the default value 0.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum DeliveryPackageType
    {
        Destination = 1,
        Unit = 2,
        AdditionalCopy = 3,
        Inquiry = 4,
        Invoice = 5
    }
}
