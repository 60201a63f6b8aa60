/*
 * Builds the call-order list for the billing screen. It takes active calls with no CallTime, drops
 * those whose orders the concurrency service reports, deletes calls that have no results, and
 * applies the optional priority, client and unit filters. It then keeps the orders the permission
 * filter returns in pendingOrders and reloads the CallOrders grid. Each early exit shows a message
 * dialog and leaves pendingOrders empty, because the method clears that list first.
 */
using AutoMapper;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Properties;
using NLog;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CallOrderPresenter
    {
        public async Task LoadCallsAsync(List<string> labels, List<int> callIds, List<int> resultIds)
        {
            // Cleared first so that every exit path leaves no orders from an earlier load.
            pendingOrders.Clear();

            // The query is deferred, so each later Any, Select or ToList runs it again against the
            // database with all filters added so far.
            IQueryable<MIVITIX.Core.Domain.Data.Entities.Rules.Calls.Call> calls = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Rules.Calls.Call>().GetActives();
            calls = calls.Where(c => c.CallTime == null);

            // RefreshLocks runs on a worker thread while the call ids are read, and is waited on
            // before the concurrency service is asked which orders to exclude.
            runningTask = Task.Run(() => RefreshLocks());

            List<int> callsIds = calls.Select((call) => call.Id).ToList();

            if (!runningTask.IsCompleted)
                runningTask.Wait();

            List<int> orderIds = concurrencyService.RetrieveOrderIdsFromCalls<MIVITIX.Core.Domain.Data.Entities.Rules.Calls.Call>(callsIds).ToList();
            // Calls whose OrderId is in the list returned for these call ids are excluded.
            calls = calls.Where(call => !orderIds.Contains(call.OrderId));

            // Calls with no ResultsToCall are deleted and committed. If the delete fails, the
            // error is only logged, and those calls are still filtered out below.
            if (calls.Any(call => !call.ResultsToCall.Any()))
            {
                try
                {
                    foreach (MIVITIX.Core.Domain.Data.Entities.Rules.Calls.Call emptyCall in calls.Where(call => !call.ResultsToCall.Any()).ToArray())
                        unitOfWork.Delete(emptyCall);

                    unitOfWork.Commit(true);
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex, "");
                }

                calls = calls.Where(call => call.ResultsToCall.Any());
            }

            // No calls remain after the exclusions, so the user is told and nothing else changes.
            if (!calls.Any())
            {
                DialogResult dialogResult11 = MessageDialogs.ShowMessage(Resources.NoPendingCallsOrAllLocked, ReviewStage.Draft, MessageBoxButtons.OK, "", (Form)context);
                return;
            }


            // Keeps calls whose order Priority equals one of the labels. An empty list applies no
            // filter.
            if (labels.Any())
                calls = calls.Where(call => labels.Any(priority => call.Order.Priority == priority));

            if (callIds != null)
            {
                if (callIds.Any())
                    calls = calls.Where(call => callIds.Contains(call.Order.PatientClientId));
            }

            if (resultIds != null && resultIds.Any())
            {
                // An order with no room, or with a room that has no UnitId, is compared as 0. For
                // example, resultIds {0, 5} keeps calls in unit 5 and calls without a unit.
                calls = calls.Where(call =>
                    resultIds.Contains(call.Order.PatientRoom != null && call.Order.PatientRoom.UnitId.HasValue
                        ? call.Order.PatientRoom.UnitId.Value
                        : 0));
            }

            if (!calls.Any())
            {
                DialogResult dialogResult11 =
                    MessageDialogs.ShowMessage(
                        Resources.CallFilterEmptyValues
                        , ReviewStage.Draft
                        , MessageBoxButtons.OK
                        , ""
                        , (Form)context
                    );
                return;
            }

            callsIds = calls.Select(s => s.Id).ToList();
            // Only the calls that passed every filter are given to UnlockCalls.
            UnlockCalls(callsIds);

            // GroupBy on OrderId gives each order once, even when it has several calls.
            List<int> orderIdList =
                calls
                .GroupBy(call => call.OrderId).Select(s => s.Key)
                .ToList();

            IEnumerable<int> keys = orderIdList.Where(id => !pendingOrders.Any(order => order.Id == id));

            Task<ICollection<CallOrderDTO>> task =
                    Task.Run(() => FilterCallsByPermissionAsync(keys));

            // The continuation runs on the UI synchronization context, so the dialog and the
            // pendingOrders updates happen on the form's thread.
            bool loaded = await task.ContinueWith((tasCalls) =>
            {
                if (!tasCalls.Result.Any())
                {
                    DialogResult dialogResult1 = MessageDialogs.ShowMessage(
                        "No puede entrar a la llamada", ReviewStage.Draft, MessageBoxButtons.OK, "", (Form)context);
                    return false;
                }

                foreach (CallOrderDTO order in tasCalls.Result)
                    pendingOrders.Add(order);

                return true;
            }, TaskScheduler.FromCurrentSynchronizationContext());

            if (!loaded)
                return;

            // isRunning stays true while the grid is reloaded and cleared, and goes back to false
            // before the row-selected handler runs.
            isRunning = true;
            CallOrders.LoadOrders(pendingOrders);
            CallOrders.ClearSelection6();
            CallOrders.RefreshDataSource();
            ResetCallOrderResults();
            isRunning = false;
            OnOrderRowSelected(CallOrders, new RowselectedEventArgs());
        }
    }
}
