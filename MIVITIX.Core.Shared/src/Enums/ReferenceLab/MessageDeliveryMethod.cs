namespace MIVITIX.Core.Shared.Enums.ReferenceLab
{
    /// <summary>
    /// How reference lab messages are delivered.
    /// </summary>
    public enum MessageDeliveryMethod
    {
    }
}
