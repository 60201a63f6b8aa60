// Another version's members of AdditionalFeesForm: they use ReportTabsControl.DeselectItem, which exists nowhere; nothing in the program calls them. Out of the build (README).
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace App.Billing
{
    partial class AdditionalFeesForm : ResultEntryForm3
    {
        /// <summary>
        /// Load prefix for from Lab Prefix
        /// </summary>
        private async void LoadPrefixesForF()
        {
            // Order ids are captured before the dialog opens, so the save and the list update
            // apply to the rows selected at that moment.
            var orderIds = OrderData.GetSelectedRowObjects<AdditionalFeeItem>().Select(x => x.Id).ToList();

            using (var cpFrm = new RelationSearchForm())
            {
                IRelationDiagram selection = cpFrm.ShowSearchDialog<PathologyPrefixDTO, PathologyPrefix2, PathologyPrefixForm>(
                    new List<int>(),
                    ResourceStrings.GetString2(16979),
                    DelegateCache.Instance.BuildPathologyCodeSort,
                    false);

                // Cancelling the prefix dialog leaves the orders unchanged and shows no splash.
                if (WinFormsHelpers.ShowDialogTracked(cpFrm, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, MIVITIX_Common_Constants.LOADING, MIVITIX_Common_Constants.CASES_ARE_BEING_RELEASED,
                    false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

                // Only the active items of the selection are saved; an empty selection still sends
                // an empty prefix list for every captured order.
                var cpsWrapper = selection.GetActiveItems<PathologyPrefix2>().ToList();
                var cpsId = cpsWrapper.Select(x => x.Id).ToList();
                var cpsCodes = cpsWrapper.Select(x => x.Code).ToList();
                var cpsFormatted = string.Join(MIVITIX_Common_Constants.SPACE, cpsCodes);

                // The save runs off the UI thread; the locked splash keeps the form from being
                // used meanwhile, and the grid rows are updated only after the save completes.
                await Task.Run(() => { using (var prefixServices = ProviderService.Create<MIVITIX.Core.BusinessLogic.Services.Results.Pathology.PathologyPrefixServices>()) { prefixServices.UpdatePrefixesMultipleOrders(orderIds, cpsId); } });

                // Rows are updated in place with the codes in dialog order, joined by spaces, and
                // then deselected by case id.
                foreach (var order in OrderDataSource.Cast<AdditionalFeeItem>().Where(x => orderIds.Contains(x.Id)))
                {
                    order.PrefixesFormatted = cpsFormatted;
                    dataService.DeselectItem(order.CaseId);
                }

                SplashHelper.CloseSplash(true);
            }
        }

    }
}
