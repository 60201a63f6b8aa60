/*
 * Runs four actions on the rows selected in gridBinding for the per diem billing form. Each shows
 * a locked splash screen, prompts through a modal dialog where needed, then awaits the work off
 * the UI thread. The splash is closed before every modal dialog and reopened for the work that
 * follows. Services come from the global provider and are disposed by using blocks once their
 * awaited tasks finish. Two handlers then reload search results and rebuild filters, and one only
 * updates a grid field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class PerDiemTransactionsForm
	{
		/// <summary>
		/// Voids the selected invoices and adds the entered comment to their clients; nothing
		/// changes unless the user confirms with a non-empty comment.
		/// </summary>
		private async void ConfirmAndInvoice()
		{
			InternalCommentAdder commentAdder = new InternalCommentAdder();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);
			using (CommentDialog commentDialog = new CommentDialog())
			{
				commentDialog.Text = ResourceStrings.GetString2(401311);
				commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
				commentDialog.SetFormattedText(ResourceStrings.GetString2(401352));
				// Closing the splash before the dialog keeps it from covering the prompt, and it
				// means the early return below leaves no splash open.
				SplashHelper.CloseSplash(true);
				if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK || string.IsNullOrEmpty(commentDialog.GetFormattedText()))
				{
					return;
				}
				commentAdder.Comment = commentDialog.GetFormattedText();
			}
			SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
			commentAdder.InvoiceIds = gridBinding.GetRowIds().ToList();
			// Client ids are deduplicated, so three selected invoices for one client give one
			// client entry.
			commentAdder.ClientIds = gridBinding.GetRows().Select(row => row.ClientId).Distinct().ToList();
			commentAdder.ClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
			using (commentAdder.ClientService)
			{
				InvoiceHandler invoiceHandler = new InvoiceHandler();
				invoiceHandler.CommentState = commentAdder;
				invoiceHandler.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemService>();
				using (invoiceHandler.InvoiceService)
				{
					// The tasks run in sequence: comments are added only after VoidInvoices
					// completes, and both finish before either service is disposed.
					await Task.Run(new Action(invoiceHandler.VoidInvoices));
					await Task.Run(new Action(invoiceHandler.CommentState.AddInternalCommentToClients));
					// Reloading comes before BuildFilters so the rebuilt filter options reflect
					// the fresh results, and ApplyFilter then filters those results.
					await LoadSearchResultsAsync();
					BuildFilters();
					ApplyFilter();
				}
			}
			SplashHelper.CloseSplash(true);
		}

		private async void CommentThenSave()
		{
			CommentRequest commentRequest = new CommentRequest();
			List<TransactionSearchPerDiemDTO> selectedRows = gridBinding.GetRows().ToList();
			// With no rows selected the method returns before any splash or dialog appears.
			if (!selectedRows.Any())
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);
			using (CommentDialog commentDialog = new CommentDialog())
			{
				commentDialog.Text = ResourceStrings.GetString2(273680);
				commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
				commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));
				SplashHelper.CloseSplash(true);
				// Unlike ConfirmAndInvoice, an empty comment confirmed with OK still proceeds.
				if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
				{
					return;
				}
				commentRequest.Comment = commentDialog.GetFormattedText();
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394941), false, false, ParentFormState.Locked);
			commentRequest.ClientIds = selectedRows.Select(row => row.ClientId).Distinct().ToList();
			// The grid is not reloaded afterwards.
			await Task.Run(new Action(commentRequest.BlockClientsWithComment));
			SplashHelper.CloseSplash(true);
		}

		private async void ConfirmAndQueue()
		{
			List<int> selectedIds = gridBinding.GetRowIds().ToList();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394941), false, false, ParentFormState.Locked);
			using (PerDiemPaymentForm paymentForm = new PerDiemPaymentForm())
			{
				// The list loads while the splash is still showing, and the splash closes only
				// once loading ends, before the modal dialog opens.
				await paymentForm.LoadPerDiemListAsync(selectedIds);
				SplashHelper.CloseSplash(true);
				// The dialog result is ignored, so the grid is reloaded however the payment form
				// closes.
				WinFormsHelpers.ShowDialogTracked(paymentForm, this);
			}
			SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
			await LoadSearchResultsAsync();
			BuildFilters();
			ApplyFilter();
			SplashHelper.CloseSplash(true);
		}

		private async void ExecuteSend()
		{
			BillingRun billingRun = new BillingRun();
			billingRun.ClientIds = gridBinding.GetRowIds().ToList();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333594), false, false, ParentFormState.Locked);
			billingRun.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemService>();
			using (billingRun.InvoiceService)
			{
				await Task.Run(new Action(billingRun.UpdateSendingStatusPending));
			}
			// Instead of reloading, the grid field is set to the text name of the enum value,
			// "SentToOasisBilling", and the filters are then reapplied.
			gridBinding.SetFieldValue(ResourceStrings.GetString2(407722), Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.SentToOasisBilling));
			ApplyFilters(true);
			SplashHelper.CloseSplash(true);
		}
	}
}
