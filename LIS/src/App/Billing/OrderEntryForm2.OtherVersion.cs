// Another version's members of OrderEntryForm2: they use OMService, SelectWorkListGroup, WorkListActions, which exist nowhere; nothing in the program calls them. Out of the build (README).
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm {
        private async void OnBatchActionAAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<int> orderIds = GetSelectedOrders().Select((OrderViewDTO od) => od.Id).ToList();
            if (orderIds.Any()) {
                List<int> workListGroupIds = await OMService.GetWorkListGroupIdByOrderIdsAsync(orderIds);
                if (workListGroupIds != null && workListGroupIds.Any()) {
                    int workListGroupId = SelectWorkListGroup(workListGroupIds);
                    if (workListGroupId > 0) {
                        WorkListActions.RunBatchActionA(workListGroupId, orderIds);
                    }
                }
            }
        }
    }
}
