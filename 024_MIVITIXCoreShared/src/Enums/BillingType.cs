namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// These values match BillingInfoType only for Insurance and Client.
    /// </summary>
    public enum BillingType
    {
        Insurance = 0,
        Client = 1,
        Patient = 2,
        None = 3
    }
}
