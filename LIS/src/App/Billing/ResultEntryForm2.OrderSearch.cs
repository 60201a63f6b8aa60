/*
 * Finds orders for result entry and expands each one into a row per run number of its matching
 * results, keyed by order Id plus RunNumber. The selected rows live in the shared Orders
 * collection: IsOrderSelectable adds to it after duplicate and size checks, and TryBuildResults
 * and TryAddRunNumbers remove from it on the UI thread. The form also supplies default search
 * criteria and builds result groups whose results are saved, attached and then split by order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraGrid.Views.Base;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Results;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing {
	internal partial class ResultEntryForm2 : ResultEntryForm3 {
		protected override ICollection<PatientOrder> FindOrders(Expression<Func<PatientOrder, bool>> filterPredicate) {
			// Adds a status exclusion to the caller's filter, then maps the combined predicate to
			// the DTO type so the order view can be queried.
			Expression<Func<PatientOrder, bool>> expression = LinqKit.PredicateBuilder.And(filterPredicate, expressionx => (int)expressionx.Status != 32);
			Expression<Func<OrderResultDTO, bool>> orderFilterPredicate = LISMapper.Instance.Mapper.Map<Expression<Func<PatientOrder, bool>>, Expression<Func<OrderResultDTO, bool>>>(expression);
			using IOrderServices orderService = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderServices>();
			var orders = orderService.GetOrderResultsFromView(orderFilterPredicate).ProjectTo<RatioOrderResult>(LISMapper.Instance.ConfigurationProvider).ToList();
			using var resultServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultStandardServices>();
			var orderIds = orders.Select(x => x.Id);
			// Keeps only results that are not released, not cancelled and not of either excluded
			// type.
			Expression<Func<ResultDTO, bool>> resultsFilterPredicate = expressionx =>
				(int)expressionx.Type != 8 && (int)expressionx.Type != 16 && !expressionx.Released && !expressionx.Cancelled;
			// Collects the run numbers of the matching results for each order, so each order is
			// looked up once in the loop below.
			var resultsByOrders = resultServices.GetResultByOrderId(orderIds,resultsFilterPredicate).GroupBy(x => x.OrderId).Select(x => new {OrderId = x.Key, RunNumbers = x.Select(p => p.RunNumber).ToList()}).ToList();
			var expandedOrderResults = new List<RatioOrderResult>();
			foreach (var order in orders) {
				// An order with no matching results gets an empty list and yields no rows. For
				// example, results with runs 1 and 2 give two rows, and two results sharing a run
				// give two identical rows.
				var runNumber = resultsByOrders.FirstOrDefault(x => x.OrderId == order.Id)?.RunNumbers ?? new List<int>();
				foreach (int number in runNumber) {
					// Each row is a clone, so setting RunNumber does not change the other rows of
					// the same order.
					var newOrder = (RatioOrderResult)order.Clone();
					newOrder.RunNumber = number;
					expandedOrderResults.Add(newOrder);
				}
			}
			return expandedOrderResults.Cast<PatientOrder>().ToList();
		}

		protected override bool IsOrderSelectable(PatientOrder itemToAdd) {
			if (!(itemToAdd is RatioOrderResult orderResult)) {
				return false;
			}
			// A row is a duplicate only if both Id and RunNumber match, so other runs of the same
			// order can still be added; the size limit comes from preferences.
			if (Orders.Any(e => 
				e.Id == orderResult.Id && e.RunNumber == orderResult.RunNumber) || Orders.Count >= Preferences.StandardMaxAllowedOrdersResultEntry) {
				return false;
			}
			// A successful check also records the row, so callers must not add it again.
			Orders.Add(orderResult);
			return true;
		}

		protected override bool TryBuildResults(IEnumerable<int> orderIds) {
			var removed = false;
			InvokeOnUiThread3(() => {
				// Matches on Id alone, so every run of each listed order is removed.
				var itemsToRemove = Orders
					.Where(e => orderIds.Contains(e.Id))
					.ToList();
				if (!itemsToRemove.Any()) return;
				
				foreach (var item in itemsToRemove) {
					Orders.Remove(item);
				}
				removed = true;
			});
			// Reports whether any row was removed.
			return removed;
		}

		protected bool TryAddRunNumbers(int orderId, int runNumber) {
			var removed = false;
			InvokeOnUiThread3(() => {
				var itemsToRemove = Orders
					.Where(e => e.Id == orderId && e.RunNumber == runNumber)
					.ToList();
				if (!itemsToRemove.Any()) return;
				
				foreach (var item in itemsToRemove) {
					Orders.Remove(item);
				}
				removed = true;
			});
			return removed;
		}

		protected override OrderEntryForm2 CreateDefaultSearchCriteria() {
			// The default range runs from midnight 90 days ago to 23:59 today.
			var dateTimeArgs = new DateTimeArgs {
				OrderDateConfiguration = new DateRangeSelectorConfiguration {
					StartDate = DateTime.Today - TimeSpan.FromDays(90),
					EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59)
				}
			};
			var orderStatus = OrderStatus.OrderEntered | OrderStatus.Logged | OrderStatus.Dispatched |
				OrderStatus.AnalyticalResultsEntered;
			var billStatus = BillingStatus.NotInvoiced | BillingStatus.InvoiceError | BillingStatus.PaymentDue |
				BillingStatus.Paid | BillingStatus.WriteOff | BillingStatus.WriteOffError | BillingStatus.CreditNote;
			var billType = BillingType.Private | BillingType.Authority;
			const TestType testType = TestType.Analytical;
			// The search filter value depends on whether filterCheckBox is checked.
			var orderSearchFilter = filterCheckBox.Checked ? (OrderSearchFilter)14 : (OrderSearchFilter)12;
			var sexTooltip = Resources.InterfaceResults;
			return new OrderEntryForm2(new OrderStatusArgs { Visible = orderStatus, Checked = orderStatus }, billStatus, billType, testType, orderSearchFilter, false, dateTimeArgs, sexTooltip, null, PermissionFlags2.FullAccess, null);
		}

		protected override void ConfigureResultView() {
			var extendedSortingViewConfiguration = ResultData.CreateEngine<ResultStandardItem>(ConfigureColumns)
				.WithMultiSelect(true)
				.WithEditable(false)
				.WithRowStyle(p => p.HasCriticalData, null)
				.WithShowButtonMode(ShowButtonModeEnum.ShowAlways);
			base.ConfigureResultView();
		}

		protected override void UpdateActionStates(IEnumerable<EditableResult> filteredResults) {
			base.UpdateActionStates(filteredResults);
		}

		protected override IEnumerable<OrderResultBase> BuildResultGroups(IEnumerable<int> orderIds)
		{
			var selectedItems = orderIds.ToList();
			var orderDataSources = CreateResultGroups(selectedItems);
			// Materialized once so that saving, attaching and grouping all use the same result
			// objects.
			var resultDataSources = GetTestResultDtos(selectedItems).ToList();
			
			SaveResults(resultDataSources);
			AttachTestResults(resultDataSources);
			
			foreach (var order in orderDataSources)
			{
				var orderResults = resultDataSources.Where(e => e.OrderId == order.Id).ToList();
				// Results are cleared first so a rebuild replaces the order's results instead of
				// adding to them.
				order.Results.Clear();
				order.Results.AddRange(orderResults);
			}
			return orderDataSources;
		}
	}
}
