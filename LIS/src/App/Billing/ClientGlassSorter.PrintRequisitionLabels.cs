using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ClientGlassSorter
    {
        /// <summary>
        /// The remove-travel-fee item of the travel-fee menu (same item name and caption as in the
        /// billing order lists): removes the travel fees of the selected requisitions and keeps the
        /// comment the user enters as an internal comment of each requisition.
        /// </summary>
        private async void PrintRequisitionLabelsAsync(object sender, ItemClickEventArgs e)
        {
            List<int> requisitionIds = GetSelectedRequisitions().Select(DelegateCache.Instance.GetRequisitionRowId).Distinct().ToList();
            if (!requisitionIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            string comment;
            using (var commentDialog = new CommentDialog { Text = ResourceStrings.GetString2(273680) })
            {
                commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
                commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));

                SplashHelper.CloseSplash(true);

                // Cancelling changes nothing.
                if (WinFormsHelpers.ShowDialogTracked(commentDialog, reportGrid.Options) != DialogResult.OK)
                {
                    return;
                }

                comment = commentDialog.GetFormattedText();
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
            using (var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                await Task.Run(() =>
                {
                    // An empty list is the full new set of links, so every travel fee of the
                    // requisition is removed.
                    foreach (int requisitionId in requisitionIds)
                    {
                        travelFeeService.UpdateRequisitions(requisitionId, new List<M2MBillingTravelFeeRequisitionDTO>());
                    }

                    requisitionService.AddInternalComments(requisitionIds, new RequisitionInternalCommentDTO
                    {
                        Text = comment,
                        Date = DateTime.Now,
                        EmployeeId = UserAuthenticator.CurrentUserId,
                        Origin = LocationType.Billing
                    });
                });
            }

            SplashHelper.CloseSplash(true);
            RefreshAll();
        }
    }
}
