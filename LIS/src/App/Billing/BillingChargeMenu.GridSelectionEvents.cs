/*
 * Handles filter changes, selection refreshes, row selection and load completion for the billing
 * charge menu's charge and invoice grids. Applying a filter to either source saves that grid's
 * layout and resets the selections that depend on it. Selection handlers are rerun directly with
 * each source's current count and rows. Load completion is routed by the task's state.
 */
namespace App.Billing {
    using DevExpress.XtraEditors;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Billing.Enums;
    using MIVITIX.Core.DataTransferObjects.Billing.Orders;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class BillingChargeMenu : ScannerForm {

        private void ApplyChargeFilter()
        {
            chargeSource.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });
            chargeGrid.SaveLayout(false);
            ClearInvoiceSelection();
        }

        private void ApplyInvoiceFilter()
        {
            invoiceSource.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
            invoiceGrid.SaveLayout(false);
            ClearChargeSelection();
            chargeGrid.Clear();
            ClearInvoiceSelection();
        }

        private void NotifySelectionChanged()
        {
            var invoicesCount = invoiceSource.GetSelectedCount();
            var invoices = invoiceSource.GetRows();
            // Invoices are raised before charges. Each call passes null as the first event
            // argument, along with the source's selected count and all of its rows.
            InvoiceSelectionChanged(invoiceSource.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                null, invoicesCount, invoices));

            var chargesCount = chargeSource.GetSelectedCount();
            var charges = chargeSource.GetRows();
            OnRowSelectionChanged(chargeSource.GetGridView(),
                new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(
                    null, chargesCount, charges));
        }

        private void OnGridRowSelected(object sender, StatusEventArgs e)
        {
            ApplyTravelFee(e);
        }

        private void OnLoadCompleted(Task task)
        {
            if (task.IsFaulted)
            {
                OnLoadCompleted2(task);
            }
            // IsCompleted is also true for faulted and canceled tasks, so a faulted task reaches
            // OnLoadCompleted2 and then OnChargesLoaded.
            if (task.IsCompleted)
            {
                OnChargesLoaded(task);
            }
        }
    }
}
