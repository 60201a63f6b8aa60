/*
 * Status codes 0 through 8, with None as the default zero value.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum ABNStatus
    {
        None = 0,
        Unsent = 1,
        Sent = 2,
        Signed = 3,
        Completed = 4,
        Missing = 5,
        NoABN = 6,
        Pending = 7,
        Required = 8
    }
}
