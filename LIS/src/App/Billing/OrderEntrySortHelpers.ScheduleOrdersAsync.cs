/*
 * Lets the user choose a recurrence in a dialog, then applies that schedule to each given standing
 * order on a background thread while a progress splash is shown. One BatchSelection holds the
 * recurrence, occurrence value, both services and the action-log metadata, and every per-order
 * closure shares it. The filter panel is refreshed only after an OK result.
 */
using DevExpress.XtraSplashScreen;
using LIS.Enums;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        private async Task ScheduleOrdersAsync(List<StandingOrderDTO> orders)
        {
            // The splash covers the time spent building the editor and is closed before the modal
            // dialog opens.
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395325), false, false, ParentFormState.Unlocked);
            using (RecurrenceEditor editor = new RecurrenceEditor(null, null, null, true, TaskSchedulerType.Default))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(editor, reportGrid.Options) == DialogResult.OK)
                {
                    BatchSelection selection = new BatchSelection();
                    selection.Recurrence = editor.GetRecurrenceValues();
                    selection.Occurrences = editor.ParseRegenValue();
                    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308262), false, false, ParentFormState.Unlocked);
                    // For example, three orders give a range of 1 to 3, and ResetSplash runs once
                    // after each order.
                    SplashHelper.SetProgressRange(1, orders.Count);

                    // Both services are disposed when this block ends, so every closure's work
                    // must finish inside it.
                    using (selection.Service = providerService.Create<StandingOrderService>())
                    using (selection.BillingService = providerService.Create<BillingStandingOrderService>())
                    {
                        selection.ActionLog = new ActionLogMetadata
                        {
                            UserId = UserAuthenticator.CurrentUserId,
                            Location = LocationType.StandingOrders
                        };

                        foreach (StandingOrderDTO order in orders)
                        {
                            ScheduleUpdateClosure update = new ScheduleUpdateClosure { State = selection, StandingOrder = order };
                            // Each task is awaited before the next one starts, so orders are
                            // applied one at a time in list order and the UI thread stays free.
                            await Task.Run(new Action(update.ApplyScheduleChange));
                            SplashHelper.ResetSplash();
                        }
                    }

                    RefreshFilterPanel();
                }

                // This runs after both OK and cancel.
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
