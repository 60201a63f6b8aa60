/*
 * Handles the billing form's charge and invoice buttons: removing charges from invoices, waiving
 * selected charges, opening the charge menu, refreshing, and waiving whole invoices. Each handler
 * reads the current rows from the charges or invoices grid sources, changes the data in memory or
 * through services, then filters the invoice rows and reloads client and patient data for the
 * affected ids. Slower steps run behind a splash form.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing {
	partial class InvoiceForm2 : ScannerForm {
		private async void removeChargesButton_Click(object sender, EventArgs e) {
			var selectedCharges = charges.GetRows().ToList();
			var invoiceList = invoices.GetRows().ToList();

			// Null rows are skipped. Each charge is matched to its invoice by comparing the
			// invoice Code with the charge's InvoiceClientPatientCode.
			foreach (var charge in from item in selectedCharges where item != null select item) {
				// SingleOrDefault throws if two invoices share the same code.
				var invoice = invoiceList.SingleOrDefault(candidate => candidate.Code == charge.InvoiceClientPatientCode);
				if (invoice == null) continue;

				// ToList copies the charges, so RemoveAll edits the copy, and the copy is then
				// assigned back to the invoice.
				var invoiceCharges = invoice.Charges?.ToList();
				if (invoiceCharges == null) continue;

				invoiceCharges.RemoveAll(invoiceCharge => invoiceCharge.Charge == charge.Charge);
				invoice.Charges = invoiceCharges;
			}

			charges.FilterRows(row => selectedCharges.Contains(row));
			RefreshChargesView();
			// Only invoices that still hold at least one charge keep their ids. For example,
			// invoices with 0, 2 and 1 charges left yield the second and third ids.
			var invoiceIds = (from invoice in invoiceList where invoice.Charges != null && invoice.Charges.Count > 0 select invoice.Id).ToList();
			invoices.FilterRows(row => invoiceIds.Contains(row.Id));
			await LoadInvoiceClientPatientsIdsAsync(invoiceIds);
			chargeEditEntity.UnSelectAllRow();
			RefreshGrids();
		}

		private async void setWaivedStatusButton_Click(object sender, EventArgs e) {
			// The status changes only when the user confirms with OK. Cancel leaves the charges
			// untouched.
			if (MessageDialogs.ShowMessage(LIS.Properties.Resources.AlertWaivedcharges, "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.OKCancel, "", this, SwitchState.Off) == DialogResult.OK) {
				await SetChargeStatusAsync(BillingChargeStatus.Waived);
			} else {
				return;
			}
		}


		private async void showChargeMenuButton_Click(object sender, EventArgs e) {
			var selectedInvoices = invoices.GetRows().ToList();

			// The splash covers the menu's construction and is closed before the modal dialog
			// opens.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			using (var chargeMenu = new BillingChargeMenu(selectedInvoices)) {
				SplashHelper.CloseSplash(true);
				DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(chargeMenu, this);

				// If the form was disposed while the dialog was open, the reload is skipped.
				if (IsDisposed) return;
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				// The invoices are reloaded whatever the dialog returned.
				var invoiceIds = selectedInvoices.Select(invoice => invoice.Id);
				await LoadNewInvoicesAsync(invoiceIds, false);
				SplashHelper.CloseSplash(true);
			}
		}

		private async void refreshInvoicesButton_Click(object sender, EventArgs e) {
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			var selectedIds = invoices.GetRowIds().ToArray();
			invoices.FilterRows(row => selectedIds.Contains(row.Id));
			RefreshInvoiceView();
			RefreshGrids();
			await LoadInvoiceClientPatientsIdsAsync(selectedIds);
			SplashHelper.CloseSplash(true);
		}

		private async void waiveInvoiceChargesButton_Click(object sender, EventArgs e) {
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Unlocked);
			// ToList takes a snapshot of the ids, so the background work and the later filtering
			// use the same list.
			var invoiceIds = invoices.GetRows().Select(invoice => invoice.Id).ToList();

			using (var chargeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService>())
			using (var billingOrderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService>()) {
				// On a pool thread, the charges are waived first, then the billing status is
				// updated for the same ids. Both services are disposed only after this finishes.
				await Task.Run(() => { chargeService.WaiveOrderCharges(invoiceIds); billingOrderService.UpdateBillingStatus(invoiceIds); });
			}

			invoices.FilterRows(row => invoiceIds.Contains(row.Id));
			await LoadInvoiceClientPatientsIdsAsync(invoiceIds);
			SplashHelper.CloseSplash(true);
		}
	}
}
