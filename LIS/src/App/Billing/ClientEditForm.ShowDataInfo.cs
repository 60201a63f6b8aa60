/*
 * Two async handlers on the client edit form. The first loads the selected client's linked
 * salesman ids on a worker thread, lets the user edit them in a relation dialog, and on OK saves
 * the dialog's list and updates a count button. The second looks up an integration peer for a
 * client and opens one of two settings forms based on the peer's code, or shows a message. Each
 * creates a ClientService that stays open for its background calls and is disposed at the end.
 * Splash screens cover the background work and are closed before any modal form appears.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
  internal partial class ClientEditForm : GridForm
  {
    private async void ShowDataInfoByThread()
    {
      // With no selected row nothing happens, not even the splash.
      if (this.SelectedId.HasValue)
      {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
        using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
        {
          using (var dialog = new RelationDialog())
          {
            // The id list is loaded on a worker thread while the splash stays up, so the UI thread
            // is not blocked.
            var query = new LIS.Express.AccessDbRelation.SalesmanClientAccessDbRelation { Id = this.SelectedId.Value,
                                                                                         ListIds = await Task.Run(() => LoadSalesRepresentativeIds(service)) };
            var engine = dialog.ShowBrowserForSource<SalesmanDTO, SalesmanForm>(query, ResourceStrings.GetString2(405501), DelegateCache.Instance.SortSalesmen, false);

            // The splash is closed before the modal dialog opens so that it does not cover the
            // dialog.
            SplashHelper.CloseSplash(true);
            // The form stays disabled while the dialog is open and is re-enabled after both OK and
            // cancel.
            this.SetFormEnabled(false);
            if (DialogResult.OK == WinFormsHelpers.ShowDialogTracked(dialog, this))
            {
              SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);
              // The engine returned by ShowBrowserForSource holds the dialog's final list, so the
              // whole list is saved; if it ends with three salesmen, the button shows 3.
              var salesRepresentatives = engine.GetAll().Cast<SalesmanDTO>().ToList();
              await Task.Run(() => SaveSalesRepresentatives(service, salesRepresentatives));
              fourthQuantityButton.SelectedAmount = salesRepresentatives.Count;
              SplashHelper.CloseSplash(true);
            }
            this.SetFormEnabled(true);
          }
        }
      }
    }

    private async void ShowClientIntegrationPeer(IEnumerable<int> entityIds, object parentForm)
    {
      // An empty sequence does nothing, and only the first id is used.
      if (entityIds.Any())
      {
        var clientId = entityIds.First();
        using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
        {
          var peer = await Task.Run(() => FindPeer(service, clientId));
          {
            // With no peer found, an info message is shown and the method returns without opening
            // any form.
            if (peer == null)
            {
              MessageDialogs.ShowMessage(LIS.Properties.Resources.InfoClientIntegrationSaveBefore, ReviewStage.Draft, MessageBoxButtons.OK, ResourceStrings.GetString2(15931), parentForm as Form);
              return;
            }
            // The peer's code is compared with two resource strings to choose which settings form
            // to open.
            if (peer.Code == ResourceStrings.GetString2(162440))
            {
              SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(290547), false, false, ParentFormState.Unlocked);
              using (var formPeer = new IxtevoSettingsForm2())
              {
                // The splash stays visible while the form is built and closes just before it is
                // shown.
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(formPeer, this);
              }
            }
            else if (peer.Code == ResourceStrings.GetString2(405550))
            {
              SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(290547), false, false, ParentFormState.Unlocked);
              using (var formPeer = new IxtevoSubscriberForm(peer.Id))
              {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(formPeer, this);
              }
            }
            else
            {
              // Any other peer code shows a different info message and opens no form.
              MessageDialogs.ShowMessage(LIS.Properties.Resources.InfoClientIntegrationNASetting, ReviewStage.Draft, MessageBoxButtons.OK, ResourceStrings.GetString2(15931), parentForm as Form);
            }
          }
        }
      }
    }
  }
}
