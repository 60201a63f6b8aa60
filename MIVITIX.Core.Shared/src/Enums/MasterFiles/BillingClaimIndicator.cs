namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Claim filing indicator of a payer.
    /// </summary>
    public enum BillingClaimIndicator
    {
        GroupHealthPlanJ,
        MedicaidD,
        MedicareA,
        MedicareB,
        MedicareC
    }
}
