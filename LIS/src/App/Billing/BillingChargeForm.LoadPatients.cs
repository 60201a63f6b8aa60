/*
 * Shows a splash while it processes either the selected invoice IDs or, with no selection, every
 * visible row's ID. It then refreshes the missing grid and passes the not-yet-completed patients
 * to charge selection before closing the splash.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        private async void LoadPatients()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Unlocked);

            // The selected IDs are copied into a list before the await, so later filtering uses
            // this snapshot.
            var selectedIds = invoiceSource.GetRowIds().ToList();

            List<InvoiceClientPatientDTO> patients;

            if (selectedIds.Any())
            {
                await ProcessOrderIdsAsync(selectedIds);

                // Visible rows are read again after processing, so the filter sees any rows that
                // processing changed.
                patients = invoiceSource.GetVisibleRows().Where(p => selectedIds.Contains(p.InvoiceId)).ToList();
            }
            else
            {
                var invoiceIds = invoiceSource.GetVisibleRows().Select(p => p.InvoiceId).ToArray();

                await ProcessOrderIdsAsync(invoiceIds);

                patients = invoiceSource.GetVisibleRows().ToList();
            }

            RefreshMissingGrid();
            // Patients with JobCompleted set are left out of charge selection.
            ApplyChargeSelection(patients.Where(p => !p.JobCompleted).ToList());

            SplashHelper.CloseSplash(true);
        }
    }
}
