namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Status of a result transmission.
    /// </summary>
    public enum TransmissionStatus
    {
        Canceled,
        Confirmed,
        Created,
        Error,
        New,
        NotProcessed,
        Pending,
        ProcessError,
        ReceivedError,
        Sent,
        Unrecoverable
    }
}
