/*
 * Lets the user edit the cases, documents or recurrence schedule of the standing orders selected
 * in the grid. Each flow shows a splash while data loads, closes it before a modal picker or
 * editor opens, and stops if the dialog is not confirmed with OK. Otherwise it shows a new splash,
 * runs the service calls on a background task, refreshes the filter panel and closes the splash.
 * All three flows read `providerService` and `reportGrid.Options` from the rest of the class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using System;
using System.Windows.Forms;
using LIS.Enums;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        /// <summary>
        /// Opens a case picker for the selected standing orders and saves the chosen case ids to
        /// them.
        /// </summary>
        public async void ExportAllSchedulings()
        {
            // Copied to a list once, because the selection is checked with Any, Count, First and
            // Select below.
            var standingOrders = GetSelectedOrders().ToList();
            if (!standingOrders.Any())
                return;

            var uniqueStandingOrder = standingOrders.Count() == 1;

            using var standingOrderService = providerService.Create<StandingOrderService>();

            // With exactly one order, the picker starts from that order's current cases, so the
            // returned list is the whole edited set. With several orders it starts empty; for
            // example, three selected orders send their three ids along with whatever cases were
            // picked.
            IEnumerable<int> selectedValues = uniqueStandingOrder
                ? standingOrders.First().Cases
                : Enumerable.Empty<int>();

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false, ParentFormState.Locked);
            using (var caseGridForm = await CaseGridForm.CreateAsync(selectedValues))
            {
                // Closed before the modal picker is shown so the splash does not cover it. On
                // cancel the method returns here with the splash already closed.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(caseGridForm, reportGrid.Options);
                if (caseGridForm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                // Copied to a list while the picker still exists, since the using block disposes
                // it right after.
                selectedValues = caseGridForm.GetCaseIds().ToList();
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(393521), false, false, ParentFormState.Locked);
            // One order goes through UpdateCases with its id; several orders go through AddCases
            // with all of their ids.
            if (uniqueStandingOrder)
            {
                await Task.Run(() => standingOrderService.UpdateCases(standingOrders.First().Id, selectedValues.ToList()));
            }
            else
            {
                await Task.Run(() => standingOrderService.AddCases(standingOrders.Select(s => s.Id).ToList(), selectedValues.ToList()));
            }

            // Refreshed after the save has finished so the grid shows the new data before the
            // splash closes.
            RefreshFilterPanel();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Same flow as ExportAllSchedulings, but it edits document ids through DocumentPickerForm
        /// and the document service methods.
        /// </summary>
        public async void ExportAllDocumentSchedulings()
        {
            var standingOrders = GetSelectedOrders().ToList();
            if (!standingOrders.Any())
                return;

            var uniqueStandingOrder = standingOrders.Count() == 1;

            using var standingOrderService = providerService.Create<StandingOrderService>();

            IEnumerable<int> selectedValues = uniqueStandingOrder
                ? standingOrders.First().Documents
                : Enumerable.Empty<int>();

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Locked);
            using (var documentPickerForm = new DocumentPickerForm())
            {
                // The picker is loaded with the single order's current documents, or with an empty
                // set when several orders are selected.
                await documentPickerForm.LoadDataByIds(selectedValues);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(documentPickerForm, reportGrid.Options);
                if (documentPickerForm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                selectedValues = documentPickerForm.GetAllPickerIds().ToList();
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391368), false, false, ParentFormState.Locked);
            if (uniqueStandingOrder)
            {
                await Task.Run(() => standingOrderService.UpdateDocuments(standingOrders.First().Id, selectedValues.ToList()));
            }
            else
            {
                await Task.Run(() => standingOrderService.AddDocuments(standingOrders.Select(s => s.Id), selectedValues));
            }

            RefreshFilterPanel();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Edits one order's recurrence, then updates the billing side's future requisitions to
        /// match it.
        /// </summary>
        private async Task EditScheduleAsync(StandingOrderDTO standingOrder)
        {
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395325), false, false, ParentFormState.Locked);
            var schedule = standingOrder.Schedule;
            using (var scheduleDialog = new RecurrenceEditor(new int?(), null, new DateTime?(), true, TaskSchedulerType.Default))
            {
                // An order without a schedule leaves the editor at the defaults it was built with.
                if (schedule != null)
                {
                    scheduleDialog.PopulateFromRecurrenceValues(schedule.Recurrence, schedule.NotifyBeforeTime);
                }

                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(scheduleDialog, reportGrid.Options) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308262), false, false, ParentFormState.Locked);
                // Both values are read before the using block disposes the editor.
                var recurrence = scheduleDialog.GetRecurrenceValues();
                var occurrences = scheduleDialog.ParseRegenValue();

                using (var standingOrderService = providerService.Create<StandingOrderService>())
                using (var billingStandingOrderService = providerService.Create<BillingStandingOrderService>())
                {
                    // The schedule is saved before the requisition update inside the same task, so
                    // the billing update works from the new schedule.
                    await Task.Run(() =>
                    {
                        standingOrderService.UpdateSchedule(standingOrder, recurrence, occurrences, new MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.ActionLogMetadata { UserId = UserAuthenticator.CurrentUserId, Location = MIVITIX.Core.Shared.Enums.LocationType.StandingOrders });
                        // Only billing entries whose Id matches the edited order are passed on.
                        billingStandingOrderService.UpdateFutureRequisitionFromStandingOrders(billingStandingOrderService.GetAll().Where(x => x.Id == standingOrder.Id).ToList());
                    });
                }

                RefreshFilterPanel();
            }

            // Reached on success only; a cancelled dialog returns earlier, after the splash was
            // already closed.
            SplashHelper.CloseSplash(true);
        }
    }
}
