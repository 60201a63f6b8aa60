/*
 * Lets the user pick QC controls in a dialog, then loads the picked controls' data off the UI
 * thread into the control results grid, showing a splash while each slow step runs.
 */
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class ControlResultGridBuilder : ScannerForm {
        async void HandleLoad() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
            using (var lotSelection = new QCControlSelectForm(default(QCLotType))) {
                // Closes the splash opened while the selection form was built, so it does not
                // cover the modal dialog.
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(lotSelection, this);
                var controlIds = lotSelection.SelectedIds.ToList();
                // With nothing selected the method ends here; the splash was already closed above.
                if (controlIds.Any()) {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
                    controlResults.FilterRows(result => controlIds.Contains(result.Id));
                    using (var controlService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.QC.QCControlService>()) {
                        // The fetch runs on the thread pool so the UI stays responsive, and the
                        // await sits inside the using block so the service is disposed only after
                        // the fetch finishes.
                        var results = await System.Threading.Tasks.Task.Run(() => controlService.GetControlDtoByIds(controlIds));
                        controlResults.AddRange(results);
                    }
                    // Grid selection and pending entries are reset once the new rows are in.
                    controlsGrid.UnSelectAllRow();
                    pendingGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
