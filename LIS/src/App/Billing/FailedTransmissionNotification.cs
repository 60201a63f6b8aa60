/*
 * Collects ids of requisition transmissions that failed, holds them in a FailedTransmissionData
 * model, and tells the caller through ConfirmAction whether there are any. Resolve exposes the
 * model, which stays null until ConfirmAction has completed.
 */
using LIS.Services.Notifications;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using System.Threading.Tasks;
using System.Linq;

namespace App.Billing
{
    class FailedTransmissionNotification : ObservableNotifier<FailedTransmissionData>
    {
        FailedTransmissionData model;

        public override NotificationType Type => NotificationType.FailedRequisitionTransmission;
        public override System.Func<Task<bool>> ConfirmAction => async () =>
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransmissionService>())
            {
                // Each call builds a new model, replacing the ids from any earlier check.
                model = new FailedTransmissionData
                {
                    FailedTransmissionIds = await Task.Run(() => service.GetFailedRequisitionTransmissionIds().ToList())
                };
            }

            return model.FailedTransmissionIds.Any();
        };

        public override T Resolve<T>()
        {
            return model as T;
        }
    }
}
