/*
 * Handles result entry for standard results: it loads result rows and order groups through
 * services, fills empty results in bulk, clears per-order combo box cache entries, and builds the
 * default search criteria and the single-test preview settings. The bulk fill maps each order to
 * an editable DTO, lets ResultStandardServices recompute each empty result, copies error-free
 * results back into that DTO, and then maps the DTO onto the grid's PatientOrder on the UI thread.
 * GroupOrderTests saves the results of the affected orders after the base grouping has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Shared.Enums;
using LIS.Automapper;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Forms.Orders;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
	internal partial class ResultEntryForm : ResultEntryForm3
	{
		#region Overrides

		/// <summary>
		/// Works on the selected grid rows if there is a selection, otherwise on every loaded
		/// result. It keeps only rows with neither a Result nor an AlphaResultCode. For example,
		/// with 5 selected rows of which 2 already hold a Result, 3 rows are processed.
		/// </summary>
		private void OnMassiveUpdateClick(object sender, ItemClickEventArgs e)
		{
			var selectedResults = (ResultData.HasSelection
					? ResultData.GetRows<TestResultItem>().ToList()
					: results.ToList())
				.Where(f => f.Result == null && f.AlphaResultCode == null)
				.ToList();
			// Returns before any service is created when there is nothing to fill.
			if (!selectedResults.Any())
			{
				return;
			}

			// One service instance and one settings object serve every order, and the service is
			// disposed when the method ends.
			using var standardResultServices = ProviderService.Create<ResultStandardServices>();
			var massiveUpdatePreferences = CreateResultSettings();
			foreach (var x in selectedResults.GroupBy(f => f.OrderId))
			{
				var orderResults = new
				{
					orderResult = orders.SingleOrDefault(f => f.Id == x.Key),
					results = x
				};

				// Results whose order is not in the loaded orders are skipped. SingleOrDefault
				// throws if two loaded orders share an Id.
				if (orderResults.orderResult == null)
				{
					continue;
				}

				var orderResultEditableDto = LISMapper.Instance.Mapper.Map<OrderResultEditableDTO>(orderResults.orderResult);

				foreach (var result in orderResults.results)
				{
					var resultStandardEditable = LISMapper.Instance.Mapper.Map<ResultStandardEditableDTO>(result);
					// Each result gets a fresh validation object, so errors on one result do not
					// block the next one.
					var validationResult = new ResultEntryValidationResult();
					standardResultServices.RefreshResultRatio(
						orderResultEditableDto,
						resultStandardEditable,
						massiveUpdatePreferences,
						ref validationResult);

					// A result with errors stays unchanged in the order DTO, but the order is
					// still mapped back below.
					if (!validationResult.HasErrors)
					{
						// We need to assure we copy this values from the UI selected grid
						var orderToUpdate = orderResultEditableDto.Results.SingleOrDefault(rs => rs.Id == resultStandardEditable.Id) as ResultStandardEditableDTO;
						// The as cast gives null when the matching result is not a standard DTO,
						// and that result is then left as it was.
						if (orderToUpdate != null)
						{
							LISMapper.Instance.Mapper.Map(resultStandardEditable, orderToUpdate);
						}
					}
				}

				// Mapping the edited order back touches grid-bound data, so it is run on the UI thread once all
				// results of the order are processed.
				InvokeOnUiThread3(() => LISMapper.Instance.Mapper.Map<OrderResultEditableDTO, PatientOrder>(orderResultEditableDto, orderResults.orderResult));
			}
		}

		protected override void UpdateActionStates(IEnumerable<EditableResult> selectedRows)
		{
			base.UpdateActionStates(selectedRows);
		}

		/// <summary>
		/// Leaves out canceled and aspirated results. Cast throws if any returned item is not a
		/// ResultStandardDTO. ToList runs the projection before the using statement disposes the
		/// service.
		/// </summary>
		protected override IEnumerable<EditableResult> GetTestResultDtos(IEnumerable<int> orderIdCollection)
		{
			using var resultServices = ProviderService.Create<ResultStandardServices>();

			return
				resultServices.GetResultByOrderId(
					orderIdCollection,
					x =>
					x.ResultType != ResultType.Canceled && x.ResultType != ResultType.Aspirated)
				.Cast<ResultStandardDTO>()
				.AsQueryable()
				.ProjectTo<TestResultItem>(LISMapper.Instance.ConfigurationProvider)
				.ToList();
		}

		/// <summary>
		/// The purpose of the loop is to clear out comboBoxCache
		/// </summary>
		/// <param name="orderIdCollection"></param>
		protected override void OnTestIdsChanged(IEnumerable<int> orderIdCollection)
		{
			foreach (var id in orderIdCollection)
			{
				// The key is formed from the order id and the combo box type name, so each order's
				// cached editor is dropped.
				var repositoryItemKey = string.Format(
					ResourceStrings.GetString2(15512),
					id,
					nameof(RepositoryItemComboBox));

				comboBoxCache.Remove(repositoryItemKey);
			}
		}

		protected override void GroupOrderTests(IEnumerable<int> orderIdCollection, bool firstloading = false)
		{
			// The ids are read into a list once, and an empty list skips both the base grouping
			// and the save.
			var list = orderIdCollection.ToList();
			if (!list.Any())
				return;

			base.GroupOrderTests(
				list,
				firstloading
				);
			// This local shadows the results field. It reads orders after the base grouping and is
			// only enumerated inside SaveResults, where Cast throws for any row that is not a
			// TestResultItem.
			var results = orders
				.SelectMany(f => f.Results)
				.Where(f => list.Contains(f.OrderId));

			SaveResults(results.Cast<TestResultItem>());
		}


		protected override void OnAfterLoad()
		{
			ToolTips.SetToolTip(commentGroup, LocalizedStrings.ResultEntryMassiveUpdateButton);
		}

		protected override List<OrderResultBase> CreateResultGroups(IEnumerable<int> orderIdCollection)
		{
			using var ordersServices = ProviderService.Create<OrderServices>();

			// The query is turned into a list before the service is disposed.
			return ordersServices.GetOrderResults(orderIdCollection)
				.ProjectTo<OrderResultBase>(LISMapper.Instance.ConfigurationProvider)
				.ToList();
		}

		protected override OrderEntryForm2 CreateDefaultSearchCriteria()
		{
			// The range runs from 90 days before today at midnight to 23:59 today.
			var dateTimeArgs = new DateTimeArgs
			{
				OrderDateConfiguration = new DateRangeSelectorConfiguration
				{
					StartDate = DateTime.Today - TimeSpan.FromDays(90),
					EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59),
				}
			};

			return new OrderEntryForm2(
				new OrderStatusArgs
				{
					Visible = ~OrderStatus.Aspirated,
					Checked = ~OrderStatus.Pending,
				},
				BillingStatus.All,
				BillingType.All,
				TestType.All,
				OrderSearchFilter.All,
				false,
				dateTimeArgs,
				ResourceStrings.GetString2(217920),
				null,
				PermissionFlags2.ReadOnly | PermissionFlags2.WriteOnly,
				null);
		}

		protected override int GetPollIntervalMs()
		{
			return Preferences.StandardMaxAllowedOrdersResultEntry;
		}

		protected override IPreviewResultConfig CreatePreviewConfig(EditableResult result, bool resultsType = false)
		{
			// Gives no preview for rows that are not TestResultItem. Otherwise it builds a preview
			// of that one test only.
			if (!(result is TestResultItem baseResult))
			{
				return null;
			}

			IPreviewResultConfig res = null;
			res = new
				StandardPreviewResultConfig
			{
				ShowAllTest = false,
				OrderId = baseResult.OrderId,
				TestId = baseResult.TestId,
				Result = baseResult.ResultFormatted,
				ResultAs = baseResult.ReportAs,
				ResultType = baseResult.ResultType,
				Flag = baseResult.Flag,
				MeasuringUnit = baseResult.MeasuringUnit,
				ReferenceRange = baseResult.ReferenceRange,
				ResultComment = baseResult.Comments,
				ClinicalRange = baseResult.ClinicalRangeComment,
			};

			return res;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The null-conditional call covers the case where components was never created.
				// The base Dispose is always called.
				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
