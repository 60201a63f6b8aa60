/*
 * Finds toxicology orders that still have unreleased work, lists each order once per run number,
 * and limits and tracks which order-run pairs the user selects. FindOrders narrows the caller's
 * predicate to orders not in progress, loads them through the order services, then asks the
 * toxicology result services for their open results. Each selected pair is kept in the shared
 * comments collection, which IsOrderSelectable both checks and adds to. Building results is sent
 * through InvokeOnUiThread3, and the default search and the result grid are configured for a
 * read-only, multi-select view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Automapper;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Forms.Orders;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.ExpressBasicForm;
using DevExpress.XtraGrid.Views.Base;
using LinqKit;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        protected override ICollection<PatientOrder> FindOrders(Expression<Func<PatientOrder, bool>> tests)
        {
            var testIds = tests;
            // In-progress orders are always excluded, whatever the caller's predicate allows.
            var isValid = PredicateBuilder.And<PatientOrder>(testIds, x => x.Status != OrderStatus.InProgress);
            // The order predicate is translated by AutoMapper into a predicate over the view DTO,
            // so the filter can run against the order results view.
            var filter = LISMapper.Instance.Mapper.Map<Expression<Func<PatientOrder, bool>>, Expression<Func<OrderResultDTO, bool>>>(isValid);
            using IOrderServices _orderServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderServices>();
            var orders = _orderServices.GetOrderResultsFromView(filter).ProjectTo<OrderResultEntity>(LISMapper.Instance.ConfigurationProvider).ToList();
            using IResultServices _resultsServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultToxicologyServices>();
            // Only ordinary tests count here, not nontest or quality rows, and only those neither
            // released nor cancelled; the grouping gives each order its distinct run numbers.
            var runs = _resultsServices.GetResultByOrderId(orders.Select(x => x.Id), result => result.Type != TestType.Nontest && result.Type != TestType.Quality && !result.Released && !result.Cancelled)
                .GroupBy(x => x.OrderId).Select(x => new { OrderId = x.Key, RunNumbers = x.Select(x => x.RunNumber).Distinct().ToList() }).ToList();

            var list = new List<OrderResultEntity>();
            foreach (var order in orders)
            {
                // An order with no matching results falls back to an empty list, so it drops out
                // of the search results entirely.
                foreach (var runNumber in runs.FirstOrDefault(x => x.OrderId == order.Id)?.RunNumbers ?? new List<int>())
                {
                    // Each run gets its own clone, so an order with runs 1 and 2 appears as two
                    // rows, with RunNumber 1 and 2.
                    var test = (OrderResultEntity)order.Clone();
                    test.RunNumber = runNumber;
                    list.Add(test);
                }
            }

            return list.Cast<PatientOrder>().ToList();
        }

        protected override bool IsOrderSelectable(PatientOrder item)
        {
            // Only rows built by FindOrders carry a run number, so any other order type cannot be
            // selected.
            if (item is not OrderResultEntity selected)
            {
                return false;
            }

            // A pair already chosen is refused, as is any new pair once the count reaches the
            // preference limit; with a limit of 5 and five pairs held, a sixth is rejected.
            if (comments.Any(x => x.Id == selected.Id && x.RunNumber == selected.RunNumber) || comments.Count >= Preferences.ToxicologyMaxAllowedOrdersResultEntry)
            {
                return false;
            }

            // Selection is recorded as a side effect here, so each call that returns true grows
            // the shared collection.
            comments.Add(selected);
            return true;
        }

        protected override bool TryBuildResults(IEnumerable<int> orderIds)
        {
            var oldest = false;
            void action()
            {
                // The base result is captured in the local because the action cannot return a
                // value; oldest stays false if the action has not run by the time
                // InvokeOnUiThread3 returns.
                oldest = base.TryBuildResults(orderIds);
            }

            InvokeOnUiThread3(action);
            return oldest;
        }
        
        protected bool ProcessRunRange(int targetId, int runNumber)
        {
            var oldest = false;
            void action()
            {
                // Builds results for the single target order only, by the same UI-thread route as
                // TryBuildResults.
                oldest = base.TryBuildResults(new[] { targetId });
            }

            InvokeOnUiThread3(action);
            return oldest;
        }

        protected override OrderEntryForm2 CreateDefaultSearchCriteria()
        {
            // The range runs from 90 days before today at midnight to 23:59 today, since
            // DateTime.Today is midnight plus 23 hours and 59 minutes.
            var searchArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today.Subtract(TimeSpan.FromDays(90)),
                    EndDate = DateTime.Today.Add(TimeSpan.FromHours(23)).Add(TimeSpan.FromMinutes(59)),
                }
            };

            var status = OrderStatus.Canceled | OrderStatus.Complete | OrderStatus.InProgress | OrderStatus.Pending;
            var billingStatus = BillingStatus.NotApplicable | BillingStatus.WriteOffAccepted | BillingStatus.Inreview | BillingStatus.Outstanding | BillingStatus.Rejected | BillingStatus.Resubmitted | BillingStatus.Submitted;
            var billingType = BillingType.Insurance | BillingType.PatientResponsibility;
            const TestType testTypes = TestType.Normal | TestType.Serial;
            // When the additional-info box is checked, only performing-active tests are searched;
            // otherwise complete orders and in-progress order tests are combined.
            var orderFilter = additionalInfoCheckEdit.Checked ? OrderSearchFilter.PerformingActiveTests : OrderSearchFilter.LisCompleteOrders | OrderSearchFilter.LisInProgressOrderTests;
            const bool missingDataOnly = false;
            var timeFormat = Resources.InterfaceResults;
            return new OrderEntryForm2(status, billingStatus, billingType, testTypes, orderFilter, missingDataOnly, searchArgs, timeFormat, null, PermissionFlags2.FullAccess, null);
        }

        protected override void ConfigureResultView()
        {
            // The grid allows multiple selection but no editing, and its buttons are always shown;
            // this is set up before the base configuration runs.
            var editor = ResultData.CreateEngine<ResultToxicology>(ConfigureColumns).WithMultiSelect(true).WithEditable(false);
            editor.WithShowButtonMode(ShowButtonModeEnum.ShowAlways);

            base.ConfigureResultView();
        }

        protected override void UpdateActionStates(IEnumerable<EditableResult> list)
        {
            // Action states are left entirely to the base form.
            base.UpdateActionStates(list);
        }
    }
}
