/*
 * Looks up quality control records whose lots have expired, stores their ids, and makes
 * ConfirmAction report whether any exist; Resolve later returns the stored ExpiredQcLotData.
 */
using LIS.Services.Notifications;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    class ExpiredQcLotNotification : ObservableNotifier<ExpiredQcLotData>
    {
        ExpiredQcLotData model;

        public override NotificationType Type => NotificationType.ExpiredQCLot;
        public override System.Func<Task<bool>> ConfirmAction => async () =>
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCControlService>())
            {
                // ToList runs inside Task.Run, so the ids are read on a pool thread while the
                // service is still open; awaiting inside the using block delays disposal until
                // that read ends.
                model = new ExpiredQcLotData
                {
                    ControlWithExpiredQCLotIds = await Task.Run(() => service.GetControlWithExpiredLotIds().ToList())
                };
            }

            return model.ControlWithExpiredQCLotIds.Any();
        };

        public override T Resolve<T>()
        {
            return model as T;
        }
    }
}
