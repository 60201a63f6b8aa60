namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// How a charge is billed.
    /// </summary>
    public enum BillingChargeBillMode
    {
        None,
        BilledPatientResponsability,
        Cancel,
        Client,
        DoNotBill,
        DoNoteBill,
        Excluded,
        Informative,
        Insurance,
        Manual,
        NoCharge,
        NoChargesInvoice,
        Patient,
        PatientReferral,
        PatientResponsability,
        PER_DIEM,
        Private,
        SelfPay,
        Suspended,
        X12,
        AgreementOnly
    }
}
