/*
 * Lets a user edit which contacts and which integration peers are linked to the selected client
 * record. Each edit opens a splash screen and loads the currently linked ids from a client service
 * on a background task. It then opens a relation dialog built from those ids. If the user confirms
 * with OK, the chosen ids are written back through the same service and their count is shown on
 * the matching button. Small helper objects carry the form and the service into the thread-pool
 * calls, and each updater reuses its loader or context so the read and the write share one service
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraSplashScreen;

using LIS.Express.AccessDbRelation;

using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        private async void EditContacts()
        {
            // The loader holds both the form and the service, so the delegates run by Task.Run can
            // reach them off the UI thread.
            var loader = new ContactIdsLoader();
            loader.Owner = this;
            if (this.SelectedId.HasValue == true)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(0x399D), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                // The service is disposed only when this block ends, after the awaited save below
                // has finished, so both background calls use a live instance.
                using (loader.ClientGateway = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService>())
                using (var dialog = new RelationDialog())
                {
                    // The relation carries the record id and the ids already linked to it, which
                    // the dialog is built from.
                    var relation = new ContactRelation()
                    {
                        Id = this.SelectedId.Value,
                        ListIds = await Task.Run(new Func<List<int>>(loader.LoadContactIds))
                    };
                    // The returned engine stays live after the dialog closes, and its GetIds later
                    // yields the user's final selection.
                    IRelationEngine engine = dialog.ShowBrowserForSource<ContactDTO, ContactEditForm>(relation, ResourceStrings.GetString2(0x62F8B), DelegateCache.Instance.SortContacts, false);
                    // The splash is closed before the modal dialog is shown so the two do not
                    // overlap.
                    SplashHelper.CloseSplash(true);
                    // The form stays disabled until the dialog closes and any save completes, and
                    // it is re-enabled below whether the user confirms or cancels.
                    this.SetFormEnabled(false);
                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) == System.Windows.Forms.DialogResult.OK)
                    {
                        var updater = new ContactIdsUpdater();
                        // Sharing the loader makes the save use the same service and the same
                        // SelectedId as the load.
                        updater.Context = loader;
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(0x399D), LIS.Properties.Resources.SavingChanges, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                        // The ids are read on the UI thread before the background save starts.
                        updater.ContactIds = engine.GetIds();
                        await Task.Run(new Action(updater.SaveContacts));
                        // The button shows how many ids were saved, so choosing three contacts
                        // sets it to 3.
                        this.contactsButton.SelectedAmount = updater.ContactIds.Length;
                        SplashHelper.CloseSplash(true);
                    };
                    this.SetFormEnabled(true);
                };
            };
        }

        private async void EditIntegrationPeers()
        {
            var context = new ClientServiceContext();
            context.Form = this;
            if (this.SelectedId.HasValue == true)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(0x399D), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                using (context.ClientGateway = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService>())
                using (var dialog = new RelationDialog())
                {
                    var relation = new LIS.Express.AccessDbRelation.IntegrationPeerAccessDbRelation()
                    {
                        Id = this.SelectedId.Value,
                        ListIds = await Task.Run(new Func<List<int>>(context.LoadPeerIds))
                    };
                    IRelationEngine engine = dialog.ShowBrowserForSource<IntegrationPeerDTO, IntegrationPeerEditForm>(relation, ResourceStrings.GetString2(0x62FBA), DelegateCache.Instance.SortIntegrationPeers, false);
                    // While the dialog is open, selection changes are passed to the form's
                    // handler.
                    engine.SelectionChanged += this.OnIntegrationPeersSelectionChanged;
                    // Unlike the contacts dialog, this one hides its edit item.
                    dialog.HideEditItem();
                    SplashHelper.CloseSplash(true);
                    this.SetFormEnabled(false);
                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) == System.Windows.Forms.DialogResult.OK)
                    {
                        var updater = new IntegrationPeerUpdater();
                        updater.Context = context;
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(0x399D), LIS.Properties.Resources.SavingChanges, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                        updater.PeerIds = engine.GetIds();
                        await Task.Run(new Action(updater.SavePeerIds));
                        this.integrationsButton.SelectedAmount = updater.PeerIds.Length;
                        SplashHelper.CloseSplash(true);
                    };
                    this.SetFormEnabled(true);
                };
            };
        }

        // The form is disabled while a relation dialog it opened is up and while its choice is
        // saved.
        private void SetFormEnabled(bool enabled)
        {
            Enabled = enabled;
        }

        private sealed class ContactIdsLoader
        {
            public ClientEditForm Owner;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService ClientGateway;

            /// <summary>
            /// SelectedId.Value is read again here on the worker thread and throws
            /// InvalidOperationException if it has no value by then.
            /// </summary>
            internal List<int> LoadContactIds() => ClientGateway.GetContactIds(Owner.SelectedId.Value).ToList();
        }

        private sealed class ContactIdsUpdater
        {
            public ContactIdsLoader Context;
            public int[] ContactIds;

            internal void SaveContacts() => Context.ClientGateway.UpdateContacts(Context.Owner.SelectedId.Value, ContactIds);
        }

        private sealed partial class ClientServiceContext
        {
            /// <summary>
            /// Each integration record contributes its IntegrationPeer value, giving one id per
            /// record with any duplicates kept.
            /// </summary>
            internal List<int> LoadPeerIds() => ClientGateway.GetIntegrations(Form.SelectedId.Value).Select(peer => peer.IntegrationPeer).ToList();
        }

        private sealed class IntegrationPeerUpdater
        {
            public ClientServiceContext Context;
            public int[] PeerIds;

            /// <summary>
            /// Runs inside EditIntegrationPeers' using block, so the context's service has not yet
            /// been disposed when the peer ids are written.
            /// </summary>
            internal void SavePeerIds() => Context.ClientGateway.UpdateDIntegrations(Context.Form.SelectedId.Value, PeerIds);
        }
    }
}
