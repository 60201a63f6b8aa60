/*
 * Finds orders with TAT violations and keeps the returned history records. ConfirmAction hands out
 * HasViolationsAsync. That method builds the query from two settings sources and runs
 * LoadViolations on a worker thread. It then stores the list in the data field that Resolve
 * returns. Resolve yields null until a check has run, and each run replaces the previous list.
 */
namespace App.Billing
{
    internal class TatViolationCheck : ObservableNotifier<TatViolationData>
    {
        private TatViolationData data;

        public override LIS.Services.Notifications.NotificationType Type
        {
            get
            {
                return LIS.Services.Notifications.NotificationType.TATViolation;
            }
        }
        public override System.Func<System.Threading.Tasks.Task<bool>> ConfirmAction
        {
            get
            {
                return new System.Func<System.Threading.Tasks.Task<bool>>(HasViolationsAsync);
            }
        }
        /// <summary>
        /// Returns null when the requested type is neither TatViolationData nor one of its bases,
        /// because the as cast fails instead of throwing.
        /// </summary>
        public override CheckData Resolve<CheckData>()
        {
            return (object)data as CheckData;
        }
        private async System.Threading.Tasks.Task<bool> HasViolationsAsync()
        {
            // When no notification setting is stored, a fresh instance stands in. Its default
            // values then drive the advance-hours, reference-date and day-interval fields, and a
            // null reference is avoided.
            LIS.Services.Setting.NotificationSetting setting = SettingsStore.LoadSetting<LIS.Services.Setting.NotificationSetting>() ?? new LIS.Services.Setting.NotificationSetting();
            LIS.Properties.Settings settings = LIS.Properties.Settings.Default;
            // The stat and routine limits come from the application's default Settings. The three
            // scheduling fields come from the notification setting loaded above.
            MIVITIX.Core.DataTransferObjects.Settings.TATViolationDTO violation = new MIVITIX.Core.DataTransferObjects.Settings.TATViolationDTO
            {
                StatDays = settings.DSTDays,
                StatHours = settings.DSTHours,
                StatMinutes = settings.DSTMinutes,
                RoutineDays = settings.DRTDays,
                RoutineHours = settings.DRTHours,
                RoutineMinutes = settings.DRTMinutes,
                HoursInAdvance = setting.TATViolationHoursInAdvance,
                ReferenceDate = setting.TATViolationReferenceDate,
                DayInterval = setting.TATViolationDayInterval
            };
            data = new TatViolationData
            {
                OrdersWithTATViolationIds = await System.Threading.Tasks.Task.Run(() => LoadViolations(violation))
            };
            return System.Linq.Enumerable.Any<MIVITIX.Core.DataTransferObjects.Results.ResultTATViolationHistoryDTO>(data.OrdersWithTATViolationIds);
        }
        /// <summary>
        /// Runs synchronously on the thread that Task.Run supplies. The service is created and
        /// disposed there, and its results are copied into a list before disposal.
        /// </summary>
        private static System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Results.ResultTATViolationHistoryDTO> LoadViolations(MIVITIX.Core.DataTransferObjects.Settings.TATViolationDTO violation)
        {
            using (MIVITIX.Core.BusinessLogic.Services.Results.InquiryServices service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Results.InquiryServices>())
            {
                return System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Results.ResultTATViolationHistoryDTO>(service.GetOrdersWithTATViolation(violation));
            }
        }
    }
}
