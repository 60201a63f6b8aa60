/*
 * Handles the payment form's insurance actions on the invoice list: opening the first listed
 * invoice, adding an internal billing comment to listed invoices, and deleting insurance payments
 * after a yes/no prompt. Each action shows a splash that locks the parent form while it loads or
 * saves. The splash is closed before any dialog is shown. Slow work is awaited, so the grids are
 * updated on the UI thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class PaymentInsuranceForm : ScannerForm
	{
		private async void OpenInvoiceInsurance()
		{
			// With no rows the method returns before a splash is shown, so nothing is left to
			// close.
			if (!InvoiceList.GetRowIds().Any())
			{
				return;
			}

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			// The splash stays up while the form is created asynchronously and closes before the
			// modal dialog opens.
			using (InvoiceInsuranceForm invoiceForm = await InvoiceInsuranceForm.CreateAsync(InvoiceList.GetRowIds().First()))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
			}
		}

		private async void AddComment()
		{
			CommentContext context = new CommentContext();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);
			using (CommentDialog commentDialog = new CommentDialog())
			{
				commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
				SplashHelper.CloseSplash(true);
				if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
				{
					// A cancelled dialog clears the entered comments and saves nothing.
					commentDialog.ClearComments();
					return;
				}

				string text = commentDialog.GetFormattedText();
				// Empty formatted text returns before the saving splash, so no blank comment is
				// stored.
				if (string.IsNullOrEmpty(text))
				{
					return;
				}

				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);
				context.CommentTargetIds = InvoiceList.GetColumnValues<int>(ResourceStrings.GetString2(343386));
				int? employeeId = UserAuthenticator.CurrentUserId;
				context.Comment = new OrderInternalCommentDTO
				{
					Text = text,
					Date = DateTime.Now,
					EmployeeId = employeeId,
					Origin = LocationType.Billing,
					Active = true
				};
				// Saving runs on a worker thread so the UI stays responsive, and the splash closes
				// only after the save completes.
				await Task.Run(context.SaveInternalComment);
				SplashHelper.CloseSplash(true);
			}
		}

		private async void DeleteInsurancePayments()
		{
			DeleteContext context = new DeleteContext();
			if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(343964), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) != DialogResult.Yes)
			{
				return;
			}

			// Transaction ids come from the current rows, read before the list is filtered and
			// later used to release locks.
			context.TransactionIdList = InvoiceList.GetRows().Select(DelegateCache.Instance.GetInsurancePrimaryKey).ToList();
			InvoiceList.FilterRows(context.IsInIdList);
			InvoiceGrid.UnSelectAllRow();
			ChargeGrid.UnSelectAllRow();
			ChargeGrid.Clear();
			InvoiceList.RefreshView();
			await ReleaseInvoiceLocksAsync(context.TransactionIdList);
			// Action buttons are disabled only when no rows are left after the refresh.
			if (!InvoiceList.GetRowIds().Any())
			{
				DisableActionButtons();
			}
		}
	}
}
