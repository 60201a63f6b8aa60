using System;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class FilterBuilder
        {
            /// <summary>
            /// Registers every search criterion for billing orders on the given filter in one
            /// fluent chain, where each Add call returns the filter for the next. Bound filters
            /// link a DTO property to an editor on Owner through a selector delegate. Range filters
            /// take a start and an end editor. Plain filters and the query configurator are
            /// providers supplied by Owner or by this class.
            /// </summary>
            internal void BuildFilter(GridFilter<BillingOrderSearchDTO> filter)
            {
                // Each selector is cached with a "?? (x = ...)" assignment, so the first
                // BuildFilter call creates the delegate from a DelegateCache.Instance method group
                // and later calls reuse that same instance. Owner.GetCheckedBillingTypes is passed
                // directly, so it gets a new delegate each time. For the collection and received
                // dates, a null is replaced by DateTimeSqlRange.MinValue, which keeps the range
                // expression on a non-null DateTime; an order with no collection date is therefore
                // compared as if dated MinValue.
                filter
                    .AddBoundFilter<int, RelationSelector>(o => o.PatientId, Owner.FilterFive,
                        DelegateCache.OrderIdSelectorA ?? (DelegateCache.OrderIdSelectorA = DelegateCache.Instance.GetPrimaryKeys))
                    .AddBoundFilter<int, RelationSelector>(o => o.ClientId, Owner.ClientGrid,
                        DelegateCache.OrderIdSelectorB ?? (DelegateCache.OrderIdSelectorB = DelegateCache.Instance.GetSecondaryKeys))
                    .AddBoundFilter<int, RelationSelector>(o => o.UnitId.Value, Owner.FilterOne,
                        DelegateCache.OrderIdSelectorC ?? (DelegateCache.OrderIdSelectorC = DelegateCache.Instance.GetTertiaryKeys))
                    .AddBoundFilter<int, LookupPanel>(o => o.BillTypeId.Value, Owner.BillTypeGrid,
                        DelegateCache.PatientIdSelectorA ?? (DelegateCache.PatientIdSelectorA = DelegateCache.Instance.GetItemKeys))
                    .AddBoundFilter<int, LookupPanel>(o => o.PayerId.Value, Owner.PayerGrid,
                        DelegateCache.PatientIdSelectorB ?? (DelegateCache.PatientIdSelectorB = DelegateCache.Instance.GetRowKeys))
                    .AddBoundFilter<OrderStatus, CheckedComboBoxEdit>(o => o.OrderStatus, Owner.ServiceFilter,
                        DelegateCache.OrderStatusListSelector ?? (DelegateCache.OrderStatusListSelector = DelegateCache.Instance.GetCheckedOrderStatuses))
                    .AddBoundFilter<BillingStatus, CheckedComboBoxEdit>(o => o.OrderBillingStatus, Owner.ProcedureFilter,
                        DelegateCache.BillingStatusListSelector ?? (DelegateCache.BillingStatusListSelector = DelegateCache.Instance.GetCheckedBillingStatuses))
                    .AddBoundFilter<BillingType, CheckEdit>(o => o.OrderBillTo, Owner.OnlyActiveCheck, Owner.GetCheckedBillingTypes)
                    .AddRangeFilter<DateTime, DateTimeSelector>(o => o.OrderDate, Owner.SearchTextFilter.StartEditor, Owner.SearchTextFilter.EndEditor,
                        DelegateCache.DateSelectorA ?? (DelegateCache.DateSelectorA = DelegateCache.Instance.GetFromDateOrMin), "", "")
                    .AddRangeFilter<DateTime, DateTimeSelector>(o => o.OrderCollectionDate ?? DateTimeSqlRange.MinValue, Owner.StatusFilter.StartEditor, Owner.StatusFilter.EndEditor,
                        DelegateCache.DateSelectorB ?? (DelegateCache.DateSelectorB = DelegateCache.Instance.GetToDateOrMin), "", "")
                    .AddRangeFilter<DateTime, DateTimeSelector>(o => o.OrderReceivedDate ?? DateTimeSqlRange.MinValue, Owner.DateRangeFilter.StartEditor, Owner.DateRangeFilter.EndEditor,
                        DelegateCache.DateSelectorC ?? (DelegateCache.DateSelectorC = DelegateCache.Instance.GetCreatedDateOrMin), "", "")
                    .AddFilter(Owner.BuildPhysicianFilter)
                    .AddFilter(Owner.BuildTestTypeFilter)
                    .AddFilter(Owner.BuildHoldResultFilter)
                    .AddFilter(Owner.BuildHoldBillingFilter)
                    .AddFilter(Owner.BuildTestFilter)
                    .AddFilter(Owner.BuildFlagFilter)
                    .AddFilter(ActiveFilterProvider ?? (ActiveFilterProvider = GetBaseFilter))
                    .AddFilter(ArchivedFilterProvider ?? (ArchivedFilterProvider = GetDefaultFilter))
                    .AddQueryConfigurator(ConfigureOptions ?? (ConfigureOptions = BuildSearchBar));
            }

            /// <summary>
            /// Supplies the ActiveFilterProvider delegate set up in BuildFilter by returning the
            /// BaseFilter expression as it stands, with no change or combination.
            /// </summary>
            internal Expression<Func<BillingOrderSearchDTO, bool>> GetBaseFilter()
            {
                return BaseFilter;
            }

            /// <summary>
            /// Supplies the ArchivedFilterProvider delegate. It calls
            /// Owner.BuildPendingResponsibilityFilter each time the provider runs, so the
            /// expression reflects the owner's state at that moment and not at the time BuildFilter
            /// ran.
            /// </summary>
            internal Expression<Func<BillingOrderSearchDTO, bool>> GetDefaultFilter()
            {
                return Owner.BuildPendingResponsibilityFilter();
            }
        }
    }
}
