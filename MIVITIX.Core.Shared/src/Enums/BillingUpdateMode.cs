/*
 * Update modes for billing data; None through Tertiary take implicit values 0 to 6, and the rest
 * continue explicitly from 7 to 13.
 */
namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// [OBSOLETED]
    /// </summary>
    public enum BillingUpdateMode
    {
        None,
        Insurance,
        Client,
        Patient,
        Primary,
        Secondary,
        Tertiary,
        New = 7,
        RetorePrimary = 8,
        SameXInsurance = 9,
        SameXPatient = 10,
        SwapPrimary = 11,
        SwapSecondary = 12,
        Update = 13
    }
}
