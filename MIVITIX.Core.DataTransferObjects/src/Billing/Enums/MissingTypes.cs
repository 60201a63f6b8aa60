namespace MIVITIX.Core.DataTransferObjects.Billing.Enums
{
    /// <summary>
    /// Whether an invoice row has the information its payer requires (Accepted/Rejected, as
    /// InvoiceInsuranceDTO and InvoiceClientPatientDTO work it out), and the missing-information
    /// filters of the billing screens.
    /// </summary>
    public enum MissingTypes
    {
        Accepted,
        Rejected,
        All,
        ALL,
        Complete,
        Incomplete,
        Missing,
        MissingOnly,
        MissingData,
        ShowMissed,
        HideMissed,
        OnlyError,
        OnlyWarning,
        Both,
        Amount,
        Quantity,
        Date,
        Delivery,
        BILLING_ADDRESS,
        ZERO_AMOUNT,
        NOSELECT,
        NOTSELECT,
        NoClientCPT,
        NoClientICD,
        NoHmoMemberID,
        Not_Created,
        Not_Sent,
        Not_Posted,
        ReadyToPost,
        Unfixable,
        Untreated
    }
}
