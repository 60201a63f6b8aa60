/*
 * Builds the filter chain for a grid of toxicology orders from the controls on the owning form.
 * ApplyFilters starts from the GridFilter it is given and extends it step by step. Bound filters
 * tie an order property to a selector or combo control, and range filters tie a date property to
 * start and end editors. The remaining steps append predicate factories taken from the owner, then
 * the closure's own Predicate through a cached factory and a cached query configurator. Owner must
 * be set before ApplyFilters runs, because every step reads its controls.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private sealed partial class FilterClosure
        {
            /// <summary>
            /// Form whose selectors, combos, check edits and date editors supply the filter values;
            /// ApplyFilters dereferences it at every step.
            /// </summary>
            public ToxicologyOrderFilters Owner;
            public VirtualGridDataSource<ToxicologyOrderDTO> Query;
            /// <summary>
            /// Extra condition read lazily through GetPredicate, so a value assigned after
            /// ApplyFilters is still picked up whenever the factory is invoked.
            /// </summary>
            public Expression<Func<ToxicologyOrderDTO, bool>> Predicate;
            /// <summary>
            /// Cached delegate to GetPredicate, created on the first ApplyFilters call and reused
            /// afterwards, so repeated calls pass the same delegate instance.
            /// </summary>
            public Func<Expression<Func<ToxicologyOrderDTO, bool>>> PredicateFactory;
            /// <summary>
            /// Cached query configurator, filled in the same way as PredicateFactory; if it is
            /// assigned beforehand, that action is used instead of BuildOrderBarItems.
            /// </summary>
            public Action<IGridView<ToxicologyOrderDTO>> ConfigureQuery;

            /// <summary>
            /// Each AddBoundFilter, AddRangeFilter and AddFilter call returns a GridFilter that the
            /// next call extends, so the steps form one chain starting from gridFilter.
            /// </summary>
            internal void ApplyFilters(GridFilter<ToxicologyOrderDTO> gridFilter)
            {
                GridFilter<ToxicologyOrderDTO> filter = gridFilter;
                // Patient ids are matched against the DocumentGrid selection. GetSelectedIds is
                // passed as a delegate and not invoked, so the ids are not fetched at this point.
                Expression<Func<ToxicologyOrderDTO, int>> keySelector = order => order.PatientId;
                RelationSelector documentGrid = this.Owner.DocumentGrid;
                Func<RelationSelector, IEnumerable<int>> func = DelegateCache.Instance.GetSelectedIds;
                GridFilter<ToxicologyOrderDTO> patientIdAndCriteria = filter.AddBoundFilter<int, RelationSelector>(keySelector, documentGrid, func);
                GridFilter<ToxicologyOrderDTO> clientIdAndCriteria = patientIdAndCriteria.AddBoundFilter<int, RelationSelector>(order => order.ClientId, this.Owner.FilterTwo, DelegateCache.Instance.GetRequestedIds);
                GridFilter<ToxicologyOrderDTO> unitIdAndCriteria = clientIdAndCriteria.AddBoundFilter<int, RelationSelector>(order => order.UnitId.Value, this.Owner.FilterOne, DelegateCache.Instance.GetCheckedIds);
                GridFilter<ToxicologyOrderDTO> priorityAndCriteria = unitIdAndCriteria.AddBoundFilter<string, CheckedComboBoxEdit>(order => order.Priority, this.Owner.billingTypeCombo, DelegateCache.Instance.GetCheckedValueStrings);
                GridFilter<ToxicologyOrderDTO> orderStatusAndCriteria = priorityAndCriteria.AddBoundFilter<OrderStatus, CheckedComboBoxEdit>(order => order.Status, this.Owner.billTypeCombo, DelegateCache.Instance.GetCheckedOrderStatuses);
                GridFilter<ToxicologyOrderDTO> orderBillingStatusAndCriteria = orderStatusAndCriteria.AddBoundFilter<BillingStatus, CheckedComboBoxEdit>(order => order.OrderBillingStatus, this.Owner.billingStatusCombo, DelegateCache.Instance.GetCheckedBillingStatuses);
                // Billing type takes its values from a method on the owner rather than from a
                // DelegateCache entry, with the BillingTypeZeroCheck edit as its source.
                GridFilter<ToxicologyOrderDTO> orderBillingTypeAndCriteria = orderBillingStatusAndCriteria.AddBoundFilter<BillingType, CheckEdit>(order => order.BillTo, this.Owner.BillingTypeZeroCheck, new Func<CheckEdit, IEnumerable<BillingType>>(this.Owner.GetSelectedBillingTypes));
                // Each range filter pairs the start and end editors of one search panel with a
                // date getter and two resource strings; all three dates use the same two strings.
                GridFilter<ToxicologyOrderDTO> orderDateAndCriteria = orderBillingTypeAndCriteria.AddRangeFilter<DateTime, DateTimeSelector>(order => order.OrderDate, this.Owner.UnitSearchFilter.StartEditor, this.Owner.UnitSearchFilter.EndEditor, DelegateCache.Instance.GetStartDate, ResourceStrings.GetString2(37282), ResourceStrings.GetString2(23047));
                // Orders with no collection date are mapped to DateTimeSqlRange.MinValue, so the
                // range comparison always has a value; ReceivedDate below is treated the same way.
                GridFilter<ToxicologyOrderDTO> collectionDateAndCriteria = orderDateAndCriteria.AddRangeFilter<DateTime, DateTimeSelector>(order => order.CollectionDate ?? DateTimeSqlRange.MinValue, this.Owner.PhysicianSearchFilter.StartEditor, this.Owner.PhysicianSearchFilter.EndEditor, DelegateCache.Instance.GetEndDate, ResourceStrings.GetString2(37282), ResourceStrings.GetString2(23047));
                GridFilter<ToxicologyOrderDTO> receivedDateAndCriteria = collectionDateAndCriteria.AddRangeFilter<DateTime, DateTimeSelector>(order => order.ReceivedDate ?? DateTimeSqlRange.MinValue, this.Owner.ClientSearchFilter.StartEditor, this.Owner.ClientSearchFilter.EndEditor, DelegateCache.Instance.GetEffectiveDate, ResourceStrings.GetString2(37282), ResourceStrings.GetString2(23047));
                // After the collector filter, ten owner-built predicate factories are appended in
                // a fixed sequence, followed by the closure's own predicate and then the query
                // configurator.
                GridFilter<ToxicologyOrderDTO> collectedByIdAndCriteria = receivedDateAndCriteria.AddBoundFilter<int, RelationSelector>(order => order.CollectedById.Value, this.Owner.FilterSeven, DelegateCache.Instance.GetPendingIds)
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildOrderIdsFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildOrderHoldResultFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildOrderHoldBillingFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildTestFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildOrderFlagFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildCodeRangeFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildWorksheetFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildInstrumentFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildEmployeeFilter))
                    .AddFilter(new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.Owner.BuildPendingResultFilter))
                    .AddFilter(this.PredicateFactory ?? (this.PredicateFactory = new Func<Expression<Func<ToxicologyOrderDTO, bool>>>(this.GetPredicate)))
                    .AddQueryConfigurator(this.ConfigureQuery ?? (this.ConfigureQuery = new Action<IGridView<ToxicologyOrderDTO>>(this.BuildOrderBarItems)));
            }

            /// <summary>
            /// Returns the field's current value at call time, which stays null if Predicate was
            /// never assigned.
            /// </summary>
            internal Expression<Func<ToxicologyOrderDTO, bool>> GetPredicate()
            {
                return this.Predicate;
            }
        }
    }
}
