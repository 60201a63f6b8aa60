/*
 * Loads the data behind an order requisition form's extra tabs: additional-copy destinations,
 * additional options and billing fees. The copy and option loaders take the requisition path when
 * requisitionId has a value and the order path otherwise. Each loader wraps its blocking service
 * or builder call in Task.Run, so awaiting callers leave the form's thread free. Loaded copies are
 * mapped to view models and linked to the current order's tests by id. The options loader shows a
 * splash form first; these methods do not close it.
 */
#pragma warning disable
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressAdditionalCopies.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.LIS.Environment;

namespace App.Billing;

internal partial class OrderRequisitionForm2
{
    #region Additional Copies
    /// <summary>
    /// Load the additional copies for the current requisition or order
    /// </summary>
    /// <returns>List of additional copies for the current requisition or order</returns>
    public async Task<List<AdditionalCopyVM>> LoadAdditionalCopyDestinations()
    {
        List<AdditionalCopyOrderRequisitionDTO> response;

        if (requisitionId.HasValue)
        {
            // A new service is created for each call and is disposed when the using block ends,
            // after the awaited call has finished; ToList runs inside the task, so the results are
            // fully read before disposal.
            using (var appService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                response = await Task.Run(() => appService.GetAdditionalCopiesByRequisition(requisitionId.Value).ToList());
            }
        }
        else
        {
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                // Without a requisition id the copies come from the order, so this branch depends
                // on orderId identifying the current order.
                response = await Task.Run(() => orderService.GetAdditionalCopiesByOrder(orderId.Value).ToList());
            }
        }

        var destinations = new List<AdditionalCopyVM>();

        // An empty response yields an empty destination list.
        foreach (var additionalCopy in response)
        {
            var auxCopy = new AdditionalCopyVM
            {
                DestinationId = additionalCopy.DestinationId,
                Active = additionalCopy.Active,
                Id = additionalCopy.Id,
                Attention = additionalCopy.Attention,
                Comments = additionalCopy.Comments,
                CreatedDate = additionalCopy.CreatedDate,
                DestinationName = additionalCopy.DestinationName,
                DestinationType = additionalCopy.DestinationType,
                EmailFax = additionalCopy.EmailFax,
                SelectAutomaticallyAllTests = additionalCopy.SelectAutomaticallyAllTests,
                SelectedTestsId = additionalCopy.SelectedTestsId.ToList(),
                SelectedTestsNames = additionalCopy.SelectedTestsNames
            };

            if (auxCopy.SelectedTestsId != null)
            {
                // Only tests of the current order whose Id appears in SelectedTestsId are kept,
                // and unmatched ids are dropped; for example, ids {3, 7} against order tests 3 and
                // 5 give SelectedTests holding just test 3.
                auxCopy.SelectedTests = orderModel.GetTests().Where(test => auxCopy.SelectedTestsId.Contains(test.Id)).ToList();
            }

            destinations.Add(auxCopy);
        }
        return destinations;
    }
    #endregion

    #region Additional Options
    /// <summary>
    /// Show the progress splash and load the additional options tab for the current requisition or order
    /// </summary>
    private async Task<TabAdditionalOptionsVM> LoadAdditionalOptionsAsync()
    {
        // The splash is shown before the branch, so both the requisition path and the order path
        // display it.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

        if (requisitionId.HasValue)
        {
            return await LoadTabOptionsAsync();
        }

        return await LoadOptionsAsync();
    }

    /// <summary>
    /// Builds the order-based options tab on the thread pool.
    /// </summary>
    private async Task<TabAdditionalOptionsVM> LoadOptionsAsync()
    {
        return await Task.Run(() => BuildOrderAdditionalOptionsTab());
    }

    /// <summary>
    /// Builds the requisition-based options tab on the thread pool.
    /// </summary>
    private async Task<TabAdditionalOptionsVM> LoadTabOptionsAsync()
    {
        return await Task.Run(() => BuildRequisitionAdditionalOptionsTab());
    }
    #endregion

    #region Billing Fees
    /// <summary>
    /// Builds the billing fees info on the thread pool, following the same pattern as the options
    /// loaders.
    /// </summary>
    private async Task<TabBillingFeesInfo> LoadBillingFeesInfoAsync()
    {
        return await Task.Run(() => CreateBillingFeesInfo());
    }
    #endregion
}
