/*
 * Handles the OK button of the insurance payment form. It validates the payment method and rejects
 * the submission when any payer names are reported, showing them one per line. A Pending form
 * reloads insurances, while other states post the payment or load charges for the grid rows.
 * Patient-responsibility rows can then get a charge summary and an invoice dialog. Every path that
 * gets past the checks ends with refreshed totals, saved adjustments and cleared grids under a
 * locked splash screen.
 */
using CsvHelper;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Drive.Google;
using MIVITIX.LIS.ExpressBasicForm;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class PaymentInsuranceForm : ScannerForm
	{
		private async void ButtonOkClick(object sender, EventArgs e)
		{
			if (!IsPaymentMethodValid())
			{
				return;
			}
			// Captured before any processing so the final refresh and save at the end use the rows
			// changed at click time.
			var invoiceIds = InvoiceList.GetChangedRows().Select(x => x.Id).ToList();
			var valuesExceedsBilledAlert = GetDistinctPayerNames().ToList();
			
			if (valuesExceedsBilledAlert.Any())
			{
				// The leading newline puts the list below the message text, so names A and B
				// become "\nA\nB".
				var invoices = string.Concat(Environment.NewLine, string.Join(Environment.NewLine, valuesExceedsBilledAlert));
				MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.PaymentExceedsBilled, invoices), ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			
			// Re-enabled only at the end of the method, after all awaited steps have finished.
			TitleButton.Enabled = false;
			if (State == OrderStatus2.Pending)
			{
				await ReloadInsurancesAsync();
			}
			else
			{
				var selectedInvoiceItems = InvoiceList.GetRows().ToList();
				
				if (!selectedInvoiceItems.Any())
				{
					DisableActionButtons();
				}
				else
				{
					var patientResponsibilityRows = selectedInvoiceItems.Where(wService => wService.IsPatientResponsibility).ToList();
					// Stays None when no row is patient responsibility, so the switch falls
					// through to the default branch.
					var alertPatientResponsibility = DialogResult.None;
					if (patientResponsibilityRows.Any())
					{
						alertPatientResponsibility = MessageDialogs.ShowMessage(LIS.Properties.Resources.PatientResponsibilityBilledAlert, ResourceStrings.GetString2(410367), ResourceStrings.GetString2(410402), ResourceStrings.GetString2(106295), ReviewStage.Draft, MessageBoxButtons.AbortRetryIgnore, "", this, SwitchState.On);
					}
					switch (alertPatientResponsibility)
					{
						// Only closes the splash; control still reaches the final refresh after
						// the switch.
						case DialogResult.Cancel:
							SplashHelper.CloseSplash(true);
							break;
						case DialogResult.Retry:
							if (State == OrderStatus2.Completed)
							{
								await PostPaymentMethodAsync(selectedInvoiceItems);
							}
							else
							{
								await LoadChargesAsync(selectedInvoiceItems.Select(x => x.Id));
							}

							SplashHelper.CloseSplash(true);

							// These rows are a subset of the grid rows, so these ids also drive
							// the list filter and the lock release below.
							var listPaymentInsuranceIds = patientResponsibilityRows.Select(wService => wService.Id).ToList();
							
							SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(410443), false, false, ParentFormState.Locked);
							await BuildChargeSummaryAsync(patientResponsibilityRows);

							using (var resultPatientResponsibility = await InvoiceForm.CreateForChargesAsync(listPaymentInsuranceIds, false))
							{
								// The splash is closed before the invoice dialog is shown modally.
								SplashHelper.CloseSplash(true);
								WinFormsHelpers.ShowDialogTracked(resultPatientResponsibility, this);
							}

							InvoiceList.FilterRows(x => listPaymentInsuranceIds.Contains(x.Id));
							// Yields the same ids as listPaymentInsuranceIds, because those rows
							// were taken from selectedInvoiceItems.
							var paymentInsuranceIdsToUpdate = selectedInvoiceItems.Where(x => listPaymentInsuranceIds.Contains(x.Id)).Select(wService => wService.Id).ToList();
							
							await ReleaseInvoiceLocksAsync(paymentInsuranceIdsToUpdate);
							ChargeGrid.Clear();
							break;
						default:
							if (State == OrderStatus2.Completed)
							{
								await PostPaymentMethodAsync(selectedInvoiceItems);
							}
							else
							{
								await LoadChargesAsync(selectedInvoiceItems.Select(x => x.Id));
							}

							if (patientResponsibilityRows.Any())
							{
								await BuildChargeSummaryAsync(patientResponsibilityRows);
							}

							DisableActionButtons();
							break;
					}
				}
			}

			// Reopened because each branch above may already have closed the splash.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			await RefreshChargeTotalsAsync(invoiceIds);
			await SaveAdjustmentsAsync(invoiceIds);
			InvoiceGrid.UnSelectAllRow();
			ChargeGrid.Clear();
			TitleButton.Enabled = true;
			SplashHelper.CloseSplash(true);
		}
	}
}
