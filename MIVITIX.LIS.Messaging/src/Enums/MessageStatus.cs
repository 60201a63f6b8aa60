/*
 * Message states with explicit values from 0 to 11; Inbox is 0, so it is the default value.
 */
namespace MIVITIX.LIS.Messaging.Enums
{
    public enum MessageStatus
    {
        Inbox = 0,
        NumberIsBusy = 1,
        OnHold = 2,
        Banned = 3,
        InServer = 4,
        Success = 5,
        Cancelled = 6,
        Error = 7,
        Pending = 8,
        Sending = 9,
        Retrying = 10,
        Failed = 11
    }
}
