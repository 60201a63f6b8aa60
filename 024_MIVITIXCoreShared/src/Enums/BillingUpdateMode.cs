namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// [OBSOLETED]
    /// </summary>
    public enum BillingUpdateMode
    {
        /// <summary>
        /// The numeric values follow declaration order.
        /// </summary>
        None,
        Insurance,
        Client,
        Patient,
        Primary,
        Secondary,
        Tertiary
    }
}
