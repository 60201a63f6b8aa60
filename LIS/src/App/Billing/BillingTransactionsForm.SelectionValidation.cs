/*
 * Decides which grid items the billing transactions form enables for the current row selection,
 * and resets its filter controls. GetSelectedTransactions maps the grid's selected row handles to
 * row objects, filters and casts them to TransactionSearchDTO, and returns a list.
 * ValidateSelectedTransactions wraps that list in a BillToFilters and computes selection-wide
 * flags with All() and Any(). It passes each flag, with one or more item names read by
 * ResourceStrings.GetString2, to Grid.ApplyItemAvailability. The predicate delegates are created
 * on first use and stored in static DelegateCache fields, so later calls reuse the same instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class BillingTransactionsForm : GridForm
	{
		/// <summary>
		/// Only asks reportGrid to refresh its cache; no filter or selection state is touched here.
		/// </summary>
		private void ResetSettings()
		{
			reportGrid.RefreshCache();
		}

		/// <summary>
		/// Recomputes every flag from scratch on each call, so it can run whenever the selection
		/// changes without remembering earlier results.
		/// </summary>
		private void ValidateSelectedTransactions()
		{
			// BillToFilters carries the selection and the form, so its instance methods, such as
			// MatchesFirstBillTo and ContainsTransactionId, can be used as predicates against that
			// same list.
			BillToFilters c = new BillToFilters()
			{
				Owner = this,
				Transactions = System.Linq.Enumerable.ToList<TransactionSearchDTO>(this.GetSelectedTransactions())
			};
			// count means at least one row is selected and hasOneTransaction means exactly one, so
			// hasOneTransaction implies count. For example, two selected rows give true and false.
			bool count = c.Transactions.Count > 0;
			bool hasOneTransaction = c.Transactions.Count == 1;
			List<TransactionSearchDTO> transactionSearchDTOs = c.Transactions;
			// Reads the cached delegate; if it is null, this builds one from
			// DelegateCache.Instance and stores it. The ?? expressions below follow the same
			// pattern inline.
			Func<TransactionSearchDTO, bool> func = DelegateCache.IsTypeZeroPredicate;
			if (func == null)
			{
				func = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsTypeZero);
				DelegateCache.IsTypeZeroPredicate = func;
			}
			// Like every All() flag below, this is true when nothing is selected; each action
			// using it is also gated on count or hasOneTransaction.
			bool allInvoices = transactionSearchDTOs.All<TransactionSearchDTO>(func);
			bool allMatchTransactionType = c.Transactions.All<TransactionSearchDTO>(DelegateCache.MatchesTransactionTypePredicate ?? (DelegateCache.MatchesTransactionTypePredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesTransactionType)));
			// On an empty selection this is false without calling MatchesFirstBillTo. Otherwise it
			// is the All() result over the whole list.
			bool allSameBillTo = (!count ? false : c.Transactions.All<TransactionSearchDTO>(new Func<TransactionSearchDTO, bool>(c.MatchesFirstBillTo)));
			bool allSent = c.Transactions.All<TransactionSearchDTO>(DelegateCache.HasInvoiceSentPredicate ?? (DelegateCache.HasInvoiceSentPredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.HasInvoiceSent)));
			bool allNotSent = c.Transactions.All<TransactionSearchDTO>(DelegateCache.HasNoSendingStatusPredicate ?? (DelegateCache.HasNoSendingStatusPredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.HasNoSendingStatus)));
			bool noBalanceAdjustments = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsNotPaymentPredicate ?? (DelegateCache.IsNotPaymentPredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsNotPayment)));
			bool anyBilledToClientOrInsurance = c.Transactions.Any<TransactionSearchDTO>(DelegateCache.MatchesBillToPredicate ?? (DelegateCache.MatchesBillToPredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesBillTo)));
			// Only a single selection whose Order is non-empty and neither placeholder text
			// enables the two order actions; otherwise singleWithOrder stays false and First() is never
			// reached.
			bool singleWithOrder = (!hasOneTransaction ? false : !string.IsNullOrEmpty(c.Transactions.First<TransactionSearchDTO>().Order) && !c.Transactions.First<TransactionSearchDTO>().Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) && !c.Transactions.First<TransactionSearchDTO>().Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText));
			// Non-short-circuit & still runs the All() scan even when allSameBillTo is false; the
			// result is the same as with &&.
			bool allOpenSameBillTo = c.Transactions.All<TransactionSearchDTO>(DelegateCache.MatchesOpenInvoicePredicate ?? (DelegateCache.MatchesOpenInvoicePredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesOpenInvoice))) & allSameBillTo;
			bool allOpenUnapplied = c.Transactions.All<TransactionSearchDTO>(DelegateCache.HasBalanceEqualToAmountPredicate ?? (DelegateCache.HasBalanceEqualToAmountPredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.HasBalanceEqualToAmount)));
			bool allUnbilledOrWithBalance = c.Transactions.All<TransactionSearchDTO>(DelegateCache.MatchesInvoiceStatusPredicate ?? (DelegateCache.MatchesInvoiceStatusPredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesInvoiceStatus)));
			// First() here is reached only when the All() result and allSameBillTo are true, and allSameBillTo is
			// false on an empty list, so an empty selection never throws.
			bool allClientUnbilledWithBalanceOrPaid = c.Transactions.All<TransactionSearchDTO>(DelegateCache.MatchesInvoiceStatusOrUnpaidPredicate ?? (DelegateCache.MatchesInvoiceStatusOrUnpaidPredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesInvoiceStatusOrUnpaid))) & allSameBillTo && c.Transactions.First<TransactionSearchDTO>().BillTo == BillingType.Client;
			bool allSelfPayCharges = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSelfPayChargePredicate ?? (DelegateCache.IsSelfPayChargePredicate = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsSelfPayCharge)));
			// When highlightedRows is empty, the selection is not scanned and the flag is false.
			// Otherwise each selected transaction is tested with c.ContainsTransactionId.
			bool anyHighlighted = (!this.highlightedRows.Any<int>() ? false : c.Transactions.Any<TransactionSearchDTO>(new Func<TransactionSearchDTO, bool>(c.ContainsTransactionId)));
			// This item is enabled on every call, whatever the selection.
			Grid.ApplyItemAvailability(true, new string[] { ResourceStrings.GetString2(273794) });
			Grid.ApplyItemAvailability((!hasOneTransaction ? false : noBalanceAdjustments), new string[] { ResourceStrings.GetString2(162639) });
			Grid.ApplyItemAvailability((!hasOneTransaction ? false : allMatchTransactionType), new string[] { ResourceStrings.GetString2(273831) });
			Grid.ApplyItemAvailability((!hasOneTransaction ? false : allMatchTransactionType && anyBilledToClientOrInsurance), new string[] { ResourceStrings.GetString2(273870) });
			// Example: two selected rows with allOpenSameBillTo true, a form that is not read-only
			// and no highlighted match give true. If IsReadOnly is set, the result is false
			// whatever the rows are.
			Grid.ApplyItemAvailability((!(count & allOpenSameBillTo) || this.IsReadOnly ? false : !anyHighlighted), new string[] { ResourceStrings.GetString2(273952) });
			Grid.ApplyItemAvailability((!count ? false : allInvoices && allNotSent), new string[] { ResourceStrings.GetString2(273979) });
			Grid.ApplyItemAvailability((!count || !allSelfPayCharges || this.IsReadOnly ? false : !anyHighlighted), new string[] { ResourceStrings.GetString2(274045) });
			Grid.ApplyItemAvailability((!count ? false : allInvoices && allSent), new string[] { ResourceStrings.GetString2(324078) });
			Grid.ApplyItemAvailability(hasOneTransaction, new string[] { ResourceStrings.GetString2(274094) });
			// One flag drives all four items, so they are enabled together whenever anything is
			// selected.
			Grid.ApplyItemAvailability(count, new string[] { ResourceStrings.GetString2(274182), ResourceStrings.GetString2(160034), ResourceStrings.GetString2(160009), ResourceStrings.GetString2(274221) });
			Grid.ApplyItemAvailability((!hasOneTransaction ? false : allInvoices && allClientUnbilledWithBalanceOrPaid), new string[] { ResourceStrings.GetString2(332243) });
			Grid.ApplyItemAvailability((!count ? false : allInvoices && allClientUnbilledWithBalanceOrPaid), new string[] { ResourceStrings.GetString2(184164) });
			// This item is disabled on every call.
			Grid.ApplyItemAvailability(false, new string[] { ResourceStrings.GetString2(332276) });
			// ignoreRowFilter is checked first, so when it is set the item stays disabled before
			// any selection flag is looked at.
			Grid.ApplyItemAvailability((!this.ignoreRowFilter && count && allInvoices && allSameBillTo && allUnbilledOrWithBalance && !this.IsReadOnly ? !anyHighlighted : false), new string[] { ResourceStrings.GetString2(274325) });
			Grid.ApplyItemAvailability((!count ? false : allInvoices && allOpenUnapplied && !this.IsReadOnly && !anyHighlighted), new string[] { ResourceStrings.GetString2(274368) });
			Grid.ApplyItemAvailability((!count ? false : allClientUnbilledWithBalanceOrPaid), new string[] { ResourceStrings.GetString2(273919) });
			// The count guard keeps First() from running on an empty list.
			Grid.ApplyItemAvailability((!count ? false : allSameBillTo && c.Transactions.First<TransactionSearchDTO>().BillTo == BillingType.Patient), new string[] { ResourceStrings.GetString2(274407) });
			// Insurance or Client bill-to enables this item, provided every row shares the first
			// row's bill-to. A Patient selection leaves it disabled.
			Grid.ApplyItemAvailability((!count ? false : allSameBillTo && (c.Transactions.First<TransactionSearchDTO>().BillTo == BillingType.Insurance ? true : c.Transactions.First<TransactionSearchDTO>().BillTo == BillingType.Client)), new string[] { ResourceStrings.GetString2(162602) });
			Grid.ApplyItemAvailability((!count ? false : allSameBillTo && allInvoices), new string[] { ResourceStrings.GetString2(332305) });
			// Both items share singleWithOrder, so they are never enabled separately.
			Grid.ApplyItemAvailability(singleWithOrder, new string[] { ResourceStrings.GetString2(216978), ResourceStrings.GetString2(333140) });
		}

		/// <summary>
		/// Returns the search text, the status combo, the selectors, the grid selection and the
		/// date and edit state to their starting values.
		/// </summary>
		private void ClearButtonClick(object sender, System.EventArgs e)
		{
			this.searchTextBox.Text = String.Empty;
			this.statusCheckedComboBox.SetEditValue(null);
			this.billTypeLoader.ReloadSelection();
			this.invoiceNumberFilter.ReloadSelection();
			this.adjustmentCodeSelector.ReloadSelection();
			this.gridControl.CommitSelection();
			// An index of -1 leaves none of the group's items chosen; the next two groups are
			// cleared the same way.
			this.periodGroup.SelectedIndex = -1;
			this.billToRadioGroup.SelectedIndex = -1;
			this.agingGroup.SelectedIndex = -1;
			this.barManager.ResetDates();
			this.adjustmentCodeBus.CancelEdit();
			this.leftFilterPanel.CancelEdit();
		}

		/// <summary>
		/// Only selected rows whose objects pass the cached IsObjectSearchDto predicate are kept.
		/// The rest are dropped, so the result can hold fewer items than there are selected rows.
		/// </summary>
		public IEnumerable<TransactionSearchDTO> GetSelectedTransactions()
		{
			GridRowLookup c = new GridRowLookup()
			{
				Grid = reportGrid.MainGridView
			};
			// This query is deferred; GetGridRow is not called until ToList below enumerates it.
			IEnumerable<object> objs = 
			from rowHandle in c.Grid.GetSelectedRows()
			select c.GetGridRow(rowHandle);
			Func<object, bool> func = DelegateCache.IsObjectSearchDto;
			if (func == null)
			{
				func = new Func<object, bool>(DelegateCache.Instance.IsLoaded);
				DelegateCache.IsObjectSearchDto = func;
			}
			// The filter runs before the cast, so CastToSearchDto only sees objects that passed
			// the filter.
			IEnumerable<TransactionSearchDTO> transactionSearchDTOs = objs.Where<object>(func).Select<object, TransactionSearchDTO>(DelegateCache.CastToSearchDto ?? (DelegateCache.CastToSearchDto = new Func<object, TransactionSearchDTO>(DelegateCache.Instance.UnwrapTransaction)));
			// ToList enumerates the query at call time, so the caller gets the rows as they were
			// then. Later selection changes do not reach the returned list.
			return transactionSearchDTOs.ToList<TransactionSearchDTO>();
		}
		
		public void SetDefaultMode()
		{
			// Sets reportGrid to view mode 2 and changes nothing else on the form.
			reportGrid.ViewMode = 2;
		}
	}
}
