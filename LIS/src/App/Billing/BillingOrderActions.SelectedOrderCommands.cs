/*
 * Runs bulk commands on the rows currently held by orderSearchSource: attaching a travel fee to
 * orders, blocking patients with a comment, cancelling exported orders and restoring order
 * charges. Each command collects IDs from the rows through DelegateCache and returns quietly when
 * there are none. It shows a locked splash over the parent form while preparing or saving, and
 * runs the blocking request call through Task.Run so the UI thread stays free. Service instances
 * come from GlobalConfiguration's provider service and are disposed when their using block ends.
 * Most commands then reload the grid so it shows the saved state.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Controls;
using LIS.Properties;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private async void AddTravelFeeToSelectedOrders()
        {
            var travelFee = new TravelFeeClosure();
            // Each row maps to its parent ID, and duplicates are kept, unlike the patient list
            // built in BlockSelectedPatients.
            travelFee.OrderIds = orderSearchSource
                .GetItems()
                .Select(DelegateCache.Instance.GetParentId)
                .ToList();

            if (!travelFee.OrderIds.Any())
            {
                return;
            }

            // The splash covers construction of the dialog. It is closed just before the dialog is
            // shown, so the splash never sits over the modal form.
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var travelFeeForm = new TravelFeeForm2(default(TravelFeeType), null))
            {
                SplashHelper.CloseSplash(true);

                // Any result other than OK leaves the fee unsaved, and the using block still
                // disposes the form.
                if (WinFormsHelpers.ShowDialogTracked(travelFeeForm, gridEditor.ParentForm) != DialogResult.OK)
                {
                    return;
                }

                // The fee values are read while the form is still alive, before the using block
                // disposes it.
                travelFee.TravelFeeOrder = new M2MBillingTravelFeeOrderDTO
                {
                    TravelFeeId = travelFeeForm.TravelFeeId,
                    BillingUnits = travelFeeForm.BillingUnits
                };

                SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);

                // The splash stays up until the awaited call completes, and only then is the grid
                // reloaded.
                await Task.Run(() => travelFee.AddTravelFee());

                SplashHelper.CloseSplash(true);

                gridEditor.ReloadData();
            }
        }

        private async void BlockSelectedPatients()
        {
            var blockRequest = new BlockPatientsClosure();
            // Distinct collapses patients who have several selected orders, so three rows
            // belonging to two patients yield two IDs.
            blockRequest.PatientIds = orderSearchSource
                .GetItems()
                .Select(DelegateCache.Instance.GetPatientId)
                .Distinct()
                .ToList();

            if (!blockRequest.PatientIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var commentDialog = new CommentDialog { Text = ResourceStrings.GetString2(273680) })
            {
                commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
                commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));

                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(commentDialog, gridEditor.ParentForm) != DialogResult.OK)
                {
                    return;
                }

                // The formatted text is read inside the using block, before the dialog is
                // disposed.
                blockRequest.commentText = commentDialog.GetFormattedText();
            }

            // This second splash covers service creation and the blocking call; afterwards the
            // grid is not reloaded.
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The service is stored on the request and disposed only after the awaited call
            // finishes.
            using (blockRequest.patientService = GlobalConfiguration
                .Current
                .Services
                .Get<IProviderService>()
                .Create<PatientService>())
            {
                await Task.Run(() => blockRequest.BlockPatients());
            }

            SplashHelper.CloseSplash(true);
        }

        private async void CancelExportedOrders()
        {
            var cancelRequest = new BillingOrderSaveData();
            // The rows are materialized once, so the emptiness check and the ID projection both
            // use the same snapshot.
            var selectedOrders = orderSearchSource.GetItems().ToList();

            if (!selectedOrders.Any())
            {
                return;
            }

            cancelRequest.OrderIds = selectedOrders
                .Select(DelegateCache.Instance.GetLookupId)
                .ToList();

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);

            using (cancelRequest.billingOrderService = GlobalConfiguration
                .Current
                .Services
                .Get<IProviderService>()
                .Create<BillingOrderService>())
            {
                await Task.Run(() => cancelRequest.CancelExported());
            }

            SplashHelper.CloseSplash(true);

            gridEditor.ReloadData();
        }

        private async void RestoreOrderCharges()
        {
            var restoreRequest = new BillingOrdersSaveData();
            var selectedOrders = orderSearchSource.GetItems().ToList();

            if (!selectedOrders.Any())
            {
                return;
            }

            restoreRequest.OrderIds = selectedOrders
                .Select(DelegateCache.Instance.GetEntryId)
                .ToList();

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (restoreRequest.OrderServices = GlobalConfiguration
                .Current
                .Services
                .Get<IProviderService>()
                .Create<BillingOrderServices>())
            {
                await Task.Run(() => restoreRequest.RestoreCharges());

                // Unlike the other commands, the splash is closed and the grid reloaded inside the
                // using block, so the service is disposed after the reload.
                SplashHelper.CloseSplash(true);

                gridEditor.ReloadData();
            }
        }
    }
}
