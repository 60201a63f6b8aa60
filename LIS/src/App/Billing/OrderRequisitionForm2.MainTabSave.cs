using System.Threading.Tasks;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2
    {
        /// <summary>
        /// Reads the main tab of the order (code, patient, related requisition, flags) that
        /// LoadOrderAsync shows; the service lives only for the query.
        /// </summary>
        private MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderMainTabDTO LoadOrderMainTab(int orderId)
        {
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                return orderService.GetMainTabDTO(orderId);
            }
        }
            /// <summary>
        /// Saves a new order (the form is not dirty): the entry is checked first
        /// (SaveOrderFormPrivate), then the order and its tabs are created (UpdateOrder). True
        /// when the save gave the order an id, so the caller may go on to submit or close.
        /// </summary>
        private async Task<bool> SaveAsync()
        {
            if (!await SaveOrderFormPrivate())
            {
                return false;
            }

            await UpdateOrder();
            return orderId.HasValue;
        }

        /// <summary>
        /// Saves the changes of a loaded order (the form is dirty): the entry is checked, the main
        /// tab is written over the existing order, and the billing tab and any rescheduling rule
        /// are applied through the order builder as an update (UpdateOrder does the same for a new
        /// order). True when the update was queued.
        /// </summary>
        private async Task<bool> SaveAsync2()
        {
            if (!orderId.HasValue || !await SaveOrderFormPrivate())
            {
                return false;
            }

            var orderDTO = BuildOrderDto();
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                await Task.Run(() => orderService.SetOrderMain(orderId, orderDTO, true));
            }

            var orderEditDto = new OrderDTOBuilder()
            {
                _Id = orderId.Value,
                _requisitionId = this.requisitionId,
                _tabMainInfo = orderDTO
            };
            await SaveTabCancellationInfo(orderDTO, orderEditDto);

            orderEditDto._tabBillingInited = true;
            orderEditDto._tabBillingInfo = this.billingControl != null && this.billingControl.HasBillingData()
                ? this.billingControl.GetBillingInfo()
                : await this.GetBillingTabInfoDto();

            return orderEditDto.TryBuildDtoAndUpdate(isUpdate: true);
        }

        /// <summary>
        /// Reloads the saved order's tests into the test tree (as LoadOrderAsync does), so the
        /// tabs gathered afterwards see the stored tests.
        /// </summary>
        private async Task LoadTestsAsync(int savedOrderId)
        {
            var mainTab = await Task.Run(() => LoadOrderMainTab(savedOrderId));
            orderModel.SetOrderId(savedOrderId);
            orderModel.ReplaceTests(BuildTestTree(mainTab.TestsDto));
        }

        /// <summary>
        /// The secondary (billing) tabs changed page: the panel of the page now selected is loaded
        /// (InitBillingControl).
        /// </summary>
        private void OnTabPageChangedAsync(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            InitBillingControl();
        }
    }
}
