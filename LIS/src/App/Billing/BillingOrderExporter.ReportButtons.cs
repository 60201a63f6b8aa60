/*
 * Toolbar handlers for the billing order grid. Each reads the selected orders through
 * GetSelectedOrders and shows a locked splash screen owned by reportGrid.Options while an async
 * step runs. Once that step is ready it closes the splash and shows a modal tracked dialog under
 * the same owner. Two of the handlers then refresh the parent view.
 */
using System;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private async void openToolStripButton_Click(object sender, EventArgs e)
        {
            // The selection is copied once into a list, so the Any check and the Id projection
            // both read the same snapshot.
            var selectedRows = GetSelectedOrders().ToList();
            if (selectedRows.Any())
            {
                var ids = selectedRows.Select(or => or.Id);
                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // Every selected id is linked in one call, and the splash stays up until that call
                // finishes.
                await CaseLinkHelpers.LinkOrderCasesAsync(reportGrid.Options, ids.ToArray());
                SplashHelper.CloseSplash(true);
            }
        }

        private async void btnReport_Click(object sender, EventArgs e)
        {
            // Only the first selected order is opened and any others are ignored, so an empty
            // selection does nothing.
            var selectedRow = GetSelectedOrders().FirstOrDefault();
            if (selectedRow == null)
                return;
            
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = await ChargeOrderForm.CreateAsync(selectedRow.Id, true))
            {
                // The splash is closed once the form has been created and before the dialog opens.
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                // The parent view is refreshed based on the form's HasUnsavedChanges flag after
                // the dialog closes, and the dialog result is not used.
                if (form.HasUnsavedChanges)
                {
                    RefreshParentView();
                }
            }
        }

        private async void btnReportShowAll_Click(object sender, EventArgs e)
        {
            var selectedRows = GetSelectedOrders().ToList();
            if (!selectedRows.Any())
                return;
            
            // All selected ids go to one comments form, and the view is not refreshed afterwards.
            var ids = selectedRows.Select(sr => sr.Id).ToList();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = await OrderCommentsForm.CreateAsync(ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
            }
        }

        private async void btnReportMulti_Click(object sender, EventArgs e)
        {
            var selectedRows = GetSelectedOrders().ToList();
            if (!selectedRows.Any())
                return;

            var ids = selectedRows.Select(sr => sr.Id).ToList();

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var refresh = false;

            // The invoice form is chosen by the first row's OrderBillTo alone. For example, if the
            // first row is Client and the second is Insurance, both ids go to InvoiceForm2. A
            // value outside these three cases opens no form.
            switch (selectedRows.First().OrderBillTo)
            {
                case BillingType.Insurance:
                {
                    using (var form = await InvoiceInsuranceForm.CreateAsync(ids, false))
                    {
                        SplashHelper.CloseSplash(true);
                        form.AutoCalculate = false;
                        var result = WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                        // Refresh is requested whenever the dialog was shown, whatever its result.
                        refresh = true;
                    }

                    break;
                }
                case BillingType.Client:
                {
                    using (var form = await InvoiceForm2.Task_ctor_with_ids(false, ids, true))
                    {
                        SplashHelper.CloseSplash(true);
                        form.autoRefresh = false;
                        var result = WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                        refresh = true;
                    }

                    break;
                }
                case BillingType.Patient:
                {
                    using (var form = await InvoiceForm3.CreateAndRunAsync(false, ids, true))
                    {
                        SplashHelper.CloseSplash(true);
                        form.CloseWhenDone = false;
                        var result = WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                        refresh = true;
                    }

                    break;
                }
            }

            // The parent view is refreshed only after one of the three dialogs has closed.
            if (refresh)
            {
                RefreshParentView();
            }
        }
    }
}
