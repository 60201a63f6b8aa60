namespace App.Billing
{
    /// <summary>
    /// Kind of a work-in-progress (WIP) transaction, as held in TransactionSearchDTO.WipTransactionTypeID:
    /// each kind has its own GL details report (ReportTypeEnum.GLCharge, GLPayment, GLRemark, in
    /// the same order). 0 means no WIP transaction, so such a row gets no GL report.
    /// </summary>
    internal enum WipTransactionTypeEnum
    {
        Charge = 1,
        Payment = 2,
        Remark = 3
    }
}
