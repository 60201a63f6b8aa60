/*
 * Names billing system statuses with explicit sequential values from Auto at 0 to NotGenerated at
 * 39, one number per member with none shared.
 */
namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// The explicit values keep stored data stable.
    /// </summary>
    public enum BillingSystemStatus
    {
        Auto = 0,
        Manual = 1,
        Active = 2,
        AutoSchedule = 3,
        Automatic = 4,
        ChargeUnbilled = 5,
        Converted = 6,
        Correction = 7,
        Dental = 8,
        Direct = 9,
        Discarded = 10,
        ELECTRONIC = 11,
        Excluded = 12,
        HL7Sent = 13,
        Hold = 14,
        InQueueForBilling = 15,
        New = 16,
        NonDentalClaim = 17,
        /// <summary>
        /// None is 18 rather than 0, so a default-initialized value reads as Auto, not None.
        /// </summary>
        None = 18,
        Normal = 19,
        NotApplyBilling = 20,
        NotSpecific = 21,
        Open = 22,
        PAPER = 23,
        Pending = 24,
        PendingCorrection = 25,
        Posted = 26,
        Processed = 27,
        ReadyForBilling = 28,
        ReadyForBillingPreview = 29,
        ReviewInsurance = 30,
        Scheduled = 31,
        Sending = 32,
        Sent = 33,
        Submitted = 34,
        TrnItemsChanged = 35,
        Unprocessed = 36,
        Viewed = 37,
        Yes = 38,
        /// <summary>
        /// NotGenerated comes after Yes out of alphabetical order and takes the next free number,
        /// 39.
        /// </summary>
        NotGenerated = 39
    }
}
