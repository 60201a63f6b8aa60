/*
 * Handles the search button: it shows a splash, opens an order search dialog limited to active
 * orders billed to patients, and takes the order ids picked in it. Any ids that would push the
 * invoice grid past MaxGridRows are dropped after a warning. The rest are resolved with
 * ResolveIdsAsync, and their invoices are loaded into the grid. The charge editor is then reset
 * and reorder progress starts for the loaded patients.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;


namespace App.Billing
{
    internal partial class InvoiceForm3
    {
        private async void DxbSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            // Passed to the search as an expression tree, so it keeps only active orders whose
            // bill-to value equals the patient billing type.
            Expression<Func<BillingOrderSearchDTO, bool>> func = arg => (int)arg.OrderBillTo == (int)BillingType.Patient && arg.Active;
            var response = await BillingOrderActions.CreateAsync((OrderStatus.Billed | OrderStatus.Done | OrderStatus.InProgress), (MIVITIX.Core.Shared.Enums.BillingStatus.AlreadyRegistered | MIVITIX.Core.Shared.Enums.BillingStatus.AlreadyPosted), BillingType.General, null, func, (PermissionFlags2.WriteOnly | PermissionFlags2.ExecuteOnly), false);

            using (response)
            {
                // The splash locks the parent form, so it is closed before the search dialog is
                // shown modally.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(response, this);
                // Any ids are read only after the dialog closes, and the response is disposed when
                // the using block ends.
                var patientIds = response.GetOrderIds().ToList();

                if (patientIds.Any())
                {
                    var loadedPatientIds = invoiceGrid.GetRows().Select(p => p.PatientID).ToList();
                    var newPatientIds = patientIds.Except(loadedPatientIds).ToList();
                    // Under the limit, patientIds keeps every returned id, even ones already in
                    // the grid. Only this branch narrows it to new ids.
                    if (loadedPatientIds.Count + newPatientIds.Count > MaxGridRows)
                    {
                        // For example, with a limit of 1000, 950 loaded rows and 80 new ids, 50
                        // ids are kept. If the search returned 80 ids, the warning reports 30.
                        int canProcessPatientCount = MaxGridRows - loadedPatientIds.Count;
                        int remainingPatientCount = patientIds.Count - canProcessPatientCount;
                        var form = this;
                        DialogResult dialogResult = MessageDialogs.ShowMessage(String.Format(Resources.ElementAmountRestriction1000, remainingPatientCount), ReviewStage.Approved, MessageBoxButtons.OK, "", form);

                        // Keeps the first new ids in search order. The rest are dropped after the
                        // warning.
                        patientIds = newPatientIds.Take(canProcessPatientCount).ToList();
                    }
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

                    List<int> resultIds = await ResolveIdsAsync(patientIds);

                    // The splash was shown again above, so each branch closes it once.
                    if (resultIds.Any())
                    {
                        // The counter is zeroed before the grid is filtered and the invoices for
                        // the resolved ids are appended.
                        loadedCount = 0;
                        invoiceGrid.FilterRows(p => resultIds.Contains(p.PatientID));
                        var invoiceClientPatients = await LoadInvoicesAsync(resultIds);
                        SplashHelper.CloseSplash(true);
                        invoiceGrid.AddRange(invoiceClientPatients);
                        ApplyMissingTypeFilter();
                        // Clearing the selection and the charge grid keeps them from pointing at
                        // rows from the earlier load.
                        chargeEditEntity.UnSelectAllRow();
                        chargeEditGrid.Clear();

                        var lstPatientIds = invoiceClientPatients.Select(p => p.PatientID).ToList();
                        StartReorderProgress(lstPatientIds);
                    }
                    else
                    {
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }
    }
}
