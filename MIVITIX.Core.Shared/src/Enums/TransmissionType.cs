namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Kind of a result transmission.
    /// </summary>
    public enum TransmissionType
    {
        Client,
        InstantMessage,
        InstantTransmission,
        Physician,
        Report,
        ReportTransmission
    }
}
