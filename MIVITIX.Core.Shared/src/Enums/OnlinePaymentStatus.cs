/*
 * Online payment states: Pending (0), Canceled (1) and Processed (2).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum OnlinePaymentStatus
    {
        Pending=0,
        Canceled=1,
        Processed =2

    }
}
