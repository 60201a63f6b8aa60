/*
 * Defines the column layout of a patient payment grid and reacts to edits of its credit column.
 * BuildColumns adds each field of PaymentPatientDTO in a fixed order, handing every column a
 * configurator from DelegateCache. Only Payment, Adjustment and Credit also get a validator, and
 * only Payment and Credit get a change handler. OnCreditChanged is one of those handlers. It reads
 * the row's HiddenCredit as the value carried over from the last accepted credit edit, then either
 * restores the old credit or commits the new balance, the stored credit and the patient's
 * remaining credit.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {

        /// <summary>
        /// Columns appear in the order of these calls. Each configurator is a method group on the
        /// shared DelegateCache.Instance, so the lambdas are not rebuilt per call. The trailing
        /// null and false arguments are passed the same way for every text column.
        /// </summary>
        private void BuildColumns(GridColumnBuilder5<PaymentPatientDTO> builder)
        {
            GridColumnBuilder5<PaymentPatientDTO> columns = builder;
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
                 .AddFormattedTextColumn<decimal>(u => u.Payment, DelegateCache.Instance.ApplyTotalOrder, (sender, args) => gridViewVoucher_CellValueChanged(sender, args), (o, i, s, v) => ValidateNonNegativeAmount(o, i, s, v), null)
                 .AddFormattedTextColumn<decimal>(u => u.Adjusted, DelegateCache.Instance.ApplyBalanceOrder, null, null, null)
                 .AddFormattedTextColumn<decimal>(u => u.Adjustment, DelegateCache.Instance.ApplyDiscountOrder, null, (o, i, s, v) => ValidateAvailableCredit(o, i, s, v), null)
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

        /// <summary>
        /// Runs after a Credit cell changes. HiddenCredit holds the credit entered before, so the
        /// credit left to the patient is the available credit plus that amount minus the new one;
        /// a result below zero is refused and the previous amount written back. Otherwise the
        /// balance is recomputed and the patient's other selected rows get the new available credit.
        /// </summary>
        private void OnCreditChanged(object sender, CellValueChangedEventArgs e)
        {
            // The cast assumes the handler is attached to a GridView. GetRow then yields the bound
            // DTO for the edited row handle.
            GridView view = (GridView)sender;
            PaymentPatientDTO payment = (PaymentPatientDTO)view.GetRow(e.RowHandle);
            // HiddenCredit is read before any cell is written, so it still holds the credit
            // accepted at the previous edit.
            decimal previous = payment.HiddenCredit;
            // Giving back the old credit and taking the new one works like this. With
            // AvailableCredit 50, previous 20 and new 60, the result is 50 + 20 - 60 = 10, which
            // is accepted. With a new value of 80 the result is -10, which is refused. e.Value is
            // unboxed as decimal, so the cell must hold a decimal.
            decimal remaining = payment.AvailableCredit + previous - (decimal)e.Value;
            if (remaining < 0m)
            {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(335894), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                // Writing the previous amount back leaves HiddenCredit unchanged, so that value
                // stays the baseline for the next edit.
                view.SetRowCellValue(e.RowHandle, nameof(PaymentPatientDTO.Credit), previous);
                return;
            }

            // Balance is recomputed before HiddenCredit is overwritten on the next line. Any
            // reading of HiddenCredit inside CalculateNetTotal therefore still sees the old
            // credit.
            view.SetRowCellValue(e.RowHandle, nameof(PaymentPatientDTO.Balance), CalculateNetTotal(view, e.RowHandle));
            // Storing the accepted value here makes it the previous amount for the next edit of
            // this row.
            view.SetRowCellValue(e.RowHandle, nameof(PaymentPatientDTO.HiddenCredit), e.Value);
            // The value computed at the top is passed on unchanged and keyed by PatientId, so rows
            // of the same patient are updated together.
            SetAvailableCredit(payment.PatientId, remaining);
        }

        /// <summary>
        /// Column setup of the payment grid: the two ids and the stored previous credit are hidden,
        /// the other columns keep their field name as caption; only Payment, Adjustment and Credit
        /// can be focused for editing, and amounts are right-aligned.
        /// </summary>
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The payment id is bound but never shown, and it is also hidden from customization so
            /// users cannot bring it back.
            /// </summary>
            internal void ApplyPaymentIdOrder(GridColumnBuilder2<PaymentPatientDTO, int> column) => column.WithVisible(false).HideFromCustomization();

            internal void ApplyPatientIdOrder(GridColumnBuilder2<PaymentPatientDTO, int> column) => column.WithVisible(false).HideFromCustomization();

            /// <summary>
            /// This and the next four text columns are display-only: they are shown but can't take
            /// focus, so they can't be edited.
            /// </summary>
            internal void ApplyPaymentMethodOrder(GridColumnBuilder2<PaymentPatientDTO, string> column) => column.WithAllowFocus(false);

            internal void ApplyPaymentDateOrder(GridColumnBuilder2<PaymentPatientDTO, DateTime> column) => column.WithAllowFocus(false);

            internal void ApplyPaymentReferenceOrder(GridColumnBuilder2<PaymentPatientDTO, string> column) => column.WithAllowFocus(false);

            internal void ApplyPaymentNoteOrder(GridColumnBuilder2<PaymentPatientDTO, string> column) => column.WithAllowFocus(false);

            internal void ApplyNullableDateOrder(GridColumnBuilder2<PaymentPatientDTO, DateTime?> column) => column.WithAllowFocus(false);

            internal void ApplyNetBalanceOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ReadOnlyAmount(column);

            internal void ApplyPaymentAmountOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ReadOnlyAmount(column);

            internal void ApplyRefundOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ReadOnlyAmount(column);

            /// <summary>
            /// The Payment column only changes its header alignment. Focus stays at its default,
            /// which leaves it editable.
            /// </summary>
            internal void ApplyTotalOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => column.WithHeaderAlignment(HorzAlignment.Far);

            internal void ApplyBalanceOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ReadOnlyAmount(column);

            /// <summary>
            /// The Adjustment column is set up the same way as Payment and stays editable.
            /// </summary>
            internal void ApplyDiscountOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => column.WithHeaderAlignment(HorzAlignment.Far);

            internal void ApplyTaxOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ReadOnlyAmount(column);

            internal void ApplyWriteOffOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ReadOnlyAmount(column);

            /// <summary>
            /// HiddenCredit is bookkeeping for OnCreditChanged, so it is bound but kept out of
            /// sight and out of customization.
            /// </summary>
            internal void ApplyDefaultOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => column.WithVisible(false).HideFromCustomization();

            /// <summary>
            /// The Credit column stays editable so that OnCreditChanged can receive its edits.
            /// </summary>
            internal void ApplyAdjustmentOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => column.WithHeaderAlignment(HorzAlignment.Far);

            internal void ApplyAvailableCreditOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ReadOnlyAmount(column);

            internal void ApplyCreditRefundOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ReadOnlyAmount(column);

            /// <summary>
            /// Shared by every computed amount column. It right-aligns the header and blocks focus,
            /// and that blocked focus is the only difference from the three editable amount
            /// columns.
            /// </summary>
            private static void ReadOnlyAmount(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => column.WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false);
        }
    }
}
