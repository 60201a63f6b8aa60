using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrderActions
    {
        /// <summary>
        /// Removes the travel fees of the selected orders and keeps the comment the user enters as
        /// an internal comment of each order (the remove-travel-fee menu item, done as the twin
        /// billing order list does it).
        /// </summary>
        private async void ShowOrderSummaryAsync(object sender, ItemClickEventArgs e)
        {
            // Each order once, even when several selected rows share it.
            var ids = orderSearchSource.GetItems().Select(x => x.Id).Distinct().ToList();
            if (!ids.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            string comment;
            using (var commentDialog = new CommentDialog { Text = ResourceStrings.GetString2(273680) })
            {
                commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
                commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));

                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(commentDialog, gridEditor.ParentForm) != DialogResult.OK)
                {
                    return;
                }

                comment = commentDialog.GetFormattedText();
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>())
            using (var orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderServices>())
            {
                await Task.Run(() =>
                {
                    travelFeeService.RemoveTravelFeeMultipleOrders(ids);
                    orderServices.AddOrUpdateInternalComments(ids.Select(id => new MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO
                    {
                        OrderId = id,
                        Text = comment,
                        Date = DateTime.Now,
                        EmployeeId = UserAuthenticator.CurrentUserId,
                        Origin = LocationType.Billing
                    }).ToList());
                });
            }

            SplashHelper.CloseSplash(true);
            gridEditor.ReloadData();
        }
    }
}
