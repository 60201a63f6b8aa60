/*
 * Loads patient order results asynchronously for a result-entry form, at startup, on grid
 * selection changes and on closing. A selection change queues the unloaded result ids with
 * priority behind a splash screen, then refreshes the status label, the buttons and order handling
 * from the selected rows. Startup collects every order's result id and hands them to
 * ProcessIdsAsync, which checks each matching order and then runs LoadResultsAsync with copies of
 * SelectedIds and FilteredIds. Background work uses CancelSource's token, and closing cancels that
 * source once the user confirms or there are no changes.
 */
namespace App.Billing {

    using DevExpress.XtraSplashScreen;
    using MIVITIX.LIS.Logging.NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;


    internal partial class ResultEntryForm3 : ScannerForm {

        /// <summary>
        /// Incremented on every selection change; a handler that awaited a load compares its
        /// captured value with this field to drop results from a selection that has since been
        /// replaced.
        /// </summary>
        private int selectionRequestVersion;

        protected virtual async void OnGridSelectionChangedAsync(object sender, SelectedRowsEventArgs e) {
            int selectedCount = e.SelectedRows;
            int version = ++selectionRequestVersion;
            List<PatientOrder> rows = OrderData.GetSelectedRowObjects<PatientOrder>().ToList();
            // Keeps only rows whose results are not loaded yet and sorts their result ids in
            // descending order before queuing them.
            List<int> ids = rows
                .Where(DelegateCache.Instance.ResultNotLoaded)
                .Select(DelegateCache.Instance.ResultIdOf)
                .OrderByDescending(DelegateCache.Instance.IdentityInt)
                .ToList();
            if (ids.Any()) {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394171), false, false, ParentFormState.Unlocked);
                try {
                    // The finally block closes the splash even when this await throws, including
                    // on cancellation.
                    await ResultLoader3.AddToLoadWithPriority(ids, CancelSource.Token);
                }
                finally {
                    SplashHelper.CloseSplash(true);
                }
                // Checked only after an await: if the handler captured 3 and the field is now 4, a
                // newer selection is running, so this call returns and leaves the UI update to
                // that handler.
                if (version != selectionRequestVersion) {
                    return;
                }
            }
            statusLabel.Visible = rows.Any(DelegateCache.Instance.ResultsAnyLocked);
            UpdateSelectionState(rows);
            OnOrdersChanged(selectedCount > 0, rows);
            // Both buttons are enabled only while at least one row is selected.
            MinusOrderButton.Enabled = EditOrderButton.Enabled = selectedCount > 0;
        }

        protected async void InitializeAsync() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396920), false, false, ParentFormState.Unlocked);
            List<int> ids = OrderDataSource.Select(DelegateCache.Instance.ResultIdFrom).ToList();
            await ProcessIdsAsync(ids);
            SplashHelper.CloseSplash(true);
        }

        protected async Task LoadResultsAsync(IEnumerable<int> ids, IEnumerable<int> loadedIds, IEnumerable<int> pendingIds) {
            ContainsIdFilterBuilder filter = new ContainsIdFilterBuilder();
            filter.Synchronizer = this;
            filter.Ids = ids;
            try {
                // Both lists are replaced, not merged. ProcessIdsAsync passes ToList copies, so
                // clearing here cannot empty the sequences that are about to be read back in.
                SelectedIds.Clear();
                SelectedIds.AddRange(loadedIds.ToList());
                FilteredIds.Clear();
                FilteredIds.AddRange(pendingIds.ToList());
                // The filter is built on the thread pool and HasMatchingOrders runs as its
                // continuation. Cancellation arrives as TaskCanceledException, which is logged and
                // not rethrown.
                await Task.Run<ICollection<PatientOrder>>(filter.BuildFilteredOrders, CancelSource.Token)
                    .ContinueWith<bool>(filter.HasMatchingOrders, CancelSource.Token);
            }
            catch (TaskCanceledException ex) {
                LISLogger.WriteErrorLog(ex, null);
            }
        }

        protected async Task FillBatchAsync(Expression<Func<PatientOrder, bool>> predicate) {
            FillBatchClosure batch = new FillBatchClosure();
            batch.Synchronizer = this;
            batch.Filter = predicate;
            try {
                // Skips the load when the data source already holds at least as many orders as the
                // value GetPollIntervalMs returns.
                if (OrderDataSource.Count() >= GetPollIntervalMs()) {
                    return;
                }
                await Task.Run<ICollection<PatientOrder>>(batch.GetMatchingOrders, CancelSource.Token)
                    .ContinueWith<bool>(batch.HasMatchingOrders, CancelSource.Token);
            }
            catch (TaskCanceledException ex) {
                LISLogger.WriteErrorLog(ex, null);
            }
        }

        private async void HandleFormClosing(FormClosingEventArgs e) {
            // Closing is cancelled when any order reports changes and the user does not answer
            // Yes. Otherwise pending work is cancelled once before ExecuteAsync is awaited.
            if (OrderDataSource.Any(DelegateCache.Instance.ResultHasChangesAny)
                && NotificationDialogs.ShowNotification(ItemStyle.Resizable, DialogResult.Yes, this, Array.Empty<object>()) != DialogResult.Yes) {
                e.Cancel = true;
            }
            else {
                if (!CancelSource.IsCancellationRequested) {
                    CancelSource.Cancel();
                }
                await ExecuteAsync();
            }
            // Reached in both branches, so OnClosing sees the final value of e.Cancel.
            OnClosing(e);
        }

        protected virtual async Task ProcessIdsAsync(IList<int> ids) {
            List<int> idList = ids.ToList();
            // BeginUpdate and BeginDataUpdate (BeginUpdate2) hold repainting until all orders are checked and
            // loaded; EndDataUpdate (EndUpdate3) and EndUpdate follow, and they are skipped if LoadResultsAsync throws
            // anything other than TaskCanceledException.
            OrderData.BeginUpdate();
            OrderData.BeginUpdate2();
            foreach (int id in idList) {
                IdMatcher matcher = new IdMatcher();
                matcher.TargetId = id;
                // SingleOrDefault returns null when no order matches and throws if two orders
                // share the id.
                PatientOrder order = OrderDataSource.SingleOrDefault(matcher.MatchesId);
                if (order != null) {
                    CanEditOrder(order);
                }
            }
            await LoadResultsAsync(idList, SelectedIds.ToList(), FilteredIds.ToList());
            OrderData.EndUpdate3();
            OrderData.EndUpdate();
        }
    }
}
