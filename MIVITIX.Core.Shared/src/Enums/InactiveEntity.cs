/*
 * Four entity kinds, 0 to 3. StandingOrders (1) and StandingOrder (3) are distinct values.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum InactiveEntity
    {

        Requisitions = 0,
        StandingOrders =1,
        Order = 2,
        StandingOrder = 3
    }
}
