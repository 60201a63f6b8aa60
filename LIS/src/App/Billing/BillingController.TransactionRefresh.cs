using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;

namespace App.Billing;

internal partial class BillingController : ScannerForm
{
	/// <summary>
	/// Reloads the given rows from the transaction search and swaps them into the grid's list.
	/// </summary>
	private void RefreshTransaction(TransactionSearchDTO transaction)
	{
		RefreshTransaction(new List<TransactionSearchDTO> { transaction });
	}

	private void RefreshTransaction(IEnumerable<TransactionSearchDTO> transactions)
	{
		new TransactionReplacer { Owner = this, AllowedIds = transactions.Select(t => t.Id).ToList() }.ReplaceFilteredTransactions();
	}

	/// <summary>
	/// Reloads every row shown in the grid off the UI thread, then rebuilds the summary and binder.
	/// </summary>
	private async Task LoadTransactionsAsync()
	{
		TransactionReplacer replacer = new TransactionReplacer { Owner = this, AllowedIds = selectedTransactions.Select(t => t.Id).ToList() };
		await Task.Run(replacer.ReplaceFilteredTransactions);
		ResetValidation();
	}

	/// <summary>
	/// Loads the transactions with the given ids into the list off the UI thread (before the dialog
	/// is shown, so GetTransactionIds reads them back afterwards), then rebuilds the summary and binder.
	/// </summary>
	internal async Task ValidateIdsAsync(List<int> ids)
	{
		await Task.Run(new TransactionReplacer { Owner = this, AllowedIds = ids }.ReplaceFilteredTransactions);
		ResetValidation();
	}

	/// <summary>
	/// Opens the client invoice of the transaction (the one invoice dialog ApplyRemoval does not open itself).
	/// </summary>
	private async Task ApplyExclusionAsync(TransactionSearchDTO transaction)
	{
		using (InvoiceForm3 form = await InvoiceForm3.ConfirmAsync(transaction.Id))
		{
			SplashHelper.CloseSplash(true);
			WinFormsHelpers.ShowDialogTracked(form, this);
		}
	}
}
