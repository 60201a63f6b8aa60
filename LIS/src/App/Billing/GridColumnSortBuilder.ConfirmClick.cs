/*
 * Confirms the orders selected in the grid by putting them into a DocumentUpdateContext and
 * opening a document picker. Once the user picks documents, they are sent or added on a background
 * thread, and then the grid is refreshed. Splash forms lock the parent form while the picker loads
 * and while the documents are processed.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder : GridForm
    {
        private async void ConfirmClick(object sender, EventArgs e)
        {
            DocumentUpdateContext context = new DocumentUpdateContext();
            context.Dtos = GetSelectedOrders().ToList();
            if (!context.Dtos.Any())
            {
                return;
            }

            // With exactly one selected order, that order's documents seed the picker and the send
            // path runs; with two or more, the picker starts empty and the add path runs.
            bool hasDocuments = context.Dtos.Count() == 1;
            context.Orders = providerService.Create<OrderService>();
            // The order service is disposed when this block ends, including on cancel.
            using (context.Orders)
            {
                context.DocumentIds = hasDocuments
                    ? context.Dtos.First().Documents
                    : Enumerable.Empty<int>();

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Locked);

                using (DocumentPickerForm dialogContext = new DocumentPickerForm())
                {
                    await dialogContext.LoadDataByIds(context.DocumentIds);
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(dialogContext, reportGrid.Options);
                    if (dialogContext.DialogResult != DialogResult.OK)
                    {
                        // On cancel, no documents change and the second splash is never shown.
                        return;
                    }

                    context.DocumentIds = dialogContext.GetAllPickerIds().ToList();
                }

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391368), false, false, ParentFormState.Locked);

                if (hasDocuments)
                {
                    // This runs off the UI thread, and RefreshOrders resumes on the UI thread
                    // after the await.
                    await Task.Run(new Action(context.SendOrderDocuments));
                }
                else
                {
                    await Task.Run(new Action(context.AddOrderDocuments));
                }

                RefreshOrders();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
