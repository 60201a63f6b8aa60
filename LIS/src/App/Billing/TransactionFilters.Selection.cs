/*
 * Enables or disables billing grid actions according to which transactions are selected, and
 * resets the filter controls. ValidateSelection takes the selection from GetSelectedTransactions
 * and works out flags about the selected rows. These cover the count, missing fields, invalid
 * fields and whether all rows share one BillTo. It then passes each condition, with item names
 * looked up through ResourceStrings.GetString2, to Grid.ApplyItemAvailability. OnResetClicked
 * clears every filter input independently of the selection, while RefreshGrid and ShowSummaryView
 * act only on reportGrid.
 */
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class TransactionFilters
    {
        private void RefreshGrid()
        {
            reportGrid.RefreshCache();
        }

        private void ValidateSelection()
        {
            // The selection is materialized once because the flags below run many All, Any and
            // First calls over the same rows.
            List<TransactionSearchDTO> selectedListOfTransactions = GetSelectedTransactions().ToList();

            bool numberOfSelectedRecordsIsNotEmpty = selectedListOfTransactions.Count > 0;
            bool numberOfSelectedRecordsIsSingle = selectedListOfTransactions.Count == 1;
            // Enumerable.All returns true on an empty list, so every "all…" flag is true when
            // nothing is selected. That is why each availability condition also requires
            // numberOfSelectedRecordsIsNotEmpty or numberOfSelectedRecordsIsSingle.
            bool allInvoiceNumbersMissing = selectedListOfTransactions.All(IsInvoiceNumberMissing);
            bool allAccountsMissing = selectedListOfTransactions.All(IsAccountMissing);
            // The non-empty check comes first so that First() is never reached on an empty list,
            // where it would throw. Each row is compared with the first row's BillTo, so for a
            // single row the flag is true.
            bool allSelectedRecordsAreRelatedToTheSameBillTo = numberOfSelectedRecordsIsNotEmpty && selectedListOfTransactions.All(transaction => transaction.BillTo == selectedListOfTransactions.First().BillTo);
            bool allAmountsMissing = selectedListOfTransactions.All(IsAmountMissing);
            bool allDatesMissing = selectedListOfTransactions.All(IsDateMissing);
            bool allStatusesMissing = selectedListOfTransactions.All(IsStatusMissing);
            bool anyNoteMissing = selectedListOfTransactions.Any(IsNoteMissing);
            // This needs exactly one row whose Order is non-empty and differs from both the
            // empty-invoice and empty-payment placeholder texts. For example, an Order equal to
            // Resources.EmptyPaymentFieldText leaves the flag false.
            bool singleRecordHasCaseNumber = numberOfSelectedRecordsIsSingle && !string.IsNullOrEmpty(selectedListOfTransactions.First().Order) && !selectedListOfTransactions.First().Order.Equals(Resources.EmptyInvoiceFieldText) && !selectedListOfTransactions.First().Order.Equals(Resources.EmptyPaymentFieldText);
            // Invalid customers count only when all rows also share one BillTo. With an empty
            // selection this evaluates to false.
            bool allCustomersInvalid = selectedListOfTransactions.All(IsCustomerInvalid) && allSelectedRecordsAreRelatedToTheSameBillTo;
            bool allCurrenciesInvalid = selectedListOfTransactions.All(IsCurrencyInvalid);
            bool allDatesInvalid = selectedListOfTransactions.All(IsDateInvalid);
            // Short-circuiting keeps this safe on an empty selection: the shared-BillTo flag is
            // false there, so First() is never called. The flag also requires that shared BillTo
            // to be BillingType.Account.
            bool allBillTosInvalid = selectedListOfTransactions.All(IsBillToInvalid) && allSelectedRecordsAreRelatedToTheSameBillTo && selectedListOfTransactions.First().BillTo == BillingType.Account;

            Grid.ApplyItemAvailability(true, new[] { ResourceStrings.GetString2(273794) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsSingle && allStatusesMissing, new[] { ResourceStrings.GetString2(162639) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsSingle && allAccountsMissing, new[] { ResourceStrings.GetString2(273831) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsSingle && allAccountsMissing && anyNoteMissing, new[] { ResourceStrings.GetString2(273870) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allCustomersInvalid, new[] { ResourceStrings.GetString2(273952) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allInvoiceNumbersMissing && allDatesMissing, new[] { ResourceStrings.GetString2(273979) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allInvoiceNumbersMissing && allAmountsMissing, new[] { ResourceStrings.GetString2(324078) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsSingle, new[] { ResourceStrings.GetString2(274094) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty, new[] { ResourceStrings.GetString2(274182), ResourceStrings.GetString2(160034), ResourceStrings.GetString2(160009), ResourceStrings.GetString2(274221) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsSingle && allInvoiceNumbersMissing && allBillTosInvalid, new[] { ResourceStrings.GetString2(332243) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allInvoiceNumbersMissing && allBillTosInvalid, new[] { ResourceStrings.GetString2(184164) });
            Grid.ApplyItemAvailability(false, new[] { ResourceStrings.GetString2(332276) });
            // Besides the selection rules, this item is available only when isCompact is false.
            Grid.ApplyItemAvailability(!isCompact && numberOfSelectedRecordsIsNotEmpty && allInvoiceNumbersMissing && allSelectedRecordsAreRelatedToTheSameBillTo && allDatesInvalid, new[] { ResourceStrings.GetString2(274325) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allInvoiceNumbersMissing && allCurrenciesInvalid, new[] { ResourceStrings.GetString2(274368) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allBillTosInvalid, new[] { ResourceStrings.GetString2(273919) });
            // First() is evaluated only after the non-empty and same-BillTo checks pass, so it
            // reads the BillTo shared by every selected row.
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allSelectedRecordsAreRelatedToTheSameBillTo && selectedListOfTransactions.First().BillTo == BillingType.Payer, new[] { ResourceStrings.GetString2(274407) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allSelectedRecordsAreRelatedToTheSameBillTo && (selectedListOfTransactions.First().BillTo == BillingType.Patient || selectedListOfTransactions.First().BillTo == BillingType.Account), new[] { ResourceStrings.GetString2(162602) });
            Grid.ApplyItemAvailability(numberOfSelectedRecordsIsNotEmpty && allSelectedRecordsAreRelatedToTheSameBillTo && allInvoiceNumbersMissing, new[] { ResourceStrings.GetString2(332305) });
            // No separate count check is needed because singleRecordHasCaseNumber already implies
            // exactly one selected row.
            Grid.ApplyItemAvailability(singleRecordHasCaseNumber, new[] { ResourceStrings.GetString2(216978) });
        }

        private void OnResetClicked(object sender, EventArgs e)
        {
            searchText.Text = string.Empty;
            billingTypeCombo.SetEditValue(null);
            accountFilter.ReloadSelection();
            invoiceDateEdit.ReloadSelection();
            amountFilter.ReloadSelection();
            patientGrid.CommitSelection();
            // An index of -1 leaves neither radio group with a chosen option.
            paymentTypeRadio.SelectedIndex = -1;
            billingTypeRadio.SelectedIndex = -1;
            dateFilter.ResetDates();
            adjustmentCodeLookup.CancelEdit();
            customerFilter.CancelEdit();
        }

        public IEnumerable<TransactionSearchDTO> GetSelectedTransactions()
        {
            var view = reportGrid.MainGridView;
            // GetSelectedRows yields row handles, and GetRow resolves each one to its data object.
            // Null results are dropped, and any remaining object that is not a
            // TransactionSearchDTO makes the cast throw. ToList returns a snapshot that later
            // selection changes do not alter.
            return (from index in view.GetSelectedRows()
                    select view.GetRow(index)
                    into row
                    where row != null
                    select (TransactionSearchDTO)row).ToList();
        }

        public void ShowSummaryView()
        {
            reportGrid.ViewMode = 2;
        }
    }
}
