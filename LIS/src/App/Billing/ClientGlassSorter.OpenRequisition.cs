/*
 * Opens the first selected requisition of the client glass sorter grid in an editor form, with a
 * splash shown only while the form is built. The grid refreshes only when the form reports an
 * update, and the express path also queues the requisition for background reprocessing.
 */
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Services.Hangfires;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        /// <summary>
        /// Opens the first selected requisition in the express order editor and reprocesses it when it was changed.
        /// </summary>
        private async void OpenSelectedExpressRequisition()
        {
            // With nothing selected, the method returns before any splash is shown.
            var requisition = GetSelectedRequisitions().FirstOrDefault();
            if (requisition == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var form = new ExpressOrderRequisitionForm())
            {
                // The splash covers form construction only and closes before the editor is
                // awaited, so it never sits over the open editor.
                SplashHelper.CloseSplash(true);
                await form.OpenRequisitionAsync(requisition.Id, true, reportGrid.Options);
                if (!form.Updated)
                {
                    return;
                }

                // Reprocessing is requested only for a changed requisition, as a one-element id
                // array.
                HangfireBackgroundService.ProcessRequisitions(new[] { requisition.Id });
                RefreshAll();
            }
        }

        /// <summary>
        /// Opens the first selected requisition in the order editor.
        /// </summary>
        private async void OpenOrderRequisitionItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The item stays disabled while the editor is open, blocking repeat clicks; both
            // normal exits re-enable it.
            e.Item.Enabled = false;

            var requisitionIds = GetSelectedRequisitions().Select(r => r.Id).ToList();
            if (!requisitionIds.Any())
            {
                e.Item.Enabled = true;
                return;
            }

            var requisitionId = requisitionIds.First();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var form = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await form.ShowOrder(reportGrid.Options, LIS.Express.Forms.Orders.Enums.OrderEditSource.Default, requisitionId, true);
                if (form.Updated)
                {
                    RefreshAll();
                }

                e.Item.Enabled = true;
            }
        }
    }
}
