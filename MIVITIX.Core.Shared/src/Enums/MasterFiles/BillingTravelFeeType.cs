namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// How a billing travel fee is charged.
    /// </summary>
    public enum BillingTravelFeeType
    {
        None,
        Fee,
        Fixed,
        Mileage,
        NotSet
    }
}
