namespace MIVITIX.Core.DataTransferObjects.Billing.Enums
{
    /// <summary>
    /// How a missing-information finding (RequiredResultDTO) is reported: summarized per invoice or
    /// detailed, and the kind of rejection.
    /// </summary>
    public enum RejectionLevel
    {
        Summarized,
        Detailed,
        ChargeDetailed,
        ChargeElement,
        Critical,
        Error,
        Required,
        Supporting,
        Individual,
        Order,
        CaseHoldBilling,
        FacilityPatient,
        InvoicePaymentPayer,
        NoActiveCharges,
        NoCharges,
        PhysicianCredentials,
        ServiceType,
        ZeroPriceRule
    }
}
