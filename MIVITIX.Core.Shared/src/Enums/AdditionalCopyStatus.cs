/*
 * Status values 0 through 10 for an additional copy, with Pending as the default zero.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum AdditionalCopyStatus
    {
        Pending = 0,
        Submitted = 1,
        Failed = 2,
        Canceled = 3,
        Queued = 4,
        Complete = 5,
        NotSent = 6,
        Ready = 7,
        Saved = 8,
        Sending = 9,
        Sent = 10
    }
}
