using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using System;
using System.Linq;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {

        /// <summary>
        /// Builds all grid columns and their bottom totals in one fluent chain on the builder
        /// passed in. Identifier, name and date columns are added as plain text columns, and money
        /// columns are added as formatted decimal columns.
        /// </summary>
        private void BuildColumns(GridColumnBuilder5<PaymentPatientDTO> builder)
        {
            // Keeps a local reference to the builder.
            GridColumnBuilder5<PaymentPatientDTO> columns = builder;
            // Of the money columns, only Payment, Adjustment and Credit get validators. Payment
            // and Credit also get change handlers, but Adjustment has none, so edits to Adjustment
            // are checked without running any change logic. Credit is checked by
            // ValidatePaymentAmount rather than by a method of its own. The lambdas wrap this
            // form's instance methods, so each handler acts on this form's state.
            columns
                 .AddTextColumn<int>(u => u.Id, DelegateCache.Instance.ApplyPaymentIdOrder, null, null, null, null, false, Priority2.None, null, false)
                 .AddTextColumn<int>(u => u.PatientId, DelegateCache.Instance.ApplyPatientIdOrder, null, null, null, null, false, Priority2.None, null, false)
                 .AddTextColumn<string>(u => u.Code, DelegateCache.Instance.ApplyPaymentMethodOrder, null, null, null, null, false, Priority2.None, null, false)
                 .AddTextColumn<DateTime>(u => u.InvoiceDate, DelegateCache.Instance.ApplyPaymentDateOrder, null, null, null, null, false, Priority2.None, null, false)
                 .AddTextColumn<string>(u => u.LastName, DelegateCache.Instance.ApplyPaymentReferenceOrder, null, null, null, null, false, Priority2.None, null, false)
                 .AddTextColumn<string>(u => u.FirstName, DelegateCache.Instance.ApplyPaymentNoteOrder, null, null, null, null, false, Priority2.None, null, false)
                 .AddTextColumn<DateTime?>(u => u.BirthDate, DelegateCache.Instance.ApplyNullableDateOrder, null, null, null, null, false, Priority2.None, null, false)
                 .AddFormattedTextColumn<decimal>(u => u.Billed, DelegateCache.Instance.ApplyNetBalanceOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.TotalPayment, DelegateCache.Instance.ApplyPaymentAmountOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.AppliedPayment, DelegateCache.Instance.ApplyRefundOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.Payment, DelegateCache.Instance.ApplyTotalOrder, (sender, args) => OnPaymentChanged(sender, args), (o, i, s, v) => ValidatePayment(o, i, s, v), null)
                 .AddFormattedTextColumn<decimal>(u => u.Adjusted, DelegateCache.Instance.ApplyBalanceOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.Adjustment, DelegateCache.Instance.ApplyDiscountOrder, null, (o, i, s, v) => ValidateAdjustment(o, i, s, v), null)
                 .AddFormattedTextColumn<decimal>(u => u.AppliedCredit, DelegateCache.Instance.ApplyTaxOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.AvailableCredit, DelegateCache.Instance.ApplyWriteOffOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.HiddenCredit, DelegateCache.Instance.ApplyDefaultOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.Credit, DelegateCache.Instance.ApplyAdjustmentOrder, (sender, args) => OnCreditChanged(sender, args), (o, i, s, v) => ValidatePaymentAmount(o, i, s, v), null)
                 .AddFormattedTextColumn<decimal>(u => u.Overpay, DelegateCache.Instance.ApplyAvailableCreditOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.NetBalance, DelegateCache.Instance.ApplyCreditRefundOrder, null, null, null)
                     .AddColumnSummary<decimal>(u => u.Billed, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.TotalPayment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.AppliedPayment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.Payment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.Adjusted, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.Adjustment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.AppliedCredit, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.Credit, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.Overpay, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                     .AddColumnSummary<decimal>(u => u.NetBalance, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null);
        }
    }
}
