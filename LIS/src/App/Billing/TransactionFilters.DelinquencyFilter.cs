/*
 * Provides helpers for a transaction filter form. It turns the payment-type radio selection into a
 * LINQ filter for delinquent invoices, using overdue-day counts from the billing settings. It
 * colours grid cells that show payment methods or placeholder texts, and formats payment-method
 * and amount values as display text. It fills the billing-type checked combo and binds three
 * lookup panels to bill-type, payer and client sources. Each lookup's sort and grid-setup
 * delegates are created on first use and then reused from DelegateCache.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing {
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;

    internal partial class TransactionFilters : GridForm {

        private Expression<Func<vwTransactions, bool>>
        BuildTransactionFilter2() {
            // A SelectedIndex below zero means no radio item is chosen, so no expression is built.
            int index = paymentTypeRadio.SelectedIndex;
            if (index < 0) {
                return null;
            }

            DateTime today = DateTime.Today;
            if ((index) == 0) {
                // If the settings can't be loaded, the null-conditional yields -1, which takes the
                // fallback branch below.
                int days = SettingsStore.LoadSetting<LIS.Services.Setting.BillingSetting>()?.ClientDelinquentDays ?? -1;
                // Example: days = 30 gives a cutoff of midnight today minus 30 days. Zero,
                // negative or missing values use DateTimeSqlRange.MinValue instead.
                DateTime refDate = days > 0 ? today - TimeSpan.FromDays(days) : LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                // Matches type-0 rows billed to BillTo value 1 that are partially paid, have a
                // positive balance and are dated strictly before the cutoff. refDate is computed
                // once and captured by the lambda.
                return v => v.Type == 0
                    && (int)v.BillTo == 1
                    && v.InvoiceStatus == BillingInvoiceStatus.Partial
                    && v.Balance > 0
                    && v.Date < refDate;
            }
            // Same as the first option, but it uses the patient overdue-day setting and BillTo
            // value 2.
            if ((index) == 1) {
                int days = SettingsStore.LoadSetting<LIS.Services.Setting.BillingSetting>()?.PatientDelinquentDays ?? -1;
                DateTime refDate = days > 0 ? today - TimeSpan.FromDays(days) : LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                return v => v.Type == 0
                    && (int)v.BillTo == 2
                    && v.InvoiceStatus == BillingInvoiceStatus.Partial
                    && v.Balance > 0
                    && v.Date < refDate;
            }
            // Any index other than 0 or 1 produces no filter.
            return null;
        }
        private void
        ColorRowCells(object sender, RowCellStyleEventArgs e) {
            string fieldName = e.Column.FieldName;
            // Compares against the property path of TransactionSearchDTO.PaymentMethod, so every
            // cell in that column is coloured.
            if ((fieldName) == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, PaymentMethod?>(dto => dto.PaymentMethod)) {
                e.Appearance.ForeColor = Color.DeepSkyBlue;
            }
            string nameFieldName = e.Column.FieldName;
            if ((nameFieldName) == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(dto => dto.PatientFirstName) 
                || (e.Column.FieldName) == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(dto => dto.PatientLastName) 
                || (e.Column.FieldName) == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(dto => dto.Order)) {
                // The as-cast gives null for non-string cell values, so only non-empty strings
                // reach the casts below.
                if (!string.IsNullOrEmpty(e.CellValue as string)) {
                    // Only cells whose text equals one of the two placeholder resource strings are
                    // highlighted. Other names and order values keep their default colour.
                    if ((((string)e.CellValue).Equals(Resources.EmptyInvoiceFieldText)) || (((string)e.CellValue) == Resources.EmptyPaymentFieldText)) {
                        e.Appearance.ForeColor = Color.DeepSkyBlue;
                    }
                }
            }
        }

        private string
        PaymentMethodText(
            PaymentMethod? paymentMethod
            ) {
            // A null method shows as an empty cell rather than a label.
            if (!paymentMethod.HasValue) {
                return string.Empty;
            }
            else if ((paymentMethod) != PaymentMethod.Other) {
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(paymentMethod.Value, true);
            }

            // For Other, every occurrence of resource string 6227 is removed from the display
            // text.
            return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(paymentMethod.Value, true).Replace(ResourceStrings.GetString2(6227), "");
        }

        private string
        AmountText(
            decimal? amount
            ) {
            if (!amount.HasValue) {
                return string.Empty;
            }

            // Formatting uses the current culture and keeps the decimal's scale, so 12.50m prints
            // as 12.50 under an invariant-style culture.
            return amount.ToString();
        }
        private void
        LoadBillingTypes() {
            // Lists every BillingTransactionType except the two write-off values, each with its
            // display text. Items are appended without clearing first.
            foreach (BillingTransactionType type
            in typeof(BillingTransactionType).GetEnumValues().Cast<BillingTransactionType>().Except(new [] { BillingTransactionType.InvoiceWriteOff, BillingTransactionType.PaymentWriteOff })) {
                billingTypeCombo.Properties.Items.Add(new CheckedListBoxItem(type, MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(type, true)));
            }
        }

        private void
        ReloadBillTypes() {
            LookupPanel panel = accountFilter;
            BillTypeDbRelation filter = new BillTypeDbRelation();
            filter.ListIds = new List<int>();
            // Binds the bill-type source with an empty id list. Each ??= pattern creates the sort
            // and configure delegates once and reuses them on later reloads.
            panel.SetSource<BillTypeDTO, BillTypeEditor> (filter, ResourceStrings.GetString2(17694), DelegateCache.SetBillTypeSecondary ?? (DelegateCache.SetBillTypeSecondary = new Action<IDtoQuery2<BillTypeDTO>>(DelegateCache.Instance.ApplyBillTypeSort))).Configure<BillTypeDTO>(DelegateCache.SetBillTypeTertiary ?? (DelegateCache.SetBillTypeTertiary = new Action<GridConfigurator<BillTypeDTO>>(DelegateCache.Instance.SetupBillTypeLookup)));
            // The check panel and required mark are hidden after the layout refresh.
            accountFilter.RefreshLayout();
            accountFilter.ShowCheckPanel = false;
            accountFilter.ShowRequiredMark = false;
        }

        private void
        ReloadPayers() {
            LookupPanel panel = invoiceDateEdit;
            PayerRelation filter = new PayerRelation();
            filter.ListIds = new List<int>();
            // Binds the payer source to the invoiceDateEdit panel, with the same lazily cached
            // sort and grid-setup delegates.
            panel.SetSource<PayerDTO, PayerEditorBinder> (filter, ResourceStrings.GetString2(18067), DelegateCache.SetPayerSecondary ?? (DelegateCache.SetPayerSecondary = new Action<IDtoQuery2<PayerDTO>>(DelegateCache.Instance.SortPayers))).Configure<PayerDTO>(DelegateCache.SetPayerTertiary ?? (DelegateCache.SetPayerTertiary = new Action<GridConfigurator<PayerDTO>>(DelegateCache.Instance.BuildPayerLookup)));
            invoiceDateEdit.RefreshLayout();
            invoiceDateEdit.ShowCheckPanel = false;
            invoiceDateEdit.ShowRequiredMark = false;
        }

        private void
        ReloadItems() {
            LookupPanel panel = amountFilter;
            ClientRelation filter = new ClientRelation();
            filter.ListIds = new List<int>();
            // Binds the ClientSummary source to the amountFilter panel, with delegates that sort
            // by code and apply code/name filters, cached on first use.
            panel.SetSource<ClientSummary, ClientEditForm> (filter, ResourceStrings.GetString2(17756), DelegateCache.SetTransactionCaseSecondary ?? (DelegateCache.SetTransactionCaseSecondary = new Action<IDtoQuery2<ClientSummary>>(DelegateCache.Instance.SortItemsByCode))).Configure<ClientSummary>(DelegateCache.SetTransactionCaseTertiary ?? (DelegateCache.SetTransactionCaseTertiary = new Action<GridConfigurator<ClientSummary>>(DelegateCache.Instance.ApplyCodeNameFilters)));
            amountFilter.RefreshLayout();
            amountFilter.ShowCheckPanel = false;
            amountFilter.ShowRequiredMark = false;
        }
    }
}
