/*
 * Lets the user pick documents for the selected orders and applies the choice through a shared
 * DocumentSyncState. For a single order, the document ids already stored are loaded off the UI
 * thread and preselected in a picker dialog; for several orders the picker starts empty. After OK,
 * the picked ids replace the state's ids and are saved or added in the background while a splash
 * is shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        private async void AttachDocuments()
        {
            DocumentSyncState state = new DocumentSyncState();
            // Taking the selection as a list once means the emptiness check and count read the
            // same orders.
            state.OrderViews = GetSelectedOrders().ToList();
            if (!state.OrderViews.Any())
            {
                return;
            }

            int orderCount = state.OrderViews.Count();
            bool singleOrder = orderCount == 1;
            state.Orders = providerService.Create<OrderService>();
            // Disposes the service on every exit, including a cancelled dialog.
            using (state.Orders)
            {
                IEnumerable<int> documentIds;
                if (singleOrder)
                {
                    documentIds = await Task.Run(() => state.QueryDocuments());
                }
                else
                {
                    documentIds = Enumerable.Empty<int>();
                }

                state.DocumentIds = documentIds;
                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Unlocked);
                using (DocumentPickerForm picker = new DocumentPickerForm())
                {
                    await picker.LoadDataByIds(state.DocumentIds);
                    // The splash closes before the dialog opens, so a cancel leaves no splash
                    // showing.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(picker, reportGrid.Options);
                    if (picker.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    // The ids are copied into a list while the picker is still undisposed.
                    state.DocumentIds = picker.GetAllPickerIds().ToList();
                }

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391368), false, false, ParentFormState.Unlocked);
                // One order runs SaveDocuments; three selected orders would run AddDocumentIds.
                if (singleOrder)
                {
                    await Task.Run(() => state.SaveDocuments());
                }
                else
                {
                    await Task.Run(() => state.AddDocumentIds());
                }

                SplashHelper.CloseSplash(true);
            }
        }
    }
}
