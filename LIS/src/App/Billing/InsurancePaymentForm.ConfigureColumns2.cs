/*
 * Sets up the insurance payments grid for PaymentInsuranceDTO rows. InsurancePaymentForm uses this
 * to fill in the GridColumnBuilder5 its caller passes to ConfigureColumns2. The method chains
 * calls on that builder: first a text column for each listed DTO property, each paired with an
 * entry from PredicateCache.Instance, then DevExpress sum totals over the amount columns. It keeps
 * no state of its own and acts only through the builder it receives.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        #region Private methods

        /// <summary>
        /// Configure the columns and the totals of the insurance payments grid
        /// </summary>
        /// <param name="builder"></param>
        private void ConfigureColumns2(GridColumnBuilder5<PaymentInsuranceDTO> builder)
        {
            // One fluent chain adds twenty-four text columns. Every call passes the same trailing
            // arguments (nulls, false, Priority2.None). Only ImportedPaymentStatus differs: it
            // passes the FormatImportStatus method group as its fourth argument. After the
            // columns, nine AddColumnSummary calls attach SummaryItemType.Sum to the amount
            // properties from Billed through Balance; DevExpress computes this as the total of the
            // column's values over the rows. All nine summaries pass the same
            // ResourceStrings.GetString2(337593) value, so editing that one key changes every
            // total's text together.
            builder
                .AddTextColumn(p => p.Id, PredicateCache.Instance.ConfigurePaymentInsuranceKey, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.OrderCode, PredicateCache.Instance.ConfigurePaymentInsuranceCode, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.OrderId, PredicateCache.Instance.ConfigurePaymentInsuranceSequence, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.PaymentIdentifier, PredicateCache.Instance.ConfigurePaymentInsuranceReference, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.LastName, PredicateCache.Instance.ConfigurePaymentInsuranceNote, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.FirstName, PredicateCache.Instance.ConfigurePaymentInsurancePayerName, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.BirthDate, PredicateCache.Instance.ConfigurePaymentInsuranceReceivedDate, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Client, PredicateCache.Instance.ConfigurePaymentInsuranceCheckNumber, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.ChekNumber, PredicateCache.Instance.ConfigurePaymentInsuranceAuthorization, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Billtype, PredicateCache.Instance.ConfigurePaymentInsuranceBatchName, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Payer, PredicateCache.Instance.ConfigurePaymentInsuranceProviderName, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.InvoiceCode, PredicateCache.Instance.ConfigurePaymentInsuranceClaimNumber, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.InvoiceDate, PredicateCache.Instance.ConfigurePaymentInsuranceDepositDate, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Billed, PredicateCache.Instance.FormatInsuranceTotal, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.PreviousPatientResponsibility, PredicateCache.Instance.FormatInsuranceTotalSummed, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.PatientResponsibilityEdit, PredicateCache.Instance.FormatInsuranceAllowed, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Adjusted, PredicateCache.Instance.FormatInsuranceAdjusted, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Adjustment, PredicateCache.Instance.FormatInsuranceDeductible, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.TotalPaid, PredicateCache.Instance.FormatInsuranceRemaining, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.OtherPayment, PredicateCache.Instance.FormatInsuranceSettled, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Payment, PredicateCache.Instance.FormatInsuranceWriteOff, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Balance, PredicateCache.Instance.FormatInsuranceReceived, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.ImportedPaymentIdentifier, PredicateCache.Instance.ConfigureInsuranceReference, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.ImportedPaymentStatus, PredicateCache.Instance.ConfigureInsuranceStatus, null, FormatImportStatus, null, null, false, Priority2.None, null, false)
                //Totals of the amount columns
                .AddColumnSummary(p => p.Billed, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(p => p.PreviousPatientResponsibility, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(p => p.PatientResponsibilityEdit, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(p => p.Adjusted, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(p => p.Adjustment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(p => p.TotalPaid, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(p => p.OtherPayment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(p => p.Payment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(p => p.Balance, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null);
        }

        #endregion
    }
}
