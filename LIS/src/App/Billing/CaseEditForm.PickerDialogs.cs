/*
 * Runs three picker flows for the selected case: requisitions, salesmen and standing orders. Each
 * flow returns at once if no case is selected. Otherwise it shows a locked splash, loads
 * candidates on a background task and shows a modal picker. On OK it saves the chosen ids off the
 * UI thread and writes their count onto a quantity button. Services created for a flow are
 * disposed when its using block ends, after the awaited save has finished.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        /// <summary>
        /// Builds the dialog state first, but the selection check below returns before any splash
        /// or service exists, so nothing needs closing on that path.
        /// </summary>
        private async void InvokeTransferSelected()
        {
            RequisitionDialogState dialogState = new RequisitionDialogState();
            dialogState.Owner = this;

            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The service is held on the dialog state so both the load and the later save, reached
            // through ParentState, use the same instance.
            dialogState.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();

            using (dialogState.Service)
            {
                // Task.Run keeps the UI thread free to run the splash while requisitions load.
                List<RequisitionPickerDTO> requisitions = await Task.Run(() => dialogState.LoadPickerRequisitions());

                using (RequisitionPickerForm requisitionPicker = new RequisitionPickerForm())
                {
                    requisitionPicker.SetPickerItems(requisitions);

                    SetButtonsVisibility(false);

                    // The splash closes only after the picker is filled and just before the modal
                    // dialog opens, so the form stays locked during loading.
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(requisitionPicker, this) == DialogResult.OK)
                    {
                        RequisitionSaveState saveState = new RequisitionSaveState();
                        // Links the save to the loading state, and through it to the open service.
                        saveState.ParentState = dialogState;

                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

                        saveState.RequisitionIds = requisitionPicker.GetRequisitionIds();

                        await Task.Run(() => saveState.UpdateCaseRequisitions());

                        // The button shows how many requisitions were picked, for example three
                        // ids give 3.
                        quantityButton07.SelectedAmount = saveState.RequisitionIds.Count;

                        SplashHelper.CloseSplash(true);
                    }

                    // Runs on both OK and cancel, restoring the buttons switched off before the
                    // dialog.
                    SetButtonsVisibility(true);
                }
            }
        }

        private async void InvokeSalesmanPicker()
        {
            SalesmanDialogState dialogState = new SalesmanDialogState();
            dialogState.Owner = this;

            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (RelationSearchForm searchForm = new RelationSearchForm())
            {
                // Copies the case's current salesman ids to pass as the preselection.
                List<int> salesmanIds = caseDto.Salesmen.ToList();

                // The returned selection object is read later, only after the dialog closes with
                // OK.
                IRelationDiagram selection = searchForm.ShowSearchDialog<SalesmanDTO, SalesmanModel, SalesmanForm>(salesmanIds, ResourceStrings.GetString2(18209), SortDelegateCache.Instance.SortSalesmenByName, false);

                // Unlike the other flows, the splash closes here before
                // SetButtonsVisibility(false) is called.
                SplashHelper.CloseSplash(true);

                SetButtonsVisibility(false);

                if (WinFormsHelpers.ShowDialogTracked(searchForm, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

                    dialogState.Ids = selection.GetSelectedIds().ToList();

                    // Waits for the salesmen save to finish before the case or the button is
                    // updated.
                    await Task.Run(() => dialogState.UpdateCaseSalesman());

                    quantityButton12.SelectedAmount = dialogState.Ids.Count;

                    // Stores the saved list on the case, so the next call to this picker
                    // preselects it.
                    caseDto.Salesmen = dialogState.Ids;

                    SplashHelper.CloseSplash(true);
                }

                SetButtonsVisibility(true);
            }
        }

        private async void InvokeOutboxLog()
        {
            StandingOrderDialogState dialogState = new StandingOrderDialogState();
            dialogState.Owner = this;

            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Same pattern as the requisition flow. The standing order service lives on the dialog
            // state and is disposed by the using block below.
            dialogState.StandingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>();

            using (dialogState.StandingOrderService)
            {
                IList<StandingOrderPickerDTO> standingOrders = await Task.Run(() => dialogState.GetStandingOrderPickers());

                using (StandingOrderPickerForm standingOrderPicker = new StandingOrderPickerForm())
                {
                    standingOrderPicker.RefreshSelection(standingOrders);

                    SetButtonsVisibility(false);

                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(standingOrderPicker, this) == DialogResult.OK)
                    {
                        StandingOrderSaveState saveState = new StandingOrderSaveState();
                        // The save state reaches the loaded state and its service through Loader.
                        saveState.Loader = dialogState;

                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

                        saveState.StandingOrderIds = standingOrderPicker.GetPickerIds();

                        await Task.Run(() => saveState.SaveStandingOrders());

                        // Sets the button to the number of standing orders picked.
                        quantityButton08.SelectedAmount = saveState.StandingOrderIds.Count;

                        SplashHelper.CloseSplash(true);
                    }

                    // Restores the buttons whether the picker was confirmed or cancelled.
                    SetButtonsVisibility(true);
                }
            }
        }
    }
}
