/*
 * Menu and event handlers for the standing-order control, each working on the rows selected in
 * standingOrderFilter. Most handlers return early when nothing is selected and otherwise pass the
 * ids or orders, with a flag, to DeleteOrdersAsync or SaveOrdersAsync. Assigning a physician shows
 * a contact dialog, saves through StandingOrderService, then copies the change into the in-memory
 * standingOrders list. A patient change updates the header and awaits CancelAsync before raising
 * OnPatientChanged. Services come from providerService for each call and are disposed when the
 * call ends.
 */
using App.Billing;
using AutoMapper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Reports.Express;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Task = System.Threading.Tasks.Task;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        private async Task UpdateDisplayInfo(int patientId)
        {
            PatientOrderRequisitionDTO updatedInfoDto;
            using (var standingOrderService = providerService.Create<StandingOrderService>())
            {
                // The lookup runs on a worker thread so the UI stays responsive, and the service
                // is disposed only after that lookup has finished.
                updatedInfoDto = await Task.Run(() => standingOrderService.GetById(patientId));
            }
            // This runs after the service is disposed, back on the calling context, so the header
            // is updated from the UI thread.
            requisitionHeader.SetInfo(updatedInfoDto);
        }

        private async void ApproveMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var standingOrdersIds = standingOrderFilter.GetSelectedIds().ToList();

            if (standingOrdersIds.Any() == false)
                return;

            await DeleteOrdersAsync(standingOrdersIds, false);
        }

        private async void CopyMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedStandingOrders = standingOrderFilter.GetSelectedOrders().ToList();

            if (selectedStandingOrders.Any() == false)
                return;

            await SaveOrdersAsync(selectedStandingOrders, false);
        }

        private async void PasteMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var standingOrdersIds = standingOrderFilter.GetSelectedIds().ToList();

            if (standingOrdersIds.Any() == false)
                return;

            await DeleteOrdersAsync(standingOrdersIds, true);
        }

        private async void AppointPhysicianMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var standingOrdersIds = standingOrderFilter.GetSelectedIds().ToList();

            if (standingOrdersIds.Any() == false)
                return;

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413677), false, false, ParentFormState.Unlocked);
            // The dialog is built once and reused on later clicks, so it keeps its previous state
            // between openings.
            dialogState ??= new ContactFilterBuilder();
            SplashHelper.CloseSplash(true);
            var formResult = WinFormsHelpers.ShowDialogTracked(dialogState, ParentForm);

            // A cancelled dialog, or anything other than exactly one selected physician, ends
            // the action with nothing saved.
            if (formResult != DialogResult.OK || dialogState.SelectedIds.Count() != 1)
                return;

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), @"Saving Physician/Pathology Mapping", false, false, ParentFormState.Unlocked);

            using (var standingOrderService = providerService.Create<StandingOrderService>())
            {
                using (var physicianService = providerService.Create<PhysicianService>())
                {
                    try
                    {
                        // First is safe here because the check above allowed exactly one selected
                        // id.
                        var physicianId = dialogState.SelectedIds.First();
                        await Task.Run(() => standingOrderService.UpdatePhysician(standingOrdersIds, physicianId));
                        // This lookup runs on the calling thread, after the background update has
                        // completed.
                        var physician = physicianService.GetById(physicianId);

                        foreach (var id in standingOrdersIds)
                        {
                            // Single throws unless exactly one loaded order has this id; the
                            // exception goes to the catch below like a service failure.
                            var standingOrder = standingOrders.Single(a => a.StandingOrderId == id);
                            standingOrder.PhysicianId = physicianId;
                            // The display name is built as last name, a comma and a space, then
                            // first name.
                            standingOrder.PhysicianName = $"{physician.LastName}, {physician.FirstName}";
                        }
                    }
                    catch (Exception ex)
                    {
                        LISLogger.WriteErrorLog(ex, null);
                        // The splash is closed here because the return skips the close at the end
                        // of the method.
                        SplashHelper.CloseSplash(true);
                        ShowAddFailedMessage();
                        return;
                    }

                    // The selection is reset and Changed is raised only when the update and the
                    // local copy both succeeded.
                    SetGridSelection(false, false);
                    RaiseChanged();
                }
            }

            SplashHelper.CloseSplash(true);
        }

        private async void PatientControl_PatientChanged(int patientId)
        {
            this.patientId = patientId;
            patientFinder.Visible = false;

            requisitionHeader.SetPatientId(patientId);
            requisitionHeader.ShowAllAlerts();

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // CancelAsync finishes before OnPatientChanged is raised, and the splash stays up for
            // both steps.
            await CancelAsync();

            OnPatientChanged(patientId);

            SplashHelper.CloseSplash(true);
        }

        private async void ExportMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedStandingOrders = standingOrderFilter.GetSelectedOrders().ToList();

            if (selectedStandingOrders.Any() == false)
                return;

            await SaveOrdersAsync(selectedStandingOrders, true);
        }
    }
}
