/*
 * Shows or hides the transaction grid's column groups based on the rows currently held by
 * transactionBinder, and resets that state after a row changes. RunValidationRules reads the rows
 * once through GetTransactions, derives a set of flags from them, and passes each flag to
 * SetColumnsVisibility for one or more columns named by resource strings. The four refresh helpers
 * each refresh one transaction and then call ResetValidation, which rebuilds the report grid
 * summary and resets the binder.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

internal partial class BillingController : ScannerForm
{
	public IEnumerable<int> GetTransactionIds()
	{
		// Select is deferred, so the ids reflect selectedTransactions as it stands when the caller
		// enumerates the result, not when this method is called.
		return selectedTransactions.Select(DelegateCache.Instance.GetIdForCounting);
	}

	/// <summary>
	/// This helper and the three that follow have identical bodies: they refresh the row first and
	/// then reset the summary and the binder.
	/// </summary>
	private void RemoveAndRefresh(TransactionSearchDTO transaction)
	{
		RefreshTransaction(transaction);
		ResetValidation();
	}

	private void DismissAndRefresh(TransactionSearchDTO transaction)
	{
		RefreshTransaction(transaction);
		ResetValidation();
	}

	private void ExcludeAndRefresh(TransactionSearchDTO transaction)
	{
		RefreshTransaction(transaction);
		ResetValidation();
	}

	private void SkipAndRefresh(TransactionSearchDTO transaction)
	{
		RefreshTransaction(transaction);
		ResetValidation();
	}

	private void ResetValidation()
	{
		reportGrid.RebuildGridSummary();
		transactionBinder.Reset2();
	}

	private void RunValidationRules()
	{
		BillToMatcher billToMatcher = new BillToMatcher();
		// ToList takes a single snapshot of the rows, so every All and First call below reads the
		// same list instead of querying the binder again.
		billToMatcher.transactions = GetTransactions().ToList();
		List<TransactionSearchDTO> list = billToMatcher.transactions;
		bool hasSelection = list.Count > 0;
		bool singleSelection = list.Count == 1;
		bool allUntyped = list.All(DelegateCache.Instance.IsUntypedTransaction);
		bool allAllowedType = list.All(DelegateCache.Instance.IsAllowedType);
		bool sameBillTo = hasSelection && list.All(billToMatcher.MatchesBillTo);
		bool allNotTypeFour = list.All(DelegateCache.Instance.IsNotTypeFour);
		bool statusZeroOrTwoNotInsurance = list.All(DelegateCache.Instance.IsInvoiceStatusZeroOrTwo) && sameBillTo && list.First().BillTo != BillingType.Insurance;
		bool allAmountEqualsBalance = list.All(DelegateCache.Instance.IsAmountEqualsBalance);
		bool allInvoiceStatusTwo = list.All(DelegateCache.Instance.IsInvoiceStatusTwo);
		// True only for exactly one row whose Order is non-empty and matches neither placeholder
		// text.
		bool hasOrder = singleSelection && !string.IsNullOrEmpty(list.First().Order) && !list.First().Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) && !list.First().Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText);
		bool statusNotTwoOrOnePatient = list.All(DelegateCache.Instance.IsInvoiceStatusNotTwoOrOne) && sameBillTo && list.First().BillTo == BillingType.Patient;
		bool allBillToZeroAndUntyped = list.All(DelegateCache.Instance.IsBillToZeroAndUntyped);
		// Passes a constant true, so this column is shown whatever the rows are.
		transactionBinder.SetColumnsVisibility(true, new[] { ResourceStrings.GetString2(273794) });
		transactionBinder.SetColumnsVisibility(singleSelection && allNotTypeFour, new[] { ResourceStrings.GetString2(162639) });
		transactionBinder.SetColumnsVisibility(singleSelection && allAllowedType, new[] { ResourceStrings.GetString2(273831), ResourceStrings.GetString2(273870) });
		// For example, two rows that both pass the status check and bill to Patient show this
		// column, unless the form is read-only.
		transactionBinder.SetColumnsVisibility(hasSelection && statusNotTwoOrOnePatient && !isReadOnly, new[] { ResourceStrings.GetString2(273919) });
		transactionBinder.SetColumnsVisibility(hasSelection && allUntyped && statusNotTwoOrOnePatient && !isReadOnly, new[] { ResourceStrings.GetString2(184164) });
		transactionBinder.SetColumnsVisibility(hasSelection && statusZeroOrTwoNotInsurance, new[] { ResourceStrings.GetString2(273952) });
		transactionBinder.SetColumnsVisibility(hasSelection && allUntyped && !isReadOnly, new[] { ResourceStrings.GetString2(273979), ResourceStrings.GetString2(274010) });
		transactionBinder.SetColumnsVisibility(hasSelection && allBillToZeroAndUntyped, new[] { ResourceStrings.GetString2(274045) });
		transactionBinder.SetColumnsVisibility(singleSelection, new[] { ResourceStrings.GetString2(274094) });
		transactionBinder.SetColumnsVisibility(hasSelection, new[] { ResourceStrings.GetString2(274143), ResourceStrings.GetString2(274182), ResourceStrings.GetString2(160034), ResourceStrings.GetString2(160009), ResourceStrings.GetString2(274221) });
		// This is the reverse of the read-only guards above: the column is shown only when
		// isReadOnly is set.
		transactionBinder.SetColumnsVisibility(hasSelection && isReadOnly, new[] { ResourceStrings.GetString2(274272) });
		transactionBinder.SetColumnsVisibility(hasSelection && allUntyped && sameBillTo && allInvoiceStatusTwo, new[] { ResourceStrings.GetString2(274325) });
		transactionBinder.SetColumnsVisibility(hasSelection && allUntyped && allAmountEqualsBalance, new[] { ResourceStrings.GetString2(274368) });
		transactionBinder.SetColumnsVisibility(hasSelection && sameBillTo && list.First().BillTo == BillingType.Insurance, new[] { ResourceStrings.GetString2(274407) });
		transactionBinder.SetColumnsVisibility(hasSelection && sameBillTo && (list.First().BillTo == BillingType.Client || list.First().BillTo == BillingType.Patient), new[] { ResourceStrings.GetString2(162602) });
		transactionBinder.SetColumnsVisibility(hasOrder, new[] { ResourceStrings.GetString2(216978), ResourceStrings.GetString2(270955) });
	}

	public IEnumerable<TransactionSearchDTO> GetTransactions()
	{
		return transactionBinder.GetRows();
	}
}
