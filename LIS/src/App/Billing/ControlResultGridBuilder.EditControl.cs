/*
 * Opens a modal editor for one control ID, then reprocesses that ID and resets both grids, with a
 * locked splash screen shown while the editor is built and again during the refresh.
 */
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class ControlResultGridBuilder : ScannerForm
    {

        private async void EditControl(int controlId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400201), false, false, ParentFormState.Locked);
            using (var editor = new QCControlEditor())
            {
                // The splash is closed before the modal dialog appears, so it does not stay over
                // the editor.
                SplashHelper.CloseSplash(true);
                editor.Content.SetCount(controlId);
                WinFormsHelpers.ShowDialogTracked(editor, this);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // Runs only after the dialog returns and reprocesses just the edited ID.
                await ProcessIdsAsync(new int[] { controlId });
                controlsGrid.UnSelectAllRow();
                pendingGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
