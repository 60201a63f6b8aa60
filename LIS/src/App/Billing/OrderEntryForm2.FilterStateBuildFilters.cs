/*
 * Builds the order-list query for the owning form by wiring its filter controls into an entity
 * editor over the order view. Columns are paired with combos, grids and check boxes that supply
 * value sets, date editor pairs that supply ranges, and one check box that supplies a flag. Custom
 * predicates from the form are then appended. Finally the grid setup callback, cached on this
 * state, is registered for when the query is built.
 */
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using System.Linq.Expressions;
using global::DevExpress.XtraEditors;
using global::DevExpress.XtraGrid.Columns;

namespace App.Billing
{
	internal partial class OrderEntryForm2 : GridForm
	{
		#region Grid initialization - не изменнять((

		private sealed partial class FilterState
		{
			/// <summary>
			/// The editor's fluent calls return it, so the whole set-up is one chain that depends
			/// on the owner's controls already existing.
			/// </summary>
			internal void BuildFilters(EntityEditor<vwOrders, OrderViewDTO> editor)
			{
				// Collection and received dates are nullable, so they are coalesced to the SQL
				// minimum date before the range binding. The completion callback is created from
				// ConfigureOrderGrid only on the first call and stored in ApplyAction, so later
				// calls register that same delegate.
				editor
					.BindValues(c => c.Priority, Owner.customerCombo, DelegateCache.Instance.GetCheckedValueStrings)
					.BindValues(c => c.BillTo, Owner.billingNoneCheck, Owner.GetSelectedBillingTypes)
					.BindValues(c => c.PatientId, Owner.PatientGrid, DelegateCache.Instance.GetSelectedIds)
					.BindValues(c => c.ClientId, Owner.ClientGrid, DelegateCache.Instance.GetSelectedBillingIds)
					.BindValues(c => c.UnitId.Value, Owner.UnitGrid, DelegateCache.Instance.GetSelectedOrderIds)
					.BindValues(c => c.Status, Owner.carrierCombo, DelegateCache.Instance.GetCheckedOrderStatuses)
					.BindValues(c => c.OrderBillingStatus, Owner.billingStatusEdit, DelegateCache.Instance.GetCheckedBillingStatuses)
					.BindValues(c => c.BillTo, Owner.billingNoneCheck, Owner.GetSelectedBillingTypes)
					.BindRange(c => c.OrderDate, Owner.dateRangeFilter.StartEditor, Owner.dateRangeFilter.EndEditor, DelegateCache.Instance.GetStartDateOrMin, "", "")
					.BindRange(c => c.CollectionDate ?? DateTimeSqlRange.MinValue, Owner.collectionDateControl.StartEditor, Owner.collectionDateControl.EndEditor, DelegateCache.Instance.GetEndDateOrMin, "", "")
					.BindRange(c => c.ReceivedDate ?? DateTimeSqlRange.MinValue, Owner.dueDateRange.StartEditor, Owner.dueDateRange.EndEditor, DelegateCache.Instance.GetFilterDateOrMin, "", "")
					.BindValues(c => c.UnitId.Value, Owner.UnitGrid, DelegateCache.Instance.GetSelectedEntryIds)
					.BindValues(c => c.CollectedById.Value, Owner.SecondaryEmployeeGrid, DelegateCache.Instance.GetSelectedRowIds)
					.BindValue(c => c.HasPendingResults == 1, Owner.flagCheckThree, DelegateCache.Instance.IsChecked)
					.AddPredicate(Owner.BuildVWOrderFilter)
					.AddPredicate(Owner.BuildCodeRangeFilter)
					.AddPredicate(Owner.BuildTestIdFilter)
					.AddPredicate(Owner.BuildPhysiciansFilter)
					.AddPredicate(Owner.GetWorksheetFilter)
					.AddPredicate(Owner.GetInstrumentFilter)
					.AddPredicate(Owner.GetEmployeeFilter)
					.AddPredicate(Owner.GetOrderFlagFilter)
					.AddPredicate(Owner.GetHoldResultFilter)
					.AddPredicate(Owner.GetHoldBillingFilter)
					.AddPredicate(Owner.BuildPendingResultFilter)
					.AddPredicate(Owner.BuildRefLabsFilter)
					.AddPredicate(Owner.BuildSelectedIdsFilter)
					.SetShowStatus(false)
					.OnQueryBuilt(ApplyAction ?? (ApplyAction = ConfigureOrderGrid));
			}
		}

		#endregion
	}
}
