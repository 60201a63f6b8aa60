using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        /// <summary>
        /// Price-rules toolbar item: lets staff pick the price rules of the selected client (those
        /// for all clients come preselected with them) and assigns the chosen ids to the client.
        /// Does nothing when no client is selected.
        /// </summary>
        private async void ShowPriceRules(object sender, ItemClickEventArgs e)
        {
            if (!SelectedId.HasValue) return;

            var settings = new ClientSettingsClosure { Form = this };
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = new RelationSearchForm())
            {
                var priceRuleIds = await Task.Run(() => settings.GetPriceRuleIds().ToList());
                var diagram = form.ShowSearchDialog<PriceRuleRelationDTO, PriceRuleRelationSource, BillingGridFilters>(priceRuleIds, ResourceStrings.GetString2(405255),
                    DelegateCache.PriceRuleRelationSetter ?? (DelegateCache.PriceRuleRelationSetter = DelegateCache.Instance.BindPriceRuleRelations), false);
                SplashHelper.CloseSplash(true);
                SetFormEnabled(false);

                if (WinFormsHelpers.ShowDialogTracked(form, this) == System.Windows.Forms.DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                    settings.PriceRuleIds = diagram.GetSelectedIds().ToList();
                    await Task.Run(settings.SavePriceRules);
                    SplashHelper.CloseSplash(true);
                }
                SetFormEnabled(true);
            }
        }

        /// <summary>
        /// Follows the integration partners chosen in the open dialog on the integrations button.
        /// </summary>
        private void OnIntegrationPeersSelectionChanged(object sender, IEnumerable<int> peerIds)
        {
            this.integrationsButton.SelectedAmount = peerIds.Count();
        }
    }
}
