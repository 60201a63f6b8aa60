/*
 * Event handlers for the invoice grid toolbar: add picked diagnoses to the grid's orders or to
 * their patients, review the orders, and add a travel fee. Each handler reads ids from invoiceGrid
 * before opening its dialog and shows a locked splash while it works. It closes the splash before
 * the modal dialog opens and shows it again for the service call and the reload. The diagnosis
 * handlers put ids and a DiagnosisService into a small context object, and Task.Run calls that
 * object's method on the thread pool.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class InvoiceInsuranceForm2 : ScannerForm
	{
		/// <summary>
		/// Pressing OK adds every picked diagnosis to all orders in the grid, then reloads those
		/// rows. Cancelling changes nothing.
		/// </summary>
		private async void OnAddOrderDiagnosesClick(object sender, EventArgs e)
		{
			var context = new BillingLoadContext();
			SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);
			context.OrderIds = invoiceGrid.GetRowIds().ToList();

			using (var dialog = new DiagnosisPickerForm(null, 0))
			{
				// The splash is closed first so it does not sit over the picker or keep the form
				// locked while the user chooses.
				SplashHelper.CloseSplash(true);
				if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK) {
					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
					context.DiagnosisIds = dialog.GetSelectedIds().ToList();
					// The using block disposes the service only after the awaited Task.Run has
					// finished, so the background call never gets a disposed service.
					using (context.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
					{
						await Task.Run(context.AddDiagnosesToOrders);
						// The reload uses the ids read before the dialog opened, so the same rows
						// are refreshed.
						await LoadInvoicesAsync(context.OrderIds);
						chargeGrid.UnSelectAllRow();
						expressGrid.Clear();
						SplashHelper.CloseSplash(true);
					}
				}
			}
		}

		private async void OnAddPatientDiagnosesClick(object sender, EventArgs e)
		{
			var context = new InvoiceInsuranceContext();
			SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Locked);
			// Patient ids are not made distinct. Two invoices for one patient give that patient's
			// id twice.
			context.PatientIds = invoiceGrid.GetRows().Select(invoice => invoice.PatientID).ToList();

			using (var dialog = new DiagnosisPickerForm(null, 0))
			{
				SplashHelper.CloseSplash(true);
				if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK) {
					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
					context.DiagnosisIds = dialog.GetSelectedIds().ToList();
					using (context.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
					{
						// Unlike the order handler, this one does not reload invoices or clear
						// expressGrid afterwards.
						await Task.Run(context.AddDiagnosesToPatient);
					}
					chargeGrid.UnSelectAllRow();
					SplashHelper.CloseSplash(true);
				}
			}
		}

		private async void OnReviewOrdersClick(object sender, EventArgs e)
		{
			// The ids are taken once and used again for the reload, whatever the orders dialog
			// returns.
			var invoiceIds = invoiceGrid.GetRowIds().ToArray();
			
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

			using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, (BillingStatus)7, false)) {
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(ordersForm, this);
			}

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			await LoadInvoicesAsync(invoiceIds);
			SplashHelper.CloseSplash(true);
		}

		private async void OnAddTravelFeeClick(object sender, EventArgs e)
		{
			var orderIds = invoiceGrid.GetRowIds().ToList();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			using (var feeForm = new TravelFeeForm2(default(TravelFeeType), null))
			{
				// This hooks the fee calculation to the grid edit handler while the dialog is
				// open. The form is disposed when the using block ends.
				feeForm.FeeCalculated += OnGridEditValueChanged;
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(feeForm, this);
			}

			// Invoices are reloaded whether or not a fee was added.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Locked);
			await LoadInvoicesAsync(orderIds);
			chargeGrid.UnSelectAllRow();
			expressGrid.Clear();
			SplashHelper.CloseSplash(true);
		}

		/// <summary>
		/// The picked diagnoses added to every selected order.
		/// </summary>
		private sealed class BillingLoadContext
		{
			/// <summary>
			/// The click handler sets these fields before Task.Run calls AddDiagnosesToOrders.
			/// </summary>
			public System.Collections.Generic.List<int> OrderIds;
			public System.Collections.Generic.List<int> DiagnosisIds;
			public DiagnosisService DiagnosisService;

			internal void AddDiagnosesToOrders()
			{
				DiagnosisService.AddDiagnosisToOrder(OrderIds, DiagnosisIds);
			}
		}

		/// <summary>
		/// The picked diagnoses added to the patients of the selected invoices.
		/// </summary>
		private sealed class InvoiceInsuranceContext
		{
			/// <summary>
			/// One entry per grid invoice, so the list may hold duplicates.
			/// </summary>
			public System.Collections.Generic.List<int> PatientIds;
			public System.Collections.Generic.List<int> DiagnosisIds;
			public DiagnosisService DiagnosisService;

			internal void AddDiagnosesToPatient()
			{
				DiagnosisService.AddDiagnosisToPatient(PatientIds, DiagnosisIds);
			}
		}
	}
}
