namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Kind of a billing charge.
    /// </summary>
    public enum BillingChargeType
    {
        AdditionalFee,
        Panel,
        Test,
        TravelFees
    }
}
