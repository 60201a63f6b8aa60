/*
 * Loads orders and their editable test results through service objects, each created for one call
 * and disposed when its using block ends. Results that are neither computed nor consultant tests,
 * and are not released or cancelled, become one grid row per qualifying run. ProcessIdsAsync
 * builds these rows and then attaches them on the UI thread, where standard items are checked for
 * being unreportable. Preview configs are bound from either the selected result rows or all
 * results of the selected orders. After grouping, delta checks can be refreshed.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
	internal partial class ResultEntryForm2 : ResultEntryForm3
	{
		/// <summary>
		/// The orders are projected with the shared LIS mapper configuration. ToList runs before
		/// the service is disposed.
		/// </summary>
		protected override List<OrderResultBase> CreateResultGroups(IEnumerable<int> orderIds)
		{
			using (var services = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderServices>())
				return services.GetOrderResults(orderIds).ProjectTo<RunInfoEntity>(LIS.Automapper.LISMapper.Instance.ConfigurationProvider).Cast<OrderResultBase>().ToList();
		}

		protected override IEnumerable<EditableResult> GetTestResultDtos(IEnumerable<int> orderIds)
		{
			using (var services = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Results.Standard.ResultStandardServices>())
			{
				// The list is materialized so that the loop below can change each DTO's Runs.
				var resultDtos = services.GetResultByOrderId(orderIds, m => m.Type != TestType.COMPUTED && m.Type != TestType.CUSTOMER_FINANCIAL_CONSULTANT && m.Released == false && m.Cancelled == false).Cast<MIVITIX.Core.DataTransferObjects.Results.Standard.ResultStandardDTO>().ToList();
				List<ResultStandardItem> items = new List<ResultStandardItem>();
				foreach (var result in resultDtos)
				{
					var runs = result.Runs;
					// activeRuns is a deferred query over the same Runs list. It is only evaluated
					// at AddRange, which comes after the profile branch has changed that list.
					var activeRuns = runs.Where(m => m.Active);
					// A profile gives at most one row. Its Runs are replaced by the valid run, or
					// by a new active run if there is none, and the deferred filter then sees only
					// that run. For example, a profile with three active runs and a valid run
					// yields one row, provided the valid run is active.
					if (result.Type == TestType.PROFILE)
					{
						var validRun = result.ValidRun ?? new MIVITIX.Core.DataTransferObjects.Results.TestRunDTO { Active = true };
						result.Runs.Clear();
						result.Runs.Add(validRun);
					}
					else
						activeRuns = activeRuns.Where(m => m.RepeatedInValidRun == false);
					items.AddRange(activeRuns.Select(run => CreateRunItem(result, run)));
				}
				return items;
			}
		}

		protected override void AttachTestResults(List<EditableResult> items)
		{
			// The base attaches the rows first. The unreportable check then runs only on standard
			// items.
			base.AttachTestResults(items);
			foreach (var result in items)
			{
				if (result is ResultStandardItem standardItem)
				{
					standardItem.CheckUnreportable();
				}
			}
		}

		protected override void OnResultsLoaded(object sender, IEnumerable<OrderResultBase> orders)
		{
			base.OnResultsLoaded(sender, orders);
		}

		protected override int GetPollIntervalMs()
		{
			return Preferences.StandardMaxAllowedOrdersResultEntry;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Components?.Dispose();
			base.Dispose(disposing);
		}

		protected override async Task ProcessIdsAsync(IList<int> orderIds)
		{
			var items = GetTestResultDtos(orderIds).ToList();
			// The rows are attached on the UI thread.
			InvokeOnUiThread3(() => AttachTestResults(items));
		}

		protected override bool CanEditOrder(PatientOrder order)
		{
			return Orders.Remove(order as RatioOrderResult);
		}

		protected override bool CanEditResult(EditableResult result)
		{
			return results.Remove(result as ResultStandardItem);
		}

		protected override MIVITIX.LIS.Reports.Express.ReportConfig.Preview.IPreviewResultConfig CreatePreviewConfig(EditableResult result, bool showAll = false)
		{
			return (result as ResultStandardItem) is ResultStandardItem standardItem ? new MIVITIX.LIS.Reports.Express.ReportConfig.Preview.StandardPreviewResultConfig
			{
				ShowAllTest = false,
				OrderId = standardItem.OrderId,
				TestId = standardItem.TestId,
				Result = standardItem.Result,
				ResultAs = standardItem.ReportAs,
				ResultType = standardItem.ResultType,
				Flag = standardItem.Flag,
				MeasuringUnit = standardItem.MeasuringUnit,
				ReferenceRange = standardItem.ReferenceRange,
				ResultComment = standardItem.Comments,
				ClinicalRange = standardItem.ClinicalRangeComment
			} : default;
		}

		protected override void LoadResultRows(Dictionary<string, object> parameters)
		{
			// If the grid has a selection, only the selected rows are used; otherwise every row in
			// the data source is used. The cast expects all rows to be standard items. An empty
			// set returns without binding anything.
			var selectedResults =
				(ResultData.HasSelection ? ResultData.GetRows<EditableResult>().ToList() : ResultDataSource.ToList())
				.Cast<ResultStandardItem>()
				.ToList();
			if (!selectedResults.Any())
				return;
			BindPreviewConfigs(selectedResults);
		}

		protected override void ExportReportForSelection(Dictionary<string, object> parameters)
		{
			// The rows here come from all results of the selected orders, not from the result
			// grid's selection.
			List<ResultStandardItem> selectedResults =
							OrderData.GetRows<RatioOrderResult>().ToList()
							.SelectMany(l => l.Results)
							.Cast<ResultStandardItem>()
							.ToList();
			if (!selectedResults.Any())
				return;
			BindPreviewConfigs(selectedResults);
		}

		protected override void GroupOrderTests(IEnumerable<int> orderIds, bool reload = false)
		{
			var ids = orderIds.ToList();
			// An empty id list returns before the base grouping runs.
			if (!ids.Any())
				return;

			base.GroupOrderTests(ids, reload);

			// Delta checks are refreshed only when this preference is on. They cover only standard
			// and computed results, read from Orders after the base grouping.
			if (!Preferences.CheckDeltaChecks)
				return;
			using (var services = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Results.Standard.ResultStandardServices>())
			{
				foreach (var result in Orders.SelectMany(t => t.Results).Where(o => o.Type == TestType.STANDARD || o.Type == TestType.COMPUTED).Cast<ResultStandardItem>())
				{
					var deltaCheck = new MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.ResultDeltaCheckDTO
					{
						TestId = result.Test.Id,
						Type = result.Type,
						ResultType = result.ResultType,
						DeltaChecks = result.Test.DeltaChecks,
						OrderId = result.OrderId,
						OrderCollectionDate = result.OrderCollectionDate,
						Result = result.Result
					};
					services.RefreshDeltaCheck(deltaCheck);
					// RefreshDeltaCheck fills in the DTO it is given; the result takes its delta check id
					// and the grid is redrawn, once per result.
					result.DeltaCheckId = deltaCheck.DeltaCheckId;
					InvokeOnUiThread3(() => OrderData.RefreshEngine(false));
				}
			}
		}
	}
}
