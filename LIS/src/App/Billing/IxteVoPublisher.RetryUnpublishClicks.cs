using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        /// <summary>
        /// Publishes the selected orders again: the same send as SendAllClick.
        /// </summary>
        private void OnRetryPublishItemClicked(object sender, ItemClickEventArgs e)
        {
            SendAllClick(sender, e);
        }

        /// <summary>
        /// Withdraws the selected orders from publishing: their transmissions that are still new
        /// or pending are set to Cancelled, then the list is rebuilt.
        /// </summary>
        private void OnUnpublishItemClicked(object sender, ItemClickEventArgs e)
        {
            List<OrderIxtevoViewDTO> selected = GetSelectedOrders().ToList();
            if (!selected.Any())
            {
                return;
            }

            List<int> orderIds = selected.Select(o => o.Id).ToList();
            string pending = EnumHelper.ValueToString(LpPublisherTransmissionStatus.Pending),
                   created = EnumHelper.ValueToString(LpPublisherTransmissionStatus.New);
            using (var svc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LpPublisherTransmissionService>())
            {
                List<int> transmissionIds = svc.GetAllEntities()
                    .Where(t => orderIds.Contains(t.OrderId) && (t.Status == pending || t.Status == created))
                    .Select(t => t.Id)
                    .ToList();
                foreach (int transmissionId in transmissionIds)
                {
                    svc.UpdateStatus(transmissionId, LpPublisherTransmissionStatus.Cancelled);
                }
            }
            RefreshResults();
        }
    }
}
