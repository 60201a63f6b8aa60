/*
 * Turns the selected period option into a delinquent-transaction filter, colors certain grid
 * cells, formats nullable payment methods and balances as display text, and fills the filter
 * controls. The transaction type list is filled from the enum. Bill types, payers and clients are
 * each bound to a selector through the same steps: build a relation with an empty id list, set the
 * source with a sort delegate, configure, refresh the layout, then hide the check panel and
 * required mark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using LIS.Utils.DateTimes;
using LIS.Services.Setting;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        /// <summary>
        /// Returns an expression tree rather than a delegate, so callers receive a predicate over
        /// vwTransactions that can be composed or translated. Option 0 targets client-billed
        /// credits and option 1 patient-billed credits. Both keep rows with a positive balance, an
        /// invoice status of null or Submitted, and a date before the cutoff.
        /// </summary>
        private Expression<Func<vwTransactions, bool>> BuildDelinquentFilter()
        {
            var searchSpecificIndex = periodGroup.SelectedIndex;
            // A negative index means no option is selected, so no filter is built.
            if (searchSpecificIndex < 0) return null;

            // Today is midnight, so the cutoff is a whole day. With 30 delinquent days, a
            // transaction dated 31 days ago passes and one dated exactly 30 days ago does not,
            // because the comparison is strict.
            var now = DateTime.Today;
            DateTime deliquentDate;

            switch (searchSpecificIndex)
            {
                //Delinquent Clients
                case 0:
                    {
                        // A missing setting yields -1, and zero or negative days fall back to the
                        // SQL minimum date, so the strict comparison can then only match rows
                        // dated before that minimum.
                        var deliquentDays = SettingsStore.LoadSetting<BillingSetting>()?.ClientDelinquentDays ?? -1;
                        deliquentDate = deliquentDays > 0 ? now.Subtract(TimeSpan.FromDays(deliquentDays)) : DateTimeSqlRange.MinValue;

                        return t => t.Type == BillingTransactionType.Credit
                                    && t.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Client
                                    && (t.InvoiceStatus == null || t.InvoiceStatus == BillingInvoiceStatus.Submitted)
                                    && t.Balance > 0
                                    && t.Date < deliquentDate;
                    }
                //Delinquent Patients
                case 1:
                    {
                        var deliquentDays = SettingsStore.LoadSetting<BillingSetting>()?.PatientDelinquentDays ?? -1;
                        deliquentDate = deliquentDays > 0 ? now.Subtract(TimeSpan.FromDays(deliquentDays)) : DateTimeSqlRange.MinValue;

                        return t => t.Type == BillingTransactionType.Credit
                                    && t.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Patient
                                    && (t.InvoiceStatus == null || t.InvoiceStatus == BillingInvoiceStatus.Submitted)
                                    && t.Balance > 0
                                    && t.Date < deliquentDate;
                    }
            }

            // Any index other than 0 or 1 also produces no filter.
            return null;
        }

        /// <summary>
        /// Payment method cells are always blue. Patient name and order cells turn blue only when
        /// their text equals one of the two empty-field placeholder resources.
        /// </summary>
        private void OnRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var column = e.Column.FieldName;

            // The column's FieldName is compared with the property path built from the DTO
            // expression, so the check follows the property name rather than a hand-typed string.
            if (column == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, PaymentMethod?>(a => a.PaymentMethod))
            {
                e.Appearance.ForeColor = Color.DeepSkyBlue;
            }
            else if ((column == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(a => a.PatientFirstName)) ||
                     (column == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(a => a.PatientLastName)) ||
                     (column == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(a => a.Order)))
            {
                // Non-string or empty cell values are skipped before the placeholder comparison.
                if (!String.IsNullOrEmpty(e.CellValue as String))
                {
                    var displayText = e.CellValue as String;
                    if (displayText.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) || displayText.Equals(LIS.Properties.Resources.EmptyPaymentFieldText))
                    {
                        e.Appearance.ForeColor = Color.DeepSkyBlue;
                    }
                }
            }
        }

        private string FormatPaymentMethod(PaymentMethod? paymentMethod)
        {
            // A missing method shows as an empty cell rather than an enum name.
            if (!paymentMethod.HasValue) return String.Empty;
            // Only NotApplicable has slashes stripped from its display text. Every other method
            // uses the display text unchanged.
            return paymentMethod != PaymentMethod.NotApplicable
                ? EnumHelper.ValueToString(paymentMethod.Value, true)
                : EnumHelper.ValueToString(paymentMethod.Value, true).Replace("/", "");
        }

        private string FormatBalance(decimal? balance)
        {
            // A null balance shows as empty. A present one uses decimal's default
            // culture-dependent ToString with no currency formatting.
            return balance.HasValue ? balance.ToString() : String.Empty;
        }

        private void LoadTransactionTypes()
        {
            // Every transaction type except Expense and Adjustment is offered, with the enum value
            // as the item value and its display text as the caption.
            foreach (var bt in Enum.GetValues(typeof(BillingTransactionType)).Cast<BillingTransactionType>().Except(new[] { BillingTransactionType.Expense, BillingTransactionType.Adjustment }))
            {
                statusCheckedComboBox.Properties.Items.Add(new CheckedListBoxItem(bt, EnumHelper.ValueToString(bt, true)));
            }
        }

        private void LoadBillTypes()
        {
            var relation = new BillTypeDbRelation()
            {
                ListIds = new List<int>()
            };

            billTypeLoader.SetSource<BillTypeDTO, BillTypeEditor>(relation, "", DelegateCache.Instance.ApplyBillTypeSort)
                .Configure<BillTypeDTO>(DelegateCache.Instance.SortBillTypes);
            billTypeLoader.RefreshLayout();
            billTypeLoader.ShowCheckPanel = false;
            billTypeLoader.ShowRequiredMark = false;
        }

        private void LoadPayers()
        {
            var relation = new PayerRelation()
            {
                ListIds = new List<int>()
            };

            // Payer data is bound to the invoiceNumberFilter control and sorted by code through
            // the cached delegate.
            invoiceNumberFilter.SetSource<PayerDTO, PayerEditorBinder>(relation, "", DelegateCache.Instance.SortPayersByCode)
                .Configure<PayerDTO>(DelegateCache.Instance.SortPayers);
            invoiceNumberFilter.RefreshLayout();
            invoiceNumberFilter.ShowCheckPanel = false;
            invoiceNumberFilter.ShowRequiredMark = false;
        }

        private void LoadProviders()
        {
            var relation = new ClientRelation()
            {
                ListIds = new List<int>()
            };

            // Client summaries are bound to the adjustmentCodeSelector control, with
            // ClientEditForm as the editor type.
            adjustmentCodeSelector.SetSource<ClientSummary, ClientEditForm>(relation, "", DelegateCache.Instance.SortGridRows)
                .Configure<ClientSummary>(DelegateCache.Instance.BuildCodeNameSortKeys);
            adjustmentCodeSelector.RefreshLayout();
            adjustmentCodeSelector.ShowCheckPanel = false;
            adjustmentCodeSelector.ShowRequiredMark = false;
        }
    }
}
