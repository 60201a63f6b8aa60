/*
 * Lets the user pick the clients or orders linked to the selected billing document and saves the
 * choice. Both handlers follow the same pattern. They return early when no document is selected,
 * show a splash while the current IDs load on a background task, then hide the UI managers and
 * close the splash just before the modal dialog. On OK they show a saving splash, save through the
 * same DocumentService used for loading, and close it. UI managers are shown again after the
 * dialog whether or not it returned OK.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class DocumentEditForm : GridForm
    {
        private async void BtnPickClients_Click(object sender, EventArgs e)
        {
            // No document selected means nothing to relate; SelectedId.Value is read after later
            // awaits.
            if (this.SelectedId == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286323), false, false, ParentFormState.Unlocked);

            using (var documentService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.DocumentService>())
            {
                using (var dialog = new RelationDialog())
                {
                    // The document's existing client IDs load off the UI thread and seed the
                    // relation shown in the dialog.
                    var relation = new ClientRelation { Id = this.SelectedId.Value, ListIds = await Task.Run(() => new ClientIdsLoader { Owner = this, Service = documentService }.LoadClientIds()) };

                    var relationEngine = dialog.ShowBrowserForSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplySortToCodedItems, false);

                    this.ShowUIManagers(false);
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);

                        // The IDs come from the relation engine built for the dialog; if the
                        // dialog is cancelled, nothing is saved.
                        int[] ids = relationEngine.GetIds();

                        await this.SaveClientsAsync(documentService, this.SelectedId.Value, ids);

                        SplashHelper.CloseSplash(true);
                    }

                    this.ShowUIManagers(true);
                }
            }
        }

        private async void btnPickOrders_Click(object sender, EventArgs e)
        {
            if (this.SelectedId == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var documentService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.DocumentService>())
            {
                // The document's current order IDs load in the background and are then turned into
                // picker rows to preselect.
                var searchIds = await Task.Run(() => new OrderIdsLoader { Owner = this, Service = documentService }.LoadOrderIds());

                using (var view = new OrderPickerForm())
                {
                    using var pickerOrderService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>();
                    view.SetSelectedOrderIds(await Task.Run(() => pickerOrderService.GetPickerOrdersByIds(searchIds).ToList()));

                    this.ShowUIManagers(false);
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(view, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);

                        var selectedOrders = view.GetSelectedOrders();

                        // Every picked order ID is kept, while patient and client IDs are
                        // deduplicated because orders can share them: clients 5, 5, 7 become 5, 7.
                        var orderIds = selectedOrders.Select(o => o.Id).ToList();

                        var patientIds = selectedOrders.Select(o => o.PatientId).Distinct().ToList();

                        var clientIds = selectedOrders.Select(o => o.ClientId).Distinct().ToList();

                        // Orders are saved first, then the clients and patients derived from them;
                        // each save is awaited, so they run one after another.
                        await Task.Run(() => documentService.UpdateDocumentOrders(this.SelectedId.Value, orderIds));

                        await this.SaveClientsAsync(documentService, this.SelectedId.Value, clientIds);
                        await this.SavePatientsAsync(documentService, this.SelectedId.Value, patientIds);

                        // The button shows how many orders are now linked.
                        this.editOrderButton.SelectedAmount = orderIds.Count;

                        SplashHelper.CloseSplash(true);
                    }

                    this.ShowUIManagers(true);

                    // Both counts are reloaded after any dialog result; ContinueWith hands each
                    // finished load task to its apply method.
                    await this.LoadEighthCountAsync(this.SelectedId.Value).ContinueWith(this.ApplyEighthCount);
                    await this.LoadNinthCountAsync(this.SelectedId.Value).ContinueWith(this.ApplyNinthCount);
                }
            }
        }
    }
}
