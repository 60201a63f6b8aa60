/*
 * Loads order rows and their results for the order grid and keeps the set of selected orders in
 * step with a call-order dialog. When the virtual server-mode grid reports fetched rows, their
 * order ids go to orderLoader; LoadOrders builds order models with microbiology and standard
 * results for those ids and attaches matching call rules from callOrderResults; ShowOrders hands
 * the models to a GridRefresher through InvokeOnUiThread3. callOrderResults is shared state: the
 * select handler replaces it, and later LoadOrders calls read it. Other members set toolbar item
 * visibility, hide and clear the result tabs, and run order checks on thread-pool tasks.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CallOrderResultDTO = MIVITIX.Core.DataTransferObjects.Results.CallOrderResultDTO;
using OrderEntryResultDTO = MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderResultDTO;

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        /// <summary>
        /// Collects the ids of rows in the fetched batch that are OrderDTO instances; rows of any
        /// other type are skipped, and an empty batch passes an empty list to AddToLoad.
        /// </summary>
        private void OnVirtualRowsLoaded(
          object sender,
          VirtualServerModeRowsTaskResult e)
        {
            List<int> allOrders = new List<int>();
            foreach (object row in e.Rows)
            {
                OrderDTO orderDto = row as OrderDTO;
                if (orderDto != null)
                    allOrders.Add(orderDto.Id);
            }
            this.orderLoader.AddToLoad(allOrders);
        }

        /// <summary>
        /// Builds one OrderDTO per order header returned for the ids, filling Id, PatientCode and
        /// Comments (from ReportComment), then attaches result lists and call-rule text. The header
        /// query is turned into a list inside the using block, so the returned models do not depend
        /// on the service that is disposed when the block ends.
        /// </summary>
        protected virtual IEnumerable<OrderDTO> LoadOrders(IEnumerable<int> ordersToLoad)
        {
            List<int> ordersIdsList = ordersToLoad.ToList<int>();
            using (IOrderServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
            {
                IQueryable<OrderEntryResultDTO> orderResults = service.GetOrderResults(ordersIdsList);
                List<OrderDTO> ordersModel = orderResults.Select<OrderEntryResultDTO, OrderDTO>(orderResult => new OrderDTO
                {
                    Id = orderResult.Id,
                    PatientCode = orderResult.PatientCode,
                    Comments = orderResult.ReportComment
                }).ToList<OrderDTO>();
                // Both result sets are fetched once for the whole id list and then split per order
                // in memory by the matcher predicates below.
                List<OrderMicrobiologyResultDTO> orderMicrobiologyResultDtoList = this.inquiryService.GetMicroResult(ordersIdsList).ToList<OrderMicrobiologyResultDTO>();
                List<OrderResultDTO> orderResultDtoList = this.inquiryService.GetResult(ordersIdsList).ToList<OrderResultDTO>();
                foreach (OrderDTO orderDto in ordersModel)
                {
                    OrderResultMatcher orderMatcher = new OrderResultMatcher();
                    orderMatcher.Order = orderDto;
                    // Assigns the microbiology results that pass the matcher for this order; the
                    // loop below sets call rules only on those that also pass IsInCallOrders, and
                    // leaves the rest as they are.
                    orderMatcher.Order.MicrobiologyResults = orderMicrobiologyResultDtoList.Where<OrderMicrobiologyResultDTO>(new Func<OrderMicrobiologyResultDTO, bool>(orderMatcher.MatchesMicrobiology)).ToList<OrderMicrobiologyResultDTO>();
                    foreach (OrderMicrobiologyResultDTO microbiologyResult in orderMatcher.Order.MicrobiologyResults.Where<OrderMicrobiologyResultDTO>(new Func<OrderMicrobiologyResultDTO, bool>(this.IsInCallOrders)))
                    {
                      MicrobiologyClosure microbiologyMatcher = new MicrobiologyClosure();
                      microbiologyMatcher.Microbiology = microbiologyResult;
                      List<CallOrderResultDTO> matchingCalls = this.callOrderResults.Where<CallOrderResultDTO>(new Func<CallOrderResultDTO, bool>(microbiologyMatcher.MatchesCallResult)).ToList<CallOrderResultDTO>();
                      microbiologyMatcher.Microbiology.CallRules = matchingCalls;
                      // Matched calls are grouped by CreateCallRuleKey, each group gives one name
                      // via GetCallRuleName, and the names are joined with the separator from
                      // resource string 6230. For example, three matching calls where two share a
                      // key give two names. No matching calls give an empty string.
                      microbiologyMatcher.Microbiology.CallRuleNameFormatted = string.Join(ResourceStrings.GetString2(6230), matchingCalls.GroupBy<CallOrderResultDTO, CallRoute<int, string>>(new Func<CallOrderResultDTO, CallRoute<int, string>>(DelegateCache.Instance.CreateCallRuleKey)).Select<IGrouping<CallRoute<int, string>, CallOrderResultDTO>, string>(new Func<IGrouping<CallRoute<int, string>, CallOrderResultDTO>, string>(DelegateCache.Instance.GetCallRuleName)));
                    }
                    // Standard results get the same treatment, but their call text groups by
                    // CreateCallRuleGroupKey and names each group with GetCallGroupName instead of
                    // the rule-level key and name used for microbiology.
                    orderMatcher.Order.Results = orderResultDtoList.Where<OrderResultDTO>(new Func<OrderResultDTO, bool>(orderMatcher.MatchesResult)).ToList<OrderResultDTO>();
                    foreach (OrderResultDTO calledResult in orderMatcher.Order.Results.Where<OrderResultDTO>(new Func<OrderResultDTO, bool>(this.ContainsCallResult)).ToList<OrderResultDTO>())
                    {
                      CallResultMatcher resultMatcher = new CallResultMatcher();
                      resultMatcher.Result = calledResult;
                      List<CallOrderResultDTO> matchingCalls = this.callOrderResults.Where<CallOrderResultDTO>(new Func<CallOrderResultDTO, bool>(resultMatcher.MatchesCall)).ToList<CallOrderResultDTO>();
                      resultMatcher.Result.CallRules = matchingCalls;
                      resultMatcher.Result.CallRuleNameFormatted = string.Join(ResourceStrings.GetString2(6230), matchingCalls.GroupBy<CallOrderResultDTO, CallRoute<int, string>>(new Func<CallOrderResultDTO, CallRoute<int, string>>(DelegateCache.Instance.CreateCallRuleGroupKey)).Select<IGrouping<CallRoute<int, string>, CallOrderResultDTO>, string>(new Func<IGrouping<CallRoute<int, string>, CallOrderResultDTO>, string>(DelegateCache.Instance.GetCallGroupName)));
                    }
                }
                return ordersModel;
            }
        }

        /// <summary>
        /// The orders and this form are captured in a GridRefresher, and its RefreshGrid is passed
        /// to InvokeOnUiThread3 rather than run directly on the calling thread.
        /// </summary>
        protected virtual void ShowOrders(object sender, IEnumerable<OrderDTO> ordersToDisplay)
        {
            this.InvokeOnUiThread3(new Action(new GridRefresher()
            {
                Orders = ordersToDisplay,
                Form = this
            }.RefreshGrid));
        }

        private void ValidateOrders(
          bool editEnabled,
          bool reprintEnabled,
          List<OrderDTO> orders)
        {
            // The first item needs both editEnabled and viewMode Inactive; the non-short-circuit &
            // on two bools gives the same result as &&.
            this.mainGridLoader.SetBarItemVisibility((this.viewMode == CallOrderMode.Inactive & editEnabled) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never, new string[1]
            {
        ResourceStrings.GetString2(256882)
            });
            this.mainGridLoader.SetBarItemVisibility((editEnabled) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never, new string[3]
            {
        ResourceStrings.GetString2(210307),
        ResourceStrings.GetString2(210336),
        ResourceStrings.GetString2(210373)
            });
            this.mainGridLoader.SetBarItemVisibility((reprintEnabled) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never, new string[1]
            {
        ResourceStrings.GetString2(210516)
            });
            // Counts distinct client ids among the orders. Orders of clients 5, 5 and 7 form two
            // groups, so the last item is hidden; an empty list forms zero groups and also hides
            // it.
            bool singleClient = orders.GroupBy<OrderDTO, int>(new Func<OrderDTO, int>(DelegateCache.Instance.GetOrderClientId)).Count<IGrouping<int, OrderDTO>>() == 1;
            this.mainGridLoader.SetBarItemVisibility((editEnabled & singleClient) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never, new string[1]
            {
        ResourceStrings.GetString2(256945)
            });
        }

        /// <summary>
        /// Hides all seven result tab pages and clears the grid behind each one.
        /// </summary>
        private void ClearPages()
        {
            this.callOrdersTabPage.PageVisible = false;
            this.microbiologyTabPage.PageVisible = false;
            this.toxicologyTabPage.PageVisible = false;
            this.standardTestsTabPage.PageVisible = false;
            this.pathologyTabPage.PageVisible = false;
            this.generalTabPage.PageVisible = false;
            this.pendingResultsTabPage.PageVisible = false;
            this.callOrderGrid.Clear();
            this.microbiologyGrid.Clear();
            this.toxicologyGrid.Clear();
            this.standardTestsGrid.Clear();
            this.pathologyGrid.Clear();
            this.generalResultsGrid.Clear();
            this.pendingResultsGrid.Clear();
        }

        /// <summary>
        /// Runs PendingOrdersQuery.Query on the thread pool with the given ids and filter flags;
        /// the query gets this form, and the task's bool is whatever Query returns.
        /// </summary>
        public Task<bool> CheckOrdersAsync(
          IEnumerable<int> orderIds,
          bool onlyPending,
          bool onlyUnreleased,
          bool includeTests,
          bool includeArchived)
        {
            return Task.Run<bool>(new Func<bool>(new PendingOrdersQuery()
            {
                Form = this,
                OrderIds = orderIds,
                OnlyPending = onlyPending,
                OnlyUnreleased = onlyUnreleased,
                IncludeTests = includeTests,
                IncludeArchived = includeArchived
            }.Query));
        }

        /// <summary>
        /// Same pattern as CheckOrdersAsync, but runs DataLoadClosure.HasTestReleased for the given
        /// ids.
        /// </summary>
        private Task<bool> RunCheckAsync(IEnumerable<int> orderIds) =>
          Task.Run<bool>(new Func<bool>(new DataLoadClosure()
          {
              Form = this,
              OrderIds = orderIds
          }.HasTestReleased));

        /// <summary>
        /// Opens the call-order dialog and, on OK, takes its call results as the new
        /// callOrderResults and makes selectedOrderIds match the orders those calls reference.
        /// </summary>
        private void OnSelectOrdersClicked(
          object sender,
          EventArgs e)
        {
            IdSetFilter removedOrdersFilter = new IdSetFilter();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
            using (CallOrderForm callEditForm = CallOrderForm.CreateDefault())
            {
                // The splash covers only the dialog's creation and is closed before the dialog is
                // shown; a non-OK result leaves callOrderResults and the selection untouched.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(callEditForm, this) != DialogResult.OK)
                    return;
                this.callOrderResults = callEditForm.CallOrderResults;
                // Example: with selected {1, 2, 3} and distinct call order ids {2, 3, 4},
                // newOrderIds is {4} and the removed ids are {1}. The selection becomes {2, 3}
                // here and {2, 3, 4} after the loop below.
                int[] callOrderIds = this.callOrderResults.Select<CallOrderResultDTO, int>(new Func<CallOrderResultDTO, int>(DelegateCache.Instance.GetCallOrderId)).Distinct<int>().ToArray<int>();
                List<int> newOrderIds = callOrderIds.Except<int>(selectedOrderIds).ToList<int>();
                removedOrdersFilter.Ids = this.selectedOrderIds.Except<int>(callOrderIds).ToList<int>();
                // removedOrdersFilter holds the ids that are no longer referenced, and its
                // ContainsId serves as the removal predicate.
                this.selectedOrderIds.RemoveWhere(new Predicate<int>(removedOrdersFilter.ContainsId));
                // An empty call list ends here, after the removal above and a grid refresh.
                if (!callOrderIds.Any<int>())
                {
                    this.RefreshGridView();
                    return;
                }
                // A second splash stays open while the new ids are added and the grid view
                // refreshes, and it closes at the end.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
                foreach (int orderId in newOrderIds)
                {
                    this.selectedOrderIds.Add(orderId);
                }
                this.RefreshGridView();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The refresh button reloads through LoadGridsAsync.
        /// </summary>
        private void OnRefreshClicked(object sender, EventArgs e) => this.LoadGridsAsync();

        /// <summary>
        /// Calls RefreshData on the main grid view so it shows the current selection after
        /// selectedOrderIds changes.
        /// </summary>
        private void RefreshGridView() => this.mainGridLoader.GetGridView().RefreshData();
    }
}
