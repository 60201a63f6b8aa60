/*
 * Handles the save buttons of the requisition scan form. Saving fees maps every item to its
 * billing row id and passes the list to SaveFeesAsync. Saving a comment maps the items to distinct
 * requisition row ids and attaches one internal comment to all of them through a
 * RequisitionService. The blocking call runs on the thread pool while a splash form locks the
 * parent, and the comment text is cleared afterwards.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
  internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
  {
    private async void SaveFeesButtonClick(object sender, EventArgs e)
    {
      // One id is taken per item, and duplicates are kept.
      List<int> billingRowIds = items.Select(item => DelegateCache.Instance.GetBillingRowId(item)).ToList();

      await SaveFeesAsync(billingRowIds);
    }

    private async Task LockRequisitionsAsync(IEnumerable<int> requisitionIds)
    {
      // Empty input returns without starting a background task.
      if (!requisitionIds.Any())
      {
        return;
      }

      await Task.Run(() => LockRequisitions(requisitionIds));
    }

    private async void SaveButtonClick(object sender, EventArgs e)
    {
      string internalCommentText = busyIndicator.GetDisplayName();

      // Null or empty text means there is nothing to save, so no splash form is shown.
      if (string.IsNullOrEmpty(internalCommentText))
      {
        return;
      }

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);
      // Distinct makes a requisition shared by several items get the comment once; items on
      // requisitions 5, 5 and 7 give [5, 7].
      List<int> requisitionIds = items.Select(DelegateCache.Instance.GetRequisitionRowId).Distinct().ToList();

      using (RequisitionService requisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
      {
        // Internal comment start
        RequisitionInternalCommentDTO dto = new RequisitionInternalCommentDTO()
        {
          Date = DateTime.Now,
          EmployeeId = UserAuthenticator.CurrentUserId,
          Origin = LocationType.InterfacesTransactionServers,
          OtherUser = string.Empty,
          Text = internalCommentText
        };

        // The call is awaited inside the using block, so the service is disposed only after it
        // finishes.
        await Task.Run(() => requisitionService.AddInternalComments(requisitionIds, dto));
        // Internal comment end
      }

      // Clearing the text makes a second click hit the empty-text return.
      busyIndicator.AddComment(string.Empty);
      SplashHelper.CloseSplash(true);
    }
  }
}
