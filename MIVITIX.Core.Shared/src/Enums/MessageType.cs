namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Kind of message sent to an analyser.
    /// </summary>
    public enum MessageType
    {
        MaterialDelivered
    }
}
