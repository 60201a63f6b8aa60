using App.Billing;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Helpers
{
    /// <summary>
    /// Dialogs over the standing orders that requisitions were created from.
    /// </summary>
    internal static class ExpressRequisitionHelper
    {
        /// <summary>
        /// Shows the standing orders linked to the given requisitions in the standing-order picker,
        /// where each can be opened and updated; returns how the dialog was closed.
        /// </summary>
        public static async Task<DialogResult> ShowStandingOrderUpdateDialog(IEnumerable<int> requisitionIds, Form owner)
        {
            var ids = requisitionIds.ToList();
            IList<StandingOrderPickerDTO> standingOrders;
            using (var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            using (var standingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>())
            {
                standingOrders = await Task.Run(() =>
                {
                    var standingOrderIds = requisitionService.GetAllEntities()
                        .Where(requisition => ids.Contains(requisition.Id))
                        .SelectMany(requisition => requisition.StandingOrders.Select(link => link.StandingOrderId))
                        .Distinct()
                        .ToList();
                    return standingOrderService.GetPickerByIds(standingOrderIds);
                });
            }

            using (var picker = new StandingOrderPickerForm())
            {
                picker.RefreshSelection(standingOrders);
                // The wait screen is closed before the modal dialog opens, so it does not cover it.
                SplashHelper.CloseSplash(true);
                return WinFormsHelpers.ShowDialogTracked(picker, owner);
            }
        }
    }
}
