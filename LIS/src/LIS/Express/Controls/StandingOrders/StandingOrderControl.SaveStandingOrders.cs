/*
 * Edits, creates and cancels standing-order schedules for this control. Each action shows a splash
 * form, runs the StandingOrderService work on a thread-pool task through Task.Run, then notifies
 * listeners through RaiseRequisitionsModified. Schedule edits also call RaiseChanged. Schedule
 * values come from a modal RecurrenceEditor and are handed to an updater object; the affected
 * orders are then reloaded with LoadOrdersAsync. Each call creates its own service instance and
 * disposes it when the work and reload finish.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Billing;
using ChangesMonitor = MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraSplashScreen;
using LIS.Enums;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.LIS.Logging.NLog;


namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        /// <summary>
        /// Lets the user change one order's schedule, saves it, and then reloads only that order.
        /// </summary>
        private async Task UpdateStandingOrder(StandingOrderDTO standingOrder)
        {
            // This splash covers building and filling the editor; it is closed before the dialog
            // opens so it does not sit over the modal editor.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            var schedule = standingOrder.Schedule;

            using (var scheduleEditor = new RecurrenceEditor(null, null, null, true, TaskSchedulerType.Default))
            {
                // An order without a schedule opens the editor with its own defaults.
                if (schedule != null)
                    scheduleEditor.PopulateFromRecurrenceValues(schedule.Recurrence, schedule.NotifyBeforeTime);

                SplashHelper.CloseSplash(true);

                // If the user cancels, nothing is saved and no events are raised; the splash was
                // already closed above.
                if (WinFormsHelpers.ShowDialogTracked(scheduleEditor, ParentForm) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308262), false, false, ParentFormState.Unlocked);

                var recurrence = scheduleEditor.GetRecurrenceValues();
                // The notify-before value is passed as the updater's Occurrences.
                var notifyBeforeTime = scheduleEditor.ParseRegenValue();

                using (var service = providerService.Create<StandingOrderService>())
                {
                    await Task.Run(new ScheduleUpdater { Order = standingOrder, Recurrence = recurrence, Occurrences = notifyBeforeTime, Service = service }.UpdateSchedule);

                    // The reload runs inside the using block, so the service is disposed only
                    // after both the save and the reload finish.
                    await LoadOrdersAsync(new StandingOrderDTO[] { standingOrder });
                }

                RaiseRequisitionsModified();
                RaiseChanged();
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Applies one recurrence chosen in a blank editor to every order in the list, and then
        /// reloads those orders.
        /// </summary>
        private async Task CreateStandingOrder(List<StandingOrderDTO> standingOrders)
        {
            using (var scheduleEditor = new RecurrenceEditor(null, null, null, true, TaskSchedulerType.Default))
            {
                if (WinFormsHelpers.ShowDialogTracked(scheduleEditor, ParentForm) == DialogResult.OK)
                {
                    var recurrence = scheduleEditor.GetRecurrenceValues();
                    var notifyBeforeTime = scheduleEditor.ParseRegenValue();

                    SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308262), false, false, ParentFormState.Unlocked);

                    using (var service = providerService.Create<StandingOrderService>())
                    {
                        await Task.Run(new MultipleScheduleUpdater { Orders = standingOrders, Recurrence = recurrence, Occurrences = notifyBeforeTime, Service = service }.UpdateMultipleSchedules);

                        await LoadOrdersAsync(standingOrders);
                    }

                    RaiseRequisitionsModified();
                    RaiseChanged();
                }

                // This runs whether the dialog returned OK or not.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Cancels the given orders in one service call and records the acting user and the
        /// ExpressLIS location as audit metadata.
        /// </summary>
        private async Task CancelAllStandingOrders(List<int> ids, bool force)
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, false, ParentFormState.Unlocked);

            using (var service = providerService.Create<StandingOrderService>())
            {
                try
                {
                    await Task.Run(() => service.Cancel(ids, new ChangesMonitor.ActionLogMetadata()
                    {
                        UserId = UserAuthenticator.CurrentUserId,
                        LisOnlineUserName = null,
                        Location = LocationType.ExpressLIS
                    }));
                }
                catch (Exception ex)
                {
                    // On failure the method returns early, so RaiseRequisitionsModified is not
                    // raised for a cancel that did not complete.
                    LISLogger.WriteErrorLog(ex);
                    SplashHelper.CloseSplash(true);
                    ShowAddFailedMessage();
                    return;
                }
            }

            RaiseRequisitionsModified();
            SplashHelper.CloseSplash(true);
        }
    }
}
