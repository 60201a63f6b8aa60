/*
 * Priority levels with implicit values, so Normal is 0 and is the default.
 */
namespace MIVITIX.LIS.Messaging.Enums
{
    public enum MessagePriority
    {
        Normal,
        High,
        Low,
        Manual
    }
}
