/*
 * Loads the selected orders with their laboratory and microbiology results for reporting, and
 * manages the result tabs and grid columns of the form. LoadOrders queries the order and inquiry
 * services once for all ids, then splits the filtered results per order in memory. When TAT
 * violation history is cached, each matching result's released-date text is replaced by its
 * violation interval. OnRefreshClicked fills that cache on first use and then reloads the rows
 * selected in the grid. Result checks and history queries run on the thread pool through scope
 * objects that capture their inputs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Settings;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using LIS.Properties;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using LIS.Services.Setting;

namespace App.Billing
{
	internal partial class ReportTransmitter : ScannerForm
	{
		protected virtual IEnumerable<OrderDTO> LoadOrders(IEnumerable<int> orderIds)
		{
			var idList = orderIds.ToList();
			using (var service = providerService.Create<OrderServices>())
			{
				// Only the id, patient code and report comment are copied; the result lists are
				// attached below.
				var orders = service.GetOrderResults(idList).Select(o => new OrderDTO
				{
					Id = o.Id,
					PatientCode = o.PatientCode,
					Comments = o.ReportComment
				}).ToList();

                // With orderLimit set, the matching predicate is used; otherwise only the
                // type-inclusion predicate applies.
                var microResults = (orderLimit.HasValue
                    ? inquiryService.GetMicroResult(idList).Where(IsMatchingMicrobiologyResult)
                    : inquiryService.GetMicroResult(idList).Where(IsMicrobiologyTypeIncluded)).ToList();

                var results = (orderLimit.HasValue
                    ? inquiryService.GetResult(idList).Where(IsMatchingOrderResult)
                    : inquiryService.GetResult(idList).Where(IsOrderResultTypeIncluded)).ToList();

				foreach (var order in orders)
				{
					// Each order scans the full fetched lists, so results whose OrderId is not
					// among the orders are simply dropped.
					order.MicrobiologyResults = microResults.Where(m => m.OrderId == order.Id).ToList();
					order.Results = results.Where(r => r.OrderId == order.Id).ToList();
					if (tatViolationHistory != null)
					{
						var tatViolations = tatViolationHistory.Where(t => t.OrderId == order.Id).ToList();

						foreach (var result in order.MicrobiologyResults.Where(r => tatViolations.Any(t => t.Id == r.Id)))
						{
							// Single throws if this order's history holds two entries with the
							// same result id.
							var tatViolation = tatViolations.Single(t => t.Id == result.Id);
							// The released-date text now shows the TAT interval instead, so
							// violating results display their overrun.
							result.ReleasedDateFormatted = tatViolation.TatTimeInterval;
						}

						foreach (var result in order.Results.Where(r => tatViolations.Any(t => t.Id == r.Id)))
						{
							var tatViolation = tatViolations.Single(t => t.Id == result.Id);
							result.ReleasedDateFormatted = tatViolation.TatTimeInterval;
						}
					}
				}
				return orders;
			}
		}

        protected virtual void ApplyOrders(object sender, IEnumerable<OrderDTO> orders)
        {
            // The loaded orders (comments, patient code, results) are copied onto their grid rows
            // on the UI thread.
            InvokeOnUiThread3(new ApplyOrdersScope { Owner = this, Orders = orders }.RefreshGridRows);
        }

		private void SetColumnVisibility(bool enable, bool enableRevise)
		{
			// The result tabs and the rule-flag button share one switch; the revise button has its
			// own.
			OrderSelection.SetColumnsVisibility(enable, new string[] { "TabResult1", "TabResult2", "BarButtonItemRuleFlag" });
			OrderSelection.SetColumnsVisibility(enableRevise, new string[] { "BarButtonItemRevise" });
		}

		private void HideEmptyPages()
		{
			// Six tab pages are hidden and six grids cleared, so stale results from a previous
			// selection are not shown.
			chemistryPage.PageVisible = false;
			extraPage.PageVisible = false;
			chemistryTabPage.PageVisible = false;
			fifthPage.PageVisible = false;
			cytologyPage.PageVisible = false;
			fourthPage.PageVisible = false;

			chemistryGrid2.Clear();
			microbiologyGrid.Clear();
			chemistryGrid.Clear();
			microbiologyGrid2.Clear();
			cytologyGrid.Clear();
			hematologyGrid.Clear();
		}

		public Task<bool> CheckResultsAsync(IEnumerable<int> orderIds,
			bool includePendingOrders,
			bool includeUnreleasedOrders,
			bool includeRejectedOrders,
			bool includeCompletedOrders)
		{
			// The flags are captured in the scope object before the query starts on the thread
			// pool.
			Task<bool> task = Task.Run(new CheckResultsScope { Owner = this, OrderIds = orderIds, IncludePendingOrders = includePendingOrders, IncludeUnreleasedOrders = includeUnreleasedOrders, IncludeRejectedOrders = includeRejectedOrders, IncludeCompletedOrders = includeCompletedOrders }.QueryPendingOrUnreleased);

			return task;
		}

		private Task<bool> HasResultsAsync(IEnumerable<int> orderIds)
		{
			return Task.Run(new HasResultsScope { Owner = this, OrderIds = orderIds }.QueryHaveTestReleased);
		}

		private async void OnRefreshClicked(object sender, EventArgs e)
		{
			// The history is loaded only once, with a default filter; later refreshes reuse the
			// cached list.
			if (tatViolationHistory == null)
			{
				tatViolationHistory = await LoadTatViolations(new ResultFilter());
			}

			// By now the cache may be filled, so LoadOrders can apply TAT intervals.
			LoadOrders(OrderSelection.GetRowIds());
		}

		private Task<List<ResultTATViolationHistoryDTO>> LoadTatViolations(ResultFilter tatReportSetting)
		{
			// A default NotificationSetting is used when none is stored.
			var settings = SettingsStore.LoadSetting<NotificationSetting>() ?? new NotificationSetting();
			var clientSetting = LIS.Properties.Settings.Default;
			// Stat and routine thresholds come from the client settings; advance hours, reference
			// date and day interval come from the stored notification setting.
			var tatSetting = new TATViolationDTO
			{
				StatDays = clientSetting.DSTDays,
				StatHours = clientSetting.DSTHours,
				StatMinutes = clientSetting.DSTMinutes,
				RoutineDays = clientSetting.DRTDays,
				RoutineHours = clientSetting.DRTHours,
				RoutineMinutes = clientSetting.DRTMinutes,
				HoursInAdvance = settings.TATViolationHoursInAdvance,
				ReferenceDate = settings.TATViolationReferenceDate,
				DayInterval = settings.TATViolationDayInterval
			};

			return Task.Run(new TatHistoryLoadScope { TatViolationSettings = tatSetting, Filter = tatReportSetting }.LoadTatViolationHistory);
		}

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			// A settings change reruns the manual send handler.
			btnSendManual_Click(sender, e);
		}

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The default load happens only on the first show: the flag is cleared before the
            // click, so a later OnShown does nothing.
            if (!applyDefaultFilter)
                return;
            applyDefaultFilter = false;
            loadButton.PerformClick();
        }

        private void RefreshGridView()
		{
			// Makes the grid view re-read its data source.
			OrderSelection.GetGridView().RefreshData();
		}

	}
}
