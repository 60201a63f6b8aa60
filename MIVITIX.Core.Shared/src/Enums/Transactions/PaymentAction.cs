namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Action taken on a payment.
    /// </summary>
    public enum PaymentAction
    {
        PatientAccountEditPayment
    }
}
