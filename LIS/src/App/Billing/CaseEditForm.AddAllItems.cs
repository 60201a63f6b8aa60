/*
 * Three handlers each let the user edit one of the selected case's linked lists (destinations,
 * documents and orders) through a picker dialog, then save the chosen ids. Each follows the same
 * order of steps. It shows a locked splash while loading, closes it, and hides the form's buttons
 * while the dialog is open. On OK it shows a saving splash, sends the id list to caseService on a
 * background thread, and sets the matching button's SelectedAmount to the list length. The buttons
 * are shown again whether the dialog was accepted or cancelled.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        private async void AddAllDestinationsToOrders()
        {
            // Without a selected case nothing is shown or saved, and the splash is never opened.
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (RelationSearchForm form = new RelationSearchForm())
            {
                // Preselection comes from the cached caseDto rather than a service call, so it
                // reflects the last save made through this handler.
                List<int> orderDestinations = caseDto.Destinations.ToList();
                IRelationDiagram picker = form.ShowSearchDialog<DestinationDTO, DestinationGlassDTO, DestinationForm>(orderDestinations, ResourceStrings.GetString2(17880), SortDelegateCache.Instance.SortDestinations, false);
                SplashHelper.CloseSplash(true);
                // Buttons stay hidden until the dialog closes and are restored below on both the
                // OK and cancel paths.
                SetButtonsVisibility(false);

                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

                    // The selected ids replace the case's whole destination list rather than being
                    // merged with it.
                    List<int> activeDestinations = picker.GetSelectedIds().ToList();
                    await Task.Run(() => caseService.UpdateCaseDestination(SelectedId.Value, activeDestinations));
                    // The count shown is the number of saved ids, so picking 3 destinations shows
                    // 3.
                    destinationButton.SelectedAmount = activeDestinations.Count;
                    // Updating the cache keeps the next opening of the picker in step with what
                    // was just saved.
                    caseDto.Destinations = activeDestinations;
                    SplashHelper.CloseSplash(true);
                }

                SetButtonsVisibility(true);
            }
        }

        private async void AddAllPatientSamples()
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The service stays open across the dialog and is disposed only after the save
            // completes or the dialog is cancelled.
            using (DocumentService documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>())
            {
                // Loads the selected case's documents off the UI thread while the splash is shown.
                List<DocumentPickerDTO> documents = await Task.Run(() => documentService.GetPickerByCaseId(SelectedId.Value).ToList());

                using (DocumentPickerForm form = new DocumentPickerForm())
                {
                    form.LoadDataByIds(documents);
                    SetButtonsVisibility(false);
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                        // The ids read back from the form become the case's full document list.
                        List<int> documentIds = form.GetAllPickerIds().ToList();
                        await Task.Run(() => caseService.UpdateCaseDocuments(SelectedId.Value, documentIds));
                        attachmentButton.SelectedAmount = documentIds.Count;
                        SplashHelper.CloseSplash(true);
                    }

                    SetButtonsVisibility(true);
                }
            }
        }

        /// <summary>
        /// This handler follows the same flow for orders, loading them from the service by case id;
        /// unlike destinations, it writes back no cached copy on caseDto.
        /// </summary>
        private async void AddAllOrderSimilarPatients()
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                List<OrderPickerDTO> orders = await Task.Run(() => orderService.GetPickerOrdersByCaseId(SelectedId.Value).ToList());

                using (OrderPickerForm form = new OrderPickerForm())
                {
                    form.SetSelectedOrderIds(orders);
                    SetButtonsVisibility(false);
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                        List<int> orderIds = form.MapOrdersToIds().ToList();
                        await Task.Run(() => caseService.UpdateCaseOrders(SelectedId.Value, orderIds));
                        // The orders button shows the number of saved order ids, so 2 saved orders
                        // show 2.
                        findEditOrderButton.SelectedAmount = orderIds.Count;
                        SplashHelper.CloseSplash(true);
                    }

                    SetButtonsVisibility(true);
                }
            }
        }
    }
}
