using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class BillingTransactionsForm : GridForm
	{
		private void ResetSettings()
		{
			reportGrid.RefreshCache();
		}

		/// <summary>
		/// Recomputes which billing actions are enabled from the current grid selection; call again
		/// whenever the selection, read-only state or highlighted rows change.
		/// </summary>
		private void ValidateSelectedTransactions()
		{
			BillToFilters c = new BillToFilters()
			{
				Owner = this,
				Transactions = System.Linq.Enumerable.ToList<TransactionSearchDTO>(this.GetSelectedTransactions())
			};
			bool count = c.Transactions.Count > 0;
			bool flag = c.Transactions.Count == 1;
			List<TransactionSearchDTO> transactionSearchDTOs = c.Transactions;
			// Delegates are created once and kept in DelegateCache, so later calls reuse the same
			// instance.
			Func<TransactionSearchDTO, bool> func = DelegateCache.IsSearchDtoLocked;
			if (func == null)
			{
				func = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsTypeZero);
				DelegateCache.IsSearchDtoLocked = func;
			}
			// Like every All() flag below, this is true when nothing is selected; each action
			// using it is also gated on count or flag.
			bool flag1 = transactionSearchDTOs.All<TransactionSearchDTO>(func);
			bool flag2 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoExported ?? (DelegateCache.IsSearchDtoExported = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesTransactionType)));
			// All() returns true on an empty list, so the count guard keeps an empty selection
			// from counting as actionable.
			bool flag3 = (!count ? false : c.Transactions.All<TransactionSearchDTO>(new Func<TransactionSearchDTO, bool>(c.MatchesFirstBillTo)));
			bool flag4 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoImported ?? (DelegateCache.IsSearchDtoImported = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.HasInvoiceSent)));
			bool flag5 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoMailed ?? (DelegateCache.IsSearchDtoMailed = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.HasNoSendingStatus)));
			bool flag6 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoFaxed ?? (DelegateCache.IsSearchDtoFaxed = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsNotPayment)));
			bool flag7 = c.Transactions.Any<TransactionSearchDTO>(DelegateCache.IsSearchDtoPosted ?? (DelegateCache.IsSearchDtoPosted = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesBillTo)));
			// Only a single selection whose Order is non-empty and neither placeholder text
			// enables the two order actions; otherwise flag8 stays false and First() is never
			// reached.
			bool flag8 = (!flag ? false : !string.IsNullOrEmpty(c.Transactions.First<TransactionSearchDTO>().Order) && !c.Transactions.First<TransactionSearchDTO>().Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) && !c.Transactions.First<TransactionSearchDTO>().Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText));
			bool flag12 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoReversed ?? (DelegateCache.IsSearchDtoReversed = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesOpenInvoice))) & flag3;
			bool flag13 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoCorrected ?? (DelegateCache.IsSearchDtoCorrected = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.HasBalanceEqualToAmount)));
			bool flag14 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoSettled ?? (DelegateCache.IsSearchDtoSettled = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesInvoiceStatus)));
			// First() here is reached only when the All() result and flag3 are true, and flag3 is
			// false on an empty list, so an empty selection never throws.
			bool flag15 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoApproved ?? (DelegateCache.IsSearchDtoApproved = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.MatchesInvoiceStatusOrUnpaid))) & flag3 && c.Transactions.First<TransactionSearchDTO>().BillTo == BillingType.Client;
			bool flag17 = c.Transactions.All<TransactionSearchDTO>(DelegateCache.IsSearchDtoDeferred ?? (DelegateCache.IsSearchDtoDeferred = new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsSelfPayCharge)));
			// Skipped when no rows are highlighted, so the per-transaction check runs only when it
			// can match.
			bool flag18 = (!this.highlightedRows.Any<int>() ? false : c.Transactions.Any<TransactionSearchDTO>(new Func<TransactionSearchDTO, bool>(c.ContainsTransactionId)));
			Grid.ApplyItemAvailability(true, new string[] { ResourceStrings.GetString2(273794) });
			Grid.ApplyItemAvailability((!flag ? false : flag6), new string[] { ResourceStrings.GetString2(162639) });
			Grid.ApplyItemAvailability((!flag ? false : flag2), new string[] { ResourceStrings.GetString2(273831) });
			Grid.ApplyItemAvailability((!flag ? false : flag2 && flag7), new string[] { ResourceStrings.GetString2(273870) });
			// Edit-style actions stay disabled in read-only mode and while any selected
			// transaction is highlighted.
			Grid.ApplyItemAvailability((!(count & flag12) || this.IsReadOnly ? false : !flag18), new string[] { ResourceStrings.GetString2(273952) });
			Grid.ApplyItemAvailability((!count ? false : flag1 && flag5), new string[] { ResourceStrings.GetString2(273979) });
			Grid.ApplyItemAvailability((!count || !flag17 || this.IsReadOnly ? false : !flag18), new string[] { ResourceStrings.GetString2(274045) });
			Grid.ApplyItemAvailability((!count ? false : flag1 && flag4), new string[] { ResourceStrings.GetString2(324078) });
			Grid.ApplyItemAvailability(flag, new string[] { ResourceStrings.GetString2(274094) });
			Grid.ApplyItemAvailability(count, new string[] { ResourceStrings.GetString2(274182), ResourceStrings.GetString2(160034), ResourceStrings.GetString2(160009), ResourceStrings.GetString2(274221) });
			Grid.ApplyItemAvailability((!flag ? false : flag1 && flag15), new string[] { ResourceStrings.GetString2(332243) });
			Grid.ApplyItemAvailability((!count ? false : flag1 && flag15), new string[] { ResourceStrings.GetString2(184164) });
			// This item is always disabled, whatever the selection.
			Grid.ApplyItemAvailability(false, new string[] { ResourceStrings.GetString2(332276) });
			// Also disabled while ignoreRowFilter is set, even when every transaction qualifies.
			Grid.ApplyItemAvailability((!this.ignoreRowFilter && count && flag1 && flag3 && flag14 && !this.IsReadOnly ? !flag18 : false), new string[] { ResourceStrings.GetString2(274325) });
			Grid.ApplyItemAvailability((!count ? false : flag1 && flag13 && !this.IsReadOnly && !flag18), new string[] { ResourceStrings.GetString2(274368) });
			Grid.ApplyItemAvailability((!count ? false : flag15), new string[] { ResourceStrings.GetString2(273919) });
			// Only the first transaction's BillTo is checked; count guarantees First() has an
			// element.
			Grid.ApplyItemAvailability((!count ? false : flag3 && c.Transactions.First<TransactionSearchDTO>().BillTo == BillingType.Patient), new string[] { ResourceStrings.GetString2(274407) });
			Grid.ApplyItemAvailability((!count ? false : flag3 && (c.Transactions.First<TransactionSearchDTO>().BillTo == BillingType.Insurance ? true : c.Transactions.First<TransactionSearchDTO>().BillTo == BillingType.Client)), new string[] { ResourceStrings.GetString2(162602) });
			Grid.ApplyItemAvailability((!count ? false : flag3 && flag1), new string[] { ResourceStrings.GetString2(332305) });
			Grid.ApplyItemAvailability(flag8, new string[] { ResourceStrings.GetString2(216978), ResourceStrings.GetString2(333140) });
		}

		/// <summary>
		/// Resets every filter control to its unselected state; SelectedIndex -1 leaves each radio
		/// group with no choice.
		/// </summary>
		private void ClearButtonClick(object sender, System.EventArgs e)
		{
			this.searchTextBox.Text = String.Empty;
			this.statusCheckedComboBox.SetEditValue(null);
			this.billTypeLoader.ReloadSelection();
			this.invoiceNumberFilter.ReloadSelection();
			this.adjustmentCodeSelector.ReloadSelection();
			this.gridControl.CommitSelection();
			this.periodGroup.SelectedIndex = -1;
			this.billToRadioGroup.SelectedIndex = -1;
			this.agingGroup.SelectedIndex = -1;
			this.barManager.ResetDates();
			this.adjustmentCodeBus.CancelEdit();
			this.leftFilterPanel.CancelEdit();
		}

		/// <summary>
		/// Returns a materialized list, so callers may enumerate it more than once without
		/// re-reading the grid.
		/// </summary>
		public IEnumerable<TransactionSearchDTO> GetSelectedTransactions()
		{
			GridRowLookup c = new GridRowLookup()
			{
				Grid = reportGrid.MainGridView
			};
			// Row handles come from the active view at call time; switching views changes which
			// rows are read.
			IEnumerable<object> objs = 
			from rowHandle in c.Grid.GetSelectedRows()
			select c.GetGridRow(rowHandle);
			Func<object, bool> func = DelegateCache.IsObjectSearchDto;
			if (func == null)
			{
				func = new Func<object, bool>(DelegateCache.Instance.IsLoaded);
				DelegateCache.IsObjectSearchDto = func;
			}
			// Rows failing the IsLoaded check are dropped before the cast, so the result can be
			// shorter than the selected row count.
			IEnumerable<TransactionSearchDTO> transactionSearchDTOs = objs.Where<object>(func).Select<object, TransactionSearchDTO>(DelegateCache.CastToSearchDto ?? (DelegateCache.CastToSearchDto = new Func<object, TransactionSearchDTO>(DelegateCache.Instance.UnwrapTransaction)));
			return transactionSearchDTOs.ToList<TransactionSearchDTO>();
		}
		
		public void SetDefaultMode()
		{
			reportGrid.ViewMode = 2;
		}
	}
}
