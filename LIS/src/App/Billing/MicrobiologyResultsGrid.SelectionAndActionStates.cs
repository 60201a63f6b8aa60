/*
 * Handles selection and action states for a microbiology results grid. Event handlers copy an
 * action date onto the matching procedures of the selected result rows, rebind the flagged
 * procedure and source lists, and show or hide a hint over the comment section. The overrides load
 * orders that are not cancelled and project them to MicrobiologyResultEntity. They also track
 * chosen orders in orderItems, capped by a preference, and load result rows without the
 * symptomatology and elution types. Grid options are toggled from the selection count and lock
 * state. orderItems is replaced with a new list by ResetSelection, and microbiologyResults by
 * OnShown2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using LIS.Automapper;
using LIS.Properties;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class MicrobiologyResultsGrid : ResultEntryForm3
	{
		#region Events
		/// <summary>
		/// For each selected result row, copies the sender's action date onto the procedure with
		/// the same procedure Id. Rows without that procedure are skipped, and nothing happens when
		/// no row is selected or the sender is not a ProcedureAction.
		/// </summary>
		private void ApplyActionDate(object sender, EventArgs e)
		{
			var selectedResults = this.ResultData.GetSelectedRowObjects<MicrobiologyResultModel>().ToList();
			if (selectedResults.Any() && sender is ProcedureAction control)
			{
				foreach (var selectedResult in selectedResults)
				{
					var source = selectedResult.Procedures.FirstOrDefault(p => p.Procedure.Id == control.Procedure.Id);
					if (source != null) source.ActionDate = control.ActionDate;
				}
			}
		}

		private void BindProcedures(object sender, EventArgs e)
		{
			// The sender is cast with "as", so a sender of another type arrives as null. Items are
			// matched by procedure Id.
			this.ReplaceFlaggedItems<ProcedureAction>(r => r.Procedures, sender as BindingList<ProcedureAction>, p => p.Procedure.Id);
		}

		private void BindSources(object sender, EventArgs e)
		{
			// Same as BindProcedures, but works on each row's Sources and matches them by source
			// Id.
			this.ReplaceFlaggedItems<SourceDTO>(r => r.Sources, sender as BindingList<SourceDTO>, s => s.Id);
		}

		private void HandleNoOp(object sender, EventArgs e)
		{
		}

		private void ShowCommentsHint(object sender, EventArgs e)
		{
			// A disabled comment section gets the resource hint below and to its left; an enabled
			// one hides any hint.
			if (!this.commentSection.Enabled)
			{
				ToolTipController.DefaultController.ShowHint(Resources.MicrobiologyRRCommentsToolTip, this.commentSection, ToolTipLocation.BottomLeft);
				return;
			}

			ToolTipController.DefaultController.HideHint();
		}

		private void HideCommentsHint(object sender, EventArgs e) => ToolTipController.DefaultController.HideHint();
		#endregion Events

		#region Methods
		protected override ICollection<PatientOrder> FindOrders(Expression<Func<PatientOrder, bool>> expression)
		{
			// Cancelled orders are dropped here, so the mapped query below never returns
			// cancelled orders.
			var orderStatusesCondition = expression.And(_ => _.Status != OrderStatus.Cancelled);

			// The status-filtered predicate is mapped from PatientOrder to OrderResultDTO so it
			// can run against the order results view.
			var orderResultsCondition = LISMapper.Instance.Mapper.Map<Expression<Func<PatientOrder, bool>>, Expression<Func<OrderResultDTO, bool>>>(orderStatusesCondition);
			using (IOrderServices services = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderServices>())
			{
				// Both ToList calls run inside the using block, so the query executes while the
				// services object is still alive.
				return services
					.GetOrderResultsFromView(orderResultsCondition)
					.ProjectTo<MicrobiologyResultEntity>(LISMapper.Instance.ConfigurationProvider)
					.ToList()
					.Cast<PatientOrder>()
					.ToList();
			}
		}

		protected override bool IsOrderSelectable(PatientOrder dto)
		{
			// An order is refused if it is already tracked or the tracked count has reached the
			// preference limit. With a limit of 5 and 5 orders tracked, a sixth is refused;
			// otherwise the order is tracked and accepted.
			if (orderItems.Contains<PatientOrder>(dto) || orderItems.Count >= Preferences.MicrobiologyMaxAllowedOrdersResultEntry) return false;
			orderItems.Add(dto as MicrobiologyResultEntity);
			return true;
		}

		protected override bool CanEditOrder(PatientOrder dto)
		{
			// Returns true only if the order was tracked, and the call also untracks it.
			return orderItems.Remove(dto as MicrobiologyResultEntity);
		}

		protected override bool CanEditResult(EditableResult dto)
		{
			// Same pattern as CanEditOrder: true only if the result was in microbiologyResults,
			// which it is then removed from.
			return microbiologyResults.Remove(dto as MicrobiologyResultModel);
		}

		protected override void ResetSelection()
		{
			// Rebinds to a new empty list rather than clearing the old one.
			orderItems = new BindingList<MicrobiologyResultEntity>();
		}

		protected override void ConfigureLoaders()
		{
			this.OrderData.CreateEngine<MicrobiologyResultEntity>(BuildColumns);
			this.OrderData.ShowRowIndicator = true;
			this.OrderData.HeaderPanelVisible = true;
			this.OrderData.TertiaryButtonVisible = true;
			this.OrderData.SecondaryButtonVisible = true;
			this.OrderData.ExportRequested += OnGridSelectionChangedAsync;
			this.OrderData.AddDataRefreshedHandler(ExportReportForSelection);
		}

		protected override void OnResultsLoaded(object sender, IEnumerable<OrderResultBase> results)
		{
			var orderGroups = results.ToList();
			// The results are materialized once, so the base handler, the site assigner and the id
			// collection below all share one list.
			base.OnResultsLoaded(sender, orderGroups);
			InvokeOnUiThread3(new CollectionSiteAssigner { Items = orderGroups, Loader = this }.AssignCollectionSites);

			var resultIds = orderGroups
				.SelectMany(GetSiteResults)
				.Select(GetResultItemId)
				.ToList();
			// Queues the item ids of every site result for comment loading.
			commentLoader.AddToLoad(resultIds);
		}

		protected override void OnShown2()
		{
			microbiologyResults = new BindingList<MicrobiologyResultModel>();
		}

		protected override void ConfigureResultView()
		{
			var editor = this.ResultData.CreateEngine<MicrobiologyResultModel>(BuildBarItems)
				.WithMultiSelect(true)
				.WithEditable(true);
			// Rows are styled by IsResultLocked, and editor buttons are always shown.
			editor.WithRowStyle(IsResultLocked, null).WithShowButtonMode(ShowButtonModeEnum.ShowAlways);
			base.ConfigureResultView();
		}

		protected override void UpdateActionStates(IEnumerable<EditableResult> results)
		{
			var models = results.Cast<MicrobiologyResultModel>().ToList();
			base.UpdateActionStates(models);

			int count = models.Count;
			bool anyLocked = models.Any(IsOrderLocked);

			// Example: two selected, unlocked rows with the same test Id turn the close and
			// duplicate-source options on and the flag-edit and final-label options off.
			this.ResultData.SetExportOptions(count == 1, new[] { microFlagEditItemName });
			this.ResultData.SetExportOptions(count > 0 && !anyLocked, new[] { closeItemName });
			this.ResultData.SetExportOptions(count > 1 && !anyLocked && models.GroupBy(GetTestId).Count() == 1, new[] { duplicateSourceMessage });
			this.ResultData.SetExportOptions(count == 1 && !anyLocked, new[] { finalLabelText });
		}

		protected override IEnumerable<EditableResult> GetTestResultDtos(IEnumerable<int> orders)
		{
			using (IResultServices services = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MicrobiologyResultServices>())
			{
				var results = services
						.GetResultByOrderId(orders, _ => _.ResultType != ResultType.Symptomatology
													  && _.ResultType != ResultType.Elution)
						.Cast<MicrobiologyResultTestDTO>()
						.AsQueryable()
						.ProjectTo<MicrobiologyResultModel>(LISMapper.Instance.ConfigurationProvider)
						.ToList();

				// Each result keeps its loaded MicroFlag in MicroFlagSource next to the editable
				// value.
				foreach (var result in results)
				{
					result.MicroFlagSource = result.MicroFlag;
				}

				return results;
			}
		}

		protected override void OnTestIdsChanged(IEnumerable<int> teoIds)
		{
			// This grid keeps no per-test combo box cache, so there is nothing to drop here.
			base.OnTestIdsChanged(teoIds);

		}
		#endregion Methods
	}
}
