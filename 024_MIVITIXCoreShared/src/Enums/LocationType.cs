namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Explicit stored values from 0 to 34. None is 28, not the default, and Anonymous is 0. A new
    /// member must take an unused number so it does not change the meaning of stored rows.
    /// </summary>
    public enum LocationType
    {
        Anonymous = 0,
        CreateInvoiceClientBill = 1,
        CreateInvoicePatientBill = 2,
        CreateInvoiceInsuranceBill = 3,
        PaymentPostingClientBill = 4,
        PaymentPostingPatientBill = 5,
        PaymentPostingInsuranceBill = 6,
        Order = 7,
        Requisition = 8,
        UpdateOrderBillingInformation = 9,
        CancelRequisitions = 10,
        RestoreRequisitions = 11,
        MultiplesOrders = 12,
        FromMobile = 13,
        LisOnline = 14,
        Patient = 15,
        CallResults = 16,
        ResultEntry = 17,
        System = 18,
        CancellationRules = 19,
        InterfaceResults = 20,
        ReviewAndRelease = 21,
        StandingOrder = 22,
        StandingOrder2 = 23,
        StandingOrderSearch = 24,
        CreditRefund =25,
        MicrobiologyResultsForm = 26,
        MicrobiologyReviewAndReleaseForm = 27,
        None = 28,
        AccountManagementClient =29,
        AccountManagementPatient= 30,
        TransactionSearch = 31,
        CreateInvoicePerDiem = 32,
        PaymentPostingPerDiem = 33,
        Client = 34


    }
}
