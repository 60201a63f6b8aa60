/*
 * Posts insurance payments from the grid's visible rows, split by predicate into new and edited
 * sets, and returns if both are empty. Rows that pass HasPaymentOrAdjustment require a Yes
 * confirmation first. Edited rows are saved before anything else, then payment data loads and a
 * charges invoice dialog opens for their order ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing;

internal partial class InsurancePaymentForm : ScannerForm
{
	async void OnPostPaymentsClick(object reference, EventArgs args)
	{
		var context = new InvoiceOrderFilter();

		List<PaymentInsuranceDTO> payments = invoiceTransactions.GetVisibleRows().ToList();

		List<PaymentInsuranceDTO> newPayments = payments
			.Where(PredicateCache.Instance.HasPatientResponsibility)
			.ToList();

		List<PaymentInsuranceDTO> selectedPayments = payments
			.Where(PredicateCache.Instance.HasEditedResponsibilityNotImported)
			.ToList();

		// Nothing to post when neither set has rows.
		if (newPayments.Any() == false && selectedPayments.Any() == false) return;

		if (payments.Any(PredicateCache.Instance.HasPaymentOrAdjustment))
		{
			var result = MessageDialogs.ShowMessage(LIS.Properties.Resources.PaymentNotPosted, ReviewStage.Draft, MessageBoxButtons.YesNo, "", this);
			// Answering No cancels before anything is saved.
			if (result == DialogResult.No) return;
		}

		// detect: has update => update
		if (selectedPayments.Any())
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));
			await SavingData(selectedPayments);
			// Once edits are saved, only the edited rows continue; rows found only in the new set
			// are dropped.
			newPayments = selectedPayments;
			SplashHelper.CloseSplash(true);
		}

		// These ids feed both the invoice dialog and the later grid filter.
		context.OrderIdList = newPayments
			.Select(PredicateCache.Instance.SelectBillingOrderId)
			.ToList();

		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(410528));
		await LoadPaymentDataAsync(newPayments);

		using (var invoiceForm = await InvoiceForm.CreateForChargesAsync(context.OrderIdList, false))
		{
			// The splash closes once the form is built, before the modal dialog blocks.
			SplashHelper.CloseSplash(true);
			WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
		}

		// Runs after the dialog closes, filtering rows by the ids stored in context.
		invoiceTransactions.FilterRows(context.ListContainsOrder);
		chargeGrid.Clear();
	}
}
