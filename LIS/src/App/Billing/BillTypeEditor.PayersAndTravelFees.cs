/*
 * Lets the user edit which payers and which travel fees are linked to a bill type, and saves the
 * bill type's required info. Each edit method shows a splash while it loads the currently linked
 * ids on a worker thread, wraps them in a relation query and opens a relation dialog. Only when
 * the dialog returns OK does it read the chosen ids back from the engine the dialog returned. It
 * then sends them in a BillTypeDTO that carries just that one list, and can show the count on a
 * button. The UI manager is hidden while the dialog is open and shown again afterwards.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.LIS.Environment;
using LIS.Properties;

using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class BillTypeEditor : GridForm
    {
        /// <summary>
        /// reloadAfterSave is passed on to the payer browser. updateSelectedAmount decides whether
        /// the number of chosen payers is written to addQuantityButton after saving.
        /// </summary>
        private async Task EditPayersAsync(int billTypeId, bool reloadAfterSave, bool updateSelectedAmount)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            using (var dialog = new RelationDialog())
            {
                // The query holds the bill type id and the payer ids already linked to it, so the
                // browser opens on the current links. Loading runs on a worker thread so the UI
                // thread stays responsive behind the splash.
                var query = new PayerRelation
                {
                    Id = billTypeId,
                    ListIds = await Task.Run(() => service.GetPayersByBillTypeId(billTypeId).ToList())
                };

                var engine = dialog.ShowBrowserWithLimit<PayerDTO, PayerEditorBinder>(query, ResourceStrings.GetString2(18067), BillTypeGridHandlers.Instance.SortByCode, 1, reloadAfterSave);

                // The loading splash is closed before the modal dialog opens. A second splash with
                // the saving message appears only if the user confirms.
                SplashHelper.CloseSplash(true);
                SetUiManagerVisible(false);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);

                    // For example, if the engine returns three ids, UpdatePayers receives those
                    // three and SelectedAmount becomes 3.
                    var selectedIds = engine.GetIds().ToList();

                    var billType = new BillTypeDTO
                    {
                        Payers = selectedIds
                    };
                    await Task.Run(() => service.UpdatePayers(billTypeId, billType));

                    if (updateSelectedAmount)
                    {
                        addQuantityButton.SelectedAmount = selectedIds.Count;
                    }

                    SplashHelper.CloseSplash(true);
                }

                SetUiManagerVisible(true);
            }
        }

        private async Task EditTravelFeesAsync(int billTypeId, bool updateSelectedAmount)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            using (var dialog = new RelationDialog())
            {
                var query = new TravelFeeRelation
                {
                    Id = billTypeId,
                    ListIds = await Task.Run(() => service.GetTravelFeesByBillTypeId(billTypeId).ToList())
                };

                // Unlike the payer browser, this uses the source-based browser call with a
                // travel-fee sort handler.
                var engine = dialog.ShowBrowserForSource<TravelFeeDTO, TravelFeeForm>(query, ResourceStrings.GetString2(121997), BillTypeGridHandlers.Instance.BindTravelFeeSort, false);

                SplashHelper.CloseSplash(true);
                SetUiManagerVisible(false);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);

                    var selectedIds = engine.GetIds().ToList();

                    var billType = new BillTypeDTO
                    {
                        TravelFees = selectedIds
                    };
                    await Task.Run(() => service.UpdateTravelFees(billTypeId, billType));

                    if (updateSelectedAmount)
                    {
                        // The travel-fee count is written to removeQuantityButton, not to the
                        // button used for payers.
                        removeQuantityButton.SelectedAmount = selectedIds.Count;
                    }

                    SplashHelper.CloseSplash(true);
                }

                SetUiManagerVisible(true);
            }
        }

        private async Task SaveRequiredInfoAsync(int billTypeId)
        {
            // When the requiredInfo field is null, an empty RequiredInfoDTO is sent instead, so
            // UpdateRequiredInfo never receives null here.
            var billType = new BillTypeDTO
            {
                RequiredInfo = requiredInfo ?? new RequiredInfoDTO()
            };

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                await Task.Run(() => service.UpdateRequiredInfo(billTypeId, billType));
            }
        }
    }
}
