/*
 * Runs the order results inquiry grid on this form. The search dialog adds order ids to a loaded
 * set, capped by a limit for the current test type, and then refreshes the grid. Rows the grid
 * reports are queued on a load manager. Orders with no patient code that are selected are queued
 * again with priority, and the grid is refreshed once that work finishes. Fetching details builds
 * OrderDTOs with attached standard and microbiology results, filtered one way when a default
 * patient is set and another way when it is not.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        /// <summary>
        /// Copies the ids and the four flags into a query state object, with this form, and runs
        /// its QueryPendingOrUnreleased on a thread-pool thread. The task is returned without being
        /// awaited, so the caller sees any exception it raises.
        /// </summary>
        public Task<bool> ValidateOrdersAsync(
            IEnumerable<int> orderIds,
            bool includePending, bool includeUnreleased,
            bool includeAmended, bool includeRejected)
        {
            var taskLoadData = Task.Run(new PendingOrdersQueryState
            {
                Form = this, OrderIds = orderIds,
                IncludePending = includePending, IncludeUnreleased = includeUnreleased,
                IncludeAmended = includeAmended, IncludeRejected = includeRejected
            }.QueryPendingOrUnreleased);
            return taskLoadData;
        }

        private Task<bool> CanLoadOrdersAsync(IEnumerable<int> orderIds)
        {
            // Same pattern as ValidateOrdersAsync: a closure object holds the form and ids, and
            // its HasTestReleased runs on the thread pool.
            return Task.Run(new BackgroundValidationClosure { Form = this, OrderIds = orderIds }.HasTestReleased);
        }

        private void HandleRowSelected(object sender, RowselectedEventArgs e)
        {
            var countRow = e.RowCount;
            // Some columns need exactly one selected row, and others only need at least one.
            var dataAvailable = countRow == 1;
            var rowSelected = countRow > 0;
            var selectedList = e.ListDto.Cast<OrderDTO>().ToList();
            // A row whose PatientCode is null or empty is treated as not yet loaded. Its results
            // are not shown now; its id is queued with priority instead.
            var selectedItem = selectedList.Where(c => string.IsNullOrEmpty(c.PatientCode)).ToList();
            if (selectedItem.Any())
            {
                // Example: selected ids 3 and 7 without codes and 5 with a code give a priority
                // list of [7, 3], and results are shown right away for 5 only.
                var rowIndex = selectedItem.Select(c => c.Id).OrderByDescending(c => c).ToList();
                // The continuation runs on the synchronization context that is current when this
                // handler runs, so DisplayOrders refreshes the grid after the priority load,
                // whatever its outcome.
                var taskSetPriority = loadDataManager.AddToLoadWithPriority(
                    rowIndex,
                    loadCancellation.Token).ContinueWith(
                        (r) => DisplayOrders(null, selectedItem),
                TaskScheduler.FromCurrentSynchronizationContext());
            }
            ToggleColumns(rowSelected, dataAvailable);
            // When nothing is selected, every result tab is hidden and its grid cleared, rather
            // than showing an empty result set.
            if (rowSelected) DisplayOrderResults(selectedList.Except(selectedItem));
            else ResetTabs();
        }

        private void QueueRowIdsForLoad(object sender, VirtualServerModeRowsTaskResult e)
        {
            var ids = new List<int>();
            foreach (var id in e.Rows)
            {
                // Rows that are not OrderDTO are skipped, so only order ids reach the load
                // manager.
                if (id is OrderDTO orderDto) ids.Add(orderDto.Id);
            }
            loadDataManager.AddToLoad(ids);
        }

        protected virtual IEnumerable<OrderDTO> FetchOrderDetails(IEnumerable<int> orderEntryDetailIds)
        {
            // The ids are materialized once because three service calls use them.
            var cleanOrderEntryDetailIds = orderEntryDetailIds.ToList();
            using (IOrderServices orderService = providerService.Create<OrderServices>())
            using (var inquiryService = providerService.Create<InquiryService>())
            {
                var orderResultsQuery = orderService.GetOrderResults(cleanOrderEntryDetailIds);

                // Code for Result
                var listOrderResult = orderResultsQuery.Select(c => new OrderDTO
                {
                    Id = c.Id,
                    PatientCode = c.PatientCode,
                    Comments = c.ReportComment,
                }).ToList();

                // When defaultPatientId has a value, results are kept by visibility; otherwise
                // they are kept by whether their type is included. The same rule applies to the
                // standard results below.
                var listOrderMicro = defaultPatientId.HasValue
                   ? inquiryService.GetMicroResult(cleanOrderEntryDetailIds).Where(IsMicrobiologyResultVisible).ToList()
                   : inquiryService.GetMicroResult(cleanOrderEntryDetailIds).Where(IsMicrobiologyTypeIncluded).ToList();

                var listResult = defaultPatientId.HasValue
                   ? inquiryService.GetResult(cleanOrderEntryDetailIds).Where(IsOrderResultVisible).ToList()
                   : inquiryService.GetResult(cleanOrderEntryDetailIds).Where(IsOrderResultTypeIncluded).ToList();
                // Each order gets the microbiology results whose OrderEntryDetailId equals its Id
                // and the standard results whose OrderId equals its Id. Orders with no match get
                // empty lists, not null.
                foreach (var item in listOrderResult)
                {
                    item.MicrobiologyResults = listOrderMicro.Where(c => c.OrderEntryDetailId == item.Id).ToList();
                    item.Results = listResult.Where(c => c.OrderId == item.Id).ToList();
                }
                // Endcode for Result
                return listOrderResult;
            }
        }

        protected virtual void DisplayOrders(object token, IEnumerable<OrderDTO> orders)
        {
            // Both parameters are ignored; the whole grid view is refreshed through the form's
            // UI-thread invoke helper.
            InvokeOnUiThread3(() => RefreshGridView());
        }

        private void ToggleColumns(bool rowSelected, bool dataAvailable)
        {
            // Three columns show whenever any row is selected, and the column after them shows
            // only for a single row.
            orderGrid.SetColumnsVisibility(rowSelected, new[]
            {
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210373)
            });
            orderGrid.SetColumnsVisibility(dataAvailable, new[] { ResourceStrings.GetString2(210516) });
        }

        private void ResetTabs()
        {
            // All six tabs are hidden and all six grids cleared; pathology has two grids.
            standardTab.PageVisible = false;
            microbiologyTab.PageVisible = false;
            toxicologyTab.PageVisible = false;
            alphaMicrobiologyTab.PageVisible = false;
            pathologyTab.PageVisible = false;
            immunologyTab.PageVisible = false;
            toxicologyGrid.Clear();
            alphaMicrobiologyGrid.Clear();
            pathologyGrid.Clear();
            pathologyGrid2.Clear();
            standardGrid.Clear();
            microbiologyGrid.Clear();
        }

        private void OnSearchClicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
            var orderStatus = OrderStatus.All;
            var billingStatus = BillingStatus.All;
            var billingType = BillingType.All;
            var caption = LIS.Properties.Resources.ResultsInquiry;
            using (var searchForm = new OrderEntryForm2(orderStatus, billingStatus, billingType, testType, OrderSearchFilter.None, false, null, caption, null, PermissionFlags2.FullAccess, null))
            {
                // The splash is closed before the modal search dialog opens, so it does not cover
                // the dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(searchForm, this);
                var selectedIds = searchForm.SelectedOrderIds.ToArray();
                // Ids that are already loaded are dropped. If the dialog returns nothing, the
                // method exits before the limit check and the second splash.
                var newIds = selectedIds.Except(loadedOrderIds).ToList();
                if (!selectedIds.Any()) return;

                var maxAllowed = GetMaxAllowedOrders();
                // Example: a limit of 100 with 95 loaded and 8 new ids gives remaining 5. The
                // warning shows, and only the first 5 new ids are added. If remaining is zero or
                // negative, Take yields nothing.
                var remaining = maxAllowed - loadedOrderIds.Count;
                if (remaining < newIds.Count)
                {
                    MessageDialogs.ShowMessage(
                        string.Format(LIS.Properties.Resources.ResultEntryAlertLoadOrderRestrictionFormat, maxAllowed),
                        ReviewStage.Draft,
                        MessageBoxButtons.OK,
                        "",
                        this);
                }

                var idsToLoad = newIds.Take(remaining);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
                foreach (var id in idsToLoad)
                {
                    loadedOrderIds.Add(id);
                }
                // Refreshing the view makes the grid query again, now including the newly added
                // ids.
                RefreshGridView();
                SplashHelper.CloseSplash(true);
            }
        }

        private void OnProcessReportsClicked(object sender, EventArgs e)
        {
            // Processing reports does the same thing as printing.
            OnPrintClicked(sender, e);
        }

        private void RefreshGridView()
        {
            orderGrid.GetGridView().RefreshData();
        }

        private int GetMaxAllowedOrders()
        {
            switch (testType)
            {
                case TestType.Standard:
                case TestType.Immunology:
                    return orderLimits.StandardMaxAllowedOrdersResultInquiry;
                case TestType.Microbiology:
                    // Microbiology is held to the smaller of its two limits. For example, limits
                    // of 200 and 150 give 150.
                    return Math.Min(orderLimits.AlphaMicrobiologyMaxAllowedOrdersResultInquiry, orderLimits.MicrobiologyMaxAllowedOrdersResultInquiry);
                case TestType.Toxicology:
                case TestType.ToxicologyConfirmation:
                    return orderLimits.ToxicologyMaxAllowedOrdersResultInquiry;
                case TestType.Pathology:
                    return orderLimits.PathologyMaxAllowedOrdersResultInquiry;
                default:
                    // Test types not listed above share this fixed limit.
                    return 5000;
            }
        }
    }
}
