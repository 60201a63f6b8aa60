/*
 * Handles the filter and toolbar events of a per-diem transactions form. Changes to sending
 * status, the transaction-type list and the clear button all work through the shared activeFilters
 * list of predicates over TransactionSearchPerDiemDTO rows, which is then reapplied. The balance
 * and preview actions read the rows currently bound to the grid. Each of these two shows a locked
 * splash screen first and closes it before opening its modal dialog.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.BusinessLogic.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class PerDiemTransactionsForm : ScannerForm
    {
        /// <summary>
        /// Removes the three cached predicates listed below from activeFilters, then adds exactly
        /// one predicate chosen by the selected value. BuildFilters then runs on the updated list.
        /// </summary>
        private void ApplySendingStatusFilter(object sender, SelectedValueEventArgs e)
        {
            activeFilters.Remove(DelegateCache.Instance.IsPendingSendingStatusForSelection);
            activeFilters.Remove(DelegateCache.Instance.IsSentSendingStatusForSelection);
            activeFilters.Remove(DelegateCache.Instance.IsUnsentSendingStatus);
            switch (e.SelectedValue)
            {
                case BillingSendingStatus.Pending:
                    activeFilters.Add(DelegateCache.Instance.IsPendingSendingStatusForCheck);
                    break;
                case BillingSendingStatus.Sent:
                    activeFilters.Add(DelegateCache.Instance.IsSentSendingStatusForCheck);
                    break;
                // Any selected value other than Pending or Sent, including an unexpected one,
                // falls here and adds the unsent predicate.
                default:
                    activeFilters.Add(DelegateCache.Instance.IsUnsentSendingStatusForCheck);
                    break;
            }
            BuildFilters();
        }

        /// <summary>
        /// Points rowSelection at client summaries through a ClientRelation whose id list starts
        /// empty, sorted and ordered by code and name.
        /// </summary>
        private void LoadTransactions()
        {
            var clientRelation = new ClientRelation { ListIds = new List<int>() };
            var lookupPanel = rowSelection.SetSource<ClientSummary, ClientEditForm>(clientRelation, ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplyCodeNameSort);
            lookupPanel.Configure<ClientSummary>(DelegateCache.Instance.AddCodeAndNameOrdering);
            rowSelection.RefreshLayout();
            // These two flags are set after RefreshLayout, so they are the last layout change made
            // here.
            rowSelection.ShowCheckPanel = false;
            rowSelection.ShowRequiredMark = false;
        }

        /// <summary>
        /// Adds one checked item per BillingTransactionTypePerDiem value, in enum order. Each item
        /// keeps the enum value and shows text from EnumHelper.
        /// </summary>
        private void FillTransactionTypes()
        {
            foreach (var transactionType in Enum.GetValues(typeof(BillingTransactionTypePerDiem)).Cast<BillingTransactionTypePerDiem>())
            {
                checkedListFilter.Properties.Items.Add(new CheckedListBoxItem(transactionType, EnumHelper.ValueToString(transactionType, true)));
            }
        }

        /// <summary>
        /// Resets every filter control. It then swaps activeFilters for a new list that holds only
        /// defaultFilter, so every predicate added earlier is dropped.
        /// </summary>
        private void OnClearFiltersClicked(object sender, EventArgs e)
        {
            descriptionEdit.Text = string.Empty;
            checkedListFilter.SetEditValue(null);
            rowSelection.ReloadSelection();
            // AllowEmptyDate is switched on before each editor is given a null value.
            toDateEdit.AllowEmptyDate = true;
            toDateEdit.SetValue(null);
            fromDateEdit.AllowEmptyDate = true;
            fromDateEdit.SetValue(null);
            activeFilters = new List<Func<TransactionSearchPerDiemDTO, bool>>() { defaultFilter };
            ApplyFilters(false);
            ApplyFilter();
        }

        private void OnShowBalanceClicked(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333246), false, false, ParentFormState.Locked);
            // ToList is used because the rows are enumerated five times below.
            var SelectedItemSearch = gridBinding.GetRows().ToList();
            var balance = new TransactionsBalance();
            // Each total uses its own predicate and amount selector. When no row matches, Sum
            // gives 0 rather than failing.
            balance.InvoiceOrderAmount = SelectedItemSearch.Where(DelegateCache.Instance.IsStandardPerDiemType).Sum(f => DelegateCache.Instance.GetStandardAmount(f));
            balance.InvoiceBalance = SelectedItemSearch.Where(DelegateCache.Instance.IsStandardPerDiemTypeCheck).Sum(f => DelegateCache.Instance.GetStandardBalanceOrZero(f));
            balance.VoidedAmount = SelectedItemSearch.Where(DelegateCache.Instance.IsStandardTypeWithPaidStatus).Sum(f => DelegateCache.Instance.GetStandardAmountForPaid(f));
            balance.PaymentsAmount = SelectedItemSearch.Where(DelegateCache.Instance.IsTypeOneTransaction).Sum(f => DelegateCache.Instance.GetTypeOneAmount(f));
            balance.AdjusmentsAmount = SelectedItemSearch.Where(DelegateCache.Instance.IsTypeTwoTransaction).Sum(f => DelegateCache.Instance.GetTypeTwoAmount(f));

            // The splash is closed before the modal dialog opens, and the form is disposed once
            // the dialog returns.
            using (var balanceSummaryForm = new BalanceSummaryForm(balance, false, true))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(balanceSummaryForm, this);
            }
        }

        private void OnPreviewFirstClicked(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333293), false, false, ParentFormState.Locked);
            var SelectedItemSearch = gridBinding.GetRows();
            // With an empty grid the splash is closed and nothing opens, so the splash is not left
            // showing.
            if (!SelectedItemSearch.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            // Only the first listed row's client is opened. First() is reached
            // only when the grid has rows.
            using (var clientTransactionsView = new AccountManagementClientTransactionsView(SelectedItemSearch.Select(x => DelegateCache.Instance.GetClientId(x)).First()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(clientTransactionsView, this);
            }
        }
    }
}
