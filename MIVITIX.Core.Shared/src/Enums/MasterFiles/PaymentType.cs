namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Kind of a payment.
    /// </summary>
    public enum PaymentType
    {
        Deposit,
        GeneralImportApplied,
        GeneralImportNegativeApplied,
        GeneralImportRefundApplied,
        GeneralImportUnApplied,
        GeneralOverPayment,
        GeneralOverPaymentApplied,
        NOT_DEFINED
    }
}
