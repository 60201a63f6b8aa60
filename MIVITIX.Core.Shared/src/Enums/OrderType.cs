/*
 * Order sources numbered 0 to 4, with Order as the zero default.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum OrderType
    {
        Order = 0,
        Requisition = 1,
        StandingOrder = 2,
        BillingPortal = 3,
        Laboratory = 4
    }
}
