/*
 * Shows and saves the selected payer's comment and order-entry alert through buttonBar. Loading
 * reads the stored comments and fills the bar's fields. Saving reads the same fields back into a
 * PayerCommentsDTO and writes it on a worker thread while a splash form locks the parent. Both
 * handlers use the same resource keys as field names, so changing a key on one side only breaks
 * the round trip.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PayerEditorBinder : GridForm, IDtoRepository<BillTypeDTO>
    {
        /// <summary>
        /// Runs on the UI thread before the comment dialog opens, so buttonBar holds the stored
        /// comments when it is shown.
        /// </summary>
        private void OnLoadComments(object sender, EventArgs e)
        {
            // With no payer selected, nothing is loaded and buttonBar keeps its earlier contents.
            if (SelectedId.HasValue)
            {
                var results = GetPayerComments();

                // Clearing first stops values from a previously selected payer from lingering.
                buttonBar.ClearComments();

                buttonBar.SetField(ResourceStrings.GetString2(281691), results.OrderEntryAlert);
                buttonBar.SetField(ResourceStrings.GetString2(17804), results.Comments);

                buttonBar.RefreshBadge();
            }
        }

        private async void OnSaveComments(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);

            // The DTO is built on the UI thread before Task.Run, so the worker never touches
            // buttonBar.
            var payerCommentsDTO = new PayerCommentsDTO()
            {
                Id = SelectedId.Value,
                Comments = buttonBar.GetFieldValue(ResourceStrings.GetString2(17804)),
                OrderEntryAlert = buttonBar.GetFieldValue(ResourceStrings.GetString2(281691))

            };

            try
            {
                await Task.Run(() =>
                {
                    using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>())
                    {
                        service.UpdateComments(payerCommentsDTO);
                    }
                });
            }
            finally
            {
                // The finally block closes the splash even when the update throws.
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
