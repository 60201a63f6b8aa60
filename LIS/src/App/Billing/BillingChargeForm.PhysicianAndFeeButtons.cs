/*
 * Runs three toolbar actions on the billing charge form that change orders and then refresh what
 * the form shows. Each handler shows a progress splash, closes it before a modal dialog opens, and
 * shows it again for the follow-up work. The physician and bulk-fee handlers run their service
 * calls inside Task.Run. Physician assignment and single-order editing then reprocess the affected
 * order ids and clear both grids, while bulk fee customization reloads charges from invoices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        private async void AssignPhysicianButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The row ids are taken before the dialog opens, so the assignment applies to the rows
            // as they were when the button was clicked.
            int[] selectedIds = invoiceSource.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var dialog = new PhysicianGridForm())
            {
                // The splash is closed before the modal dialog is shown and reopened only after
                // the user confirms.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK) return;

                List<int> physicianIds = dialog.GetAllIds().ToList();
                // A cancelled dialog or an empty physician choice returns here with nothing
                // changed and no splash open.
                if (!physicianIds.Any()) return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                using (PhysicianService physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
                {
                    // All selected orders and all chosen physicians go to the service in one call
                    // as two collections; for example, 3 orders and 2 physicians make a single
                    // call, not 6.
                    await Task.Run(() => physicianService.AddPhysicianToOrders(selectedIds, physicianIds));
                }

                // Reprocessing runs only after the physician service has been disposed.
                await ProcessOrderIdsAsync(selectedIds);

                // The selection and the charge grid are cleared because their contents reflect the
                // orders before the change.
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void CustomizeFeesButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This first splash is shown over ParentForm, while the later one is shown over this
            // form.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409320), false, true, ParentFormState.Unlocked);
            var selectedIds = invoiceSource.GetRowIds().ToList();

            using (var dialog = new AdditionalFeeSelectionForm())
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK) return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409373), false, true, ParentFormState.Unlocked);
                var selectedCustomizationId = dialog.GetSelectedIds().ToList();

                IProviderService serviceProvider = GlobalConfiguration.Current.Services.Get<IProviderService>();

                using (AditionalFeeService feeService = serviceProvider.Create<AditionalFeeService>())
                {
                    // All fee entities are loaded, and the filter then runs in memory; selected
                    // ids with no matching fee are dropped without error.
                    BillingAditionalFee[] customizationFeesToApply = await Task.Run(() => feeService.GetAllEntities().Where(fee => selectedCustomizationId.Contains(fee.Id)).ToArray());

                    // Only visible rows whose id was in the selection are used, and this Where
                    // query is deferred rather than materialized here.
                    IEnumerable<InvoiceClientPatientDTO> patients = invoiceSource.GetVisibleRows().Where(patient => selectedIds.Contains(patient.Id));

                    using (InvoiceClientService clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
                    {
                        await Task.Run(() => clientService.AddAdditionalFeeCharge(patients, customizationFeesToApply));
                    }

                    await LoadChargesFromInvoicesAsync(true);

                    // The splash is closed only on this success path, not on the early return
                    // after a cancelled dialog.
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void CustomizeFeesIndividuallyButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Single() throws unless the invoice source holds exactly one row, so this action
            // requires exactly one row.
            var entity = invoiceSource.GetRows().Single();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);

            using (var editForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);

                await editForm.ShowOrder(this, OrderEditSource.Default, entity.Id, true);

                // The awaited ShowOrder call gives no result of its own, so the outcome is read
                // from the form's DialogResult.
                if (editForm.DialogResult != DialogResult.OK) return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                // Only the one edited order is reprocessed.
                await ProcessOrderIdsAsync(new int[] { entity.Id });

                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
