/*
 * Holder objects for the order picker form that carry values into delegates. Each class keeps the
 * fields one callback needs, such as order or patient ids, a service or the owning form, and a
 * method that forwards them to an order, billing, eligibility or patient service or filters picker
 * orders. The caller must fill the fields before passing the method on as a delegate, because no
 * method checks them for null. DelegateCache keeps static delegate fields that are created on
 * first use and then reused. TagRelationState reads its ids and service through a
 * TagRelationHolder.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Eligibility;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Shared across all instances and assigned on the first call of
            /// BuildTagSortExpressions, so later grids reuse the same delegate instead of
            /// allocating a new one.
            /// </summary>
            public static Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>> NameSortAction;
            /// <summary>
            /// Adds three editable string columns in order (Code, Name, ActiveDisplay), chaining
            /// each call on the configurator returned by the previous one. Only the third column
            /// gets a builder callback; the other two pass null for every option.
            /// </summary>
            internal void BuildTagSortExpressions(GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> configurator)
            {
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> withCode = configurator.AddEditableColumn<string>(
                    tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO> withName = withCode.AddEditableColumn<string>(
                    tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // The ?? assignment creates the delegate only when NameSortAction is still null,
                // then stores it for later calls.
                withName.AddEditableColumn<string>(
                    tag => tag.ActiveDisplay,
                    NameSortAction ?? (NameSortAction = new Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string>>(Instance.ApplySortExpression)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
            /// <summary>
            /// Despite its name, this only sets the column caption to a resource string looked up
            /// by numeric key; it adds no sort logic.
            /// </summary>
            internal void ApplySortExpression(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// SelectOrderId1 through SelectOrderId12 are identical projections from an order to
            /// its Id, each usable as a separate Func&lt;OrderPickerDTO, int&gt;.
            /// </summary>
            internal int SelectOrderId1(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId2(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId3(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId4(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId5(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId6(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId7(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId8(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId9(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId10(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId11(OrderPickerDTO order)
            {
                return order.Id;
            }
            internal int SelectOrderId12(OrderPickerDTO order)
            {
                return order.Id;
            }
        }
        private sealed class EligibilityCheckContext
        {
            public IEligibilityLogService EligibilityLogService;
            public List<int> PatientIds;
            public IDictionary<int, string> EligibilityResults;
            public List<OrderPickerDTO> PickerOrders;
            public EligibilityCheckContext()
            {
            }
            /// <summary>
            /// The out argument overwrites EligibilityResults with whatever the service produces,
            /// so PatientIds must be set first and any earlier results are lost.
            /// </summary>
            internal void CheckEligibility()
            {
                this.EligibilityLogService.CheckOrdersPatientEligibility(this.PatientIds, out this.EligibilityResults);
            }
            /// <summary>
            /// Builds one display line for an eligibility result by pairing the result key with an
            /// order Id, not a patient Id. Example: with PickerOrders holding orders 5 and 7 and a
            /// result of (7, "text"), it yields order 7's picker string, then the resource
            /// separator, then "text". If no order has that Id, FirstOrDefault gives null and the
            /// line starts with the separator.
            /// </summary>
            internal string BuildPatientLabel(KeyValuePair<int, string> result)
            {
                OrderPickerForm.KeyValueFilterContext b = new OrderPickerForm.KeyValueFilterContext();
                b.PairEntry = result;
                IEnumerable<OrderPickerDTO> orderByIdList = this.PickerOrders.Where(new Func<OrderPickerDTO, bool>(b.MatchesKey));
                // Reuses the cached static selector if it exists, otherwise creates it and stores
                // it for later calls.
                Func<OrderPickerDTO, string> codeSelector = OrderPickerForm.DelegateCache.GetPickerString10;
                if (codeSelector == null)
                {
                    codeSelector = new Func<OrderPickerDTO, string>(OrderPickerForm.DelegateCache.Instance.GetPickerCode);
                    OrderPickerForm.DelegateCache.GetPickerString10 = codeSelector;
                }
                return orderByIdList.Select(codeSelector).FirstOrDefault()
                    + ResourceStrings.GetString2(13297)
                    + b.PairEntry.Value;
            }
        }
        private sealed class KeyValueFilterContext
        {
            public KeyValuePair<int, string> PairEntry;
            public KeyValueFilterContext()
            {
            }
            /// <summary>
            /// Compares against the Key of PairEntry, so PairEntry must be assigned before the
            /// predicate runs.
            /// </summary>
            internal bool MatchesKey(OrderPickerDTO order)
            {
                return order.Id == this.PairEntry.Key;
            }
        }
        private sealed class BillingTypeFilterContext
        {
            public MIVITIX.Core.Shared.Enums.BillingType? BillingTypeFilter;
            public BillingTypeFilterContext()
            {
            }
            /// <summary>
            /// This is a lifted comparison on a nullable filter, so a null filter never matches an
            /// order whose BillTo has a value.
            /// </summary>
            internal bool MatchesBillingType(OrderPickerDTO order)
            {
                return order.BillTo == this.BillingTypeFilter;
            }
        }
        private sealed class OrderIdListPickerLoader
        {
            public List<int> OrderIds;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderService;
            public OrderIdListPickerLoader()
            {
            }
            /// <summary>
            /// ToList runs the service query once, at call time, and returns a list the caller can
            /// keep after the service call ends.
            /// </summary>
            internal List<OrderPickerDTO> LoadPickerOrders()
            {
                return this.OrderService.GetPickerOrdersByIds(this.OrderIds).ToList();
            }
        }
        private sealed class OrderIdsHolder
        {
            /// <summary>
            /// Only stores ids for another delegate to read; the class has no behaviour of its own.
            /// </summary>
            public IList<int> SelectedIds;
            public OrderIdsHolder()
            {
            }
        }
        private sealed class AdditionalFeeContext
        {
            public List<int> FeeOrderIds;
            public List<int> FeeIds;
            public MIVITIX.Core.BusinessLogic.Services.Billing.AditionalFeeService AdditionalFeeService;
            public AdditionalFeeContext()
            {
            }
            /// <summary>
            /// The order ids and fee ids go to the service as two separate lists, in that order.
            /// </summary>
            internal void AddAdditionalFee()
            {
                this.AdditionalFeeService.AddAdditionalFeeToOrder(
                    this.FeeOrderIds,
                    this.FeeIds);
            }
        }
        private sealed class CommentSaveContext
        {
            public List<int> PatientIds;
            public string BlockReason;
            public int? BlockedByUserId;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions.PatientService PatientService;
            public CommentSaveContext()
            {
            }
            /// <summary>
            /// The timestamp is taken in UTC when the call runs, not when the fields were set.
            /// </summary>
            internal void BlockPatients()
            {
                this.PatientService.BlockPatient(this.PatientIds, this.BlockReason, this.BlockedByUserId, DateTime.UtcNow);
            }
        }
        private sealed class BackgroundWorkState
        {
            public OrderPickerForm Owner;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderService;
            public BackgroundWorkState()
            {
            }
            /// <summary>
            /// Row ids are read from the form's grid bindings when this runs, so it uses the rows
            /// present at that moment, not those present when the object was built.
            /// </summary>
            internal void SendOrdersToPracticeFusion()
            {
                this.OrderService.SendToPracticeFusion(this.Owner.orderPickerBindings.GetRowIds(), DateTime.UtcNow);
            }
        }
        private sealed class TagRelationHolder
        {
            public int[] OrderIds;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderService;
            public TagRelationHolder()
            {
            }
            /// <summary>
            /// Reads the tags of the first order only; OrderIds must hold at least one id, because
            /// First throws on an empty array.
            /// </summary>
            internal List<int> LoadTags()
            {
                return this.OrderService.GetTags(this.OrderIds.First()).ToList();
            }
        }
        private sealed class TagRelationState
        {
            /// <summary>
            /// Supplies the tag ids to write; GetIds is called only when UpdateOrderTags runs.
            /// </summary>
            public IRelationEngine TagSource;
            public OrderPickerForm.TagRelationHolder Context;
            public TagRelationState()
            {
            }
            /// <summary>
            /// Uses the ids and service held in Context, so Context must be set and filled before
            /// this call. Every order in OrderIds receives the same set of tag ids.
            /// </summary>
            internal void UpdateOrderTags()
            {
                this.Context.OrderService.UpdateTags(
                    this.Context.OrderIds,
                    this.TagSource.GetIds());
            }
        }
        private sealed class ApplyOrdersClosure
        {
            public OrderPickerForm Owner;
            public IList<OrderPickerDTO> SelectedOrders;
            /// <summary>
            /// Holds the predicate after its first creation, so repeated calls pass the same
            /// delegate to FilterRows.
            /// </summary>
            public Predicate<OrderPickerDTO> IsSelectedPredicate;
            public ApplyOrdersClosure()
            {
            }
            internal void RemoveSelectedOrders()
            {
                IGridPresenter<OrderPickerDTO> presenter = this.Owner.orderPickerBindings;
                Predicate<OrderPickerDTO> match;
                if ((match = this.IsSelectedPredicate) == null)
                    match = this.IsSelectedPredicate = new Predicate<OrderPickerDTO>(this.IsSelectedOrder);
                // The stale rows of these orders are filtered out before the fresh ones are added,
                // and the layout is saved only after that, so the stored layout matches the grid.
                // Selection is cleared last because the selected rows were replaced.
                presenter.FilterRows(match);
                this.Owner.orderPickerBindings.AddRange(this.SelectedOrders);
                this.Owner.orderPickerBindings.SaveLayout();
                this.Owner.orderGrid.UnSelectAllRow();
            }
            /// <summary>
            /// Matches by Id, not by reference, so an updated copy of an order still matches its
            /// grid row. Each call scans SelectedOrders, so filtering costs grid rows times
            /// selected orders.
            /// </summary>
            internal bool IsSelectedOrder(OrderPickerDTO order)
            {
                OrderPickerForm.SameOrderMatchContext b = new OrderPickerForm.SameOrderMatchContext();
                b.TargetOrder = order;
                return this.SelectedOrders.Any(new Func<OrderPickerDTO, bool>(b.HasSameId));
            }
        }

        private sealed class SameOrderMatchContext
        {
            public OrderPickerDTO TargetOrder;
            public SameOrderMatchContext()
            {
            }
            /// <summary>
            /// TargetOrder must be set before use; only the Id values are compared.
            /// </summary>
            internal bool HasSameId(OrderPickerDTO other)
            {
                return other.Id == this.TargetOrder.Id;
            }
        }
        private sealed class EnumerablePickerLoader
        {
            public IEnumerable<int> OrderIds;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderService;
            public EnumerablePickerLoader()
            {
            }
            /// <summary>
            /// Same query as the other loaders, taking any IEnumerable of ids; ToList makes the
            /// sequence run once, at call time.
            /// </summary>
            internal List<OrderPickerDTO> LoadOrdersByIds()
            {
                return this.OrderService.GetPickerOrdersByIds(this.OrderIds).ToList<OrderPickerDTO>();
            }
        }
        private sealed class TravelFeeContext
        {
            public List<int> OrderIds;
            public List<M2MBillingTravelFeeOrderDTO> TravelFeeOrders;
            public MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService TravelFeeService;
            public TravelFeeContext()
            {
            }
            internal void AddTravelFees()
            {
                // The order ids and travel fee entries go to the service together in one call; the
                // method returns nothing.
                this.TravelFeeService.AddTravelFeeToOrder(this.OrderIds, this.TravelFeeOrders);
            }
        }
        private sealed class IdListPickerLoader
        {
            public IList<int> OrderIds;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderService;
            public IdListPickerLoader()
            {
            }
            /// <summary>
            /// Same query as the other loaders but takes an IList of ids; the result is copied into
            /// a new list when the method is called.
            /// </summary>
            internal List<OrderPickerDTO> LoadPickerOrders()
            {
                return this.OrderService.GetPickerOrdersByIds(this.OrderIds).ToList<OrderPickerDTO>();
            }
        }
    }
}
