/*
 * Keeps the invoice and charge grids of the insurance billing form in step with loading and
 * selection: it loads active modifiers, reapplies each grid's filter on reset, hides progress
 * indicators when a load finishes and saves grid layouts. After an invoice load, the selection
 * counts and rows of both grids are sent to their row-selected handlers.
 */
#nullable enable
#pragma warning disable format
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using LIS.Express.Core.ExpressGridEditEntity;
namespace App.Billing {
    partial class InvoiceInsuranceForm : ScannerForm {
        void LoadModifiers() {
            // ToList runs inside the using block, so all actives are read before the service is
            // disposed.
            using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.ModifierService>())
                modifiers = service.GetActives().ToList();
        }
        void OnSelectionChanged(object sender, StatusEventArgs e) {
            // A selection change is handled the same way as a completed load.
            OnLoaded(e);
        }
        void ResetInvoices() {
            invoiceInsurances.AddFilters(new[] { invoiceFilter });
            ReloadGrid(false);
            ClearChargeSelection();
            invoiceGrid.Clear();
            ToggleRowSelection();
        }
        void ResetCharges() {
            chargeInsurances.AddFilters(new[] { chargeFilter });
            invoiceGrid.SaveLayout(false);
            ToggleRowSelection();
        }
        void NotifyRowsSelected() {
            var invoiceCount = invoiceInsurances.GetSelectedCount();
            var invoiceRows = invoiceInsurances.GetRows();
            // The first argument is null; only the count and rows carry information.
            OnInvoiceRowsSelected(invoiceInsurances.GetGridView(), new RowselectedEventArgs(null, invoiceCount, invoiceRows));
            var chargeCount = chargeInsurances.GetSelectedCount();
            var chargeRows = chargeInsurances.GetRows();
            OnRowSelected(chargeInsurances.GetGridView(), new RowselectedEventArgs(null, chargeCount, chargeRows));
        }
        void OnLoadCompleted(System.Threading.Tasks.Task task) {
            // A faulted task also reports IsCompleted, so for a fault both handlers run, in this
            // order.
            if (task.IsFaulted) OnLoadCompleted2(task);
            if (task.IsCompleted) OnChargesLoaded(task);
        }
        void FinishInvoiceLoad() {
            loadingLabel.Visible = false;
            progressBar.Visible = false;
            invoiceInsurances.SaveLayout();
            NotifyRowsSelected();
        }
        void FinishChargeLoad() {
            loadingLabel.Visible = false;
            progressBar.Visible = false;
            // Only the charge grid's layout is saved here; no selection notification follows.
            chargeGrid.SaveLayout(false);
        }
    }
}
