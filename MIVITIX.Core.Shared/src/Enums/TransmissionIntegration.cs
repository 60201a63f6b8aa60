namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Integration used to transmit results.
    /// </summary>
    public enum TransmissionIntegration
    {
        None,
        Disabled,
        FaxBytePairs
    }
}
