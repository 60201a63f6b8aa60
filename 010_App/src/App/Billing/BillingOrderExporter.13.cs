using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private sealed partial class ColumnConfigurator
        {
            /// <summary>
            /// Wires every search filter of the billing order screen onto the editor in one fluent
            /// chain, then the extra predicates, then the column setup once the query is built.
            /// </summary>
            internal void ConfigureEditor(EntityEditor<vwBillingOrders, BillingOrderSearchDTO> editor)
            {
                // Each delegate is fetched from DelegateCache and stored back on first use, so
                // later calls reuse the same delegate instance instead of creating a new one per
                // configuration.
                editor
                    .BindValues<int, RelationSelector>(o => o.PatientId, cf3aed6bdd0f2a18bd1c8e67199db2a12.LocationFilter,
                        DelegateCache.OrderGroupIds ?? (DelegateCache.OrderGroupIds = DelegateCache.Instance.GetBillingIds))
                    .BindValues<int, LookupPanel>(o => o.ClientId, cf3aed6bdd0f2a18bd1c8e67199db2a12.ClientSource,
                        DelegateCache.OrderRecordIds ?? (DelegateCache.OrderRecordIds = DelegateCache.Instance.GetFilterBillingIds))
                    .BindValues<int, RelationSelector>(o => o.UnitId.Value, cf3aed6bdd0f2a18bd1c8e67199db2a12.BillingGrid,
                        DelegateCache.OrderGroupKeys ?? (DelegateCache.OrderGroupKeys = DelegateCache.Instance.GetOrderIds))
                    .BindValues<int, LookupPanel>(o => o.BillTypeId.Value, cf3aed6bdd0f2a18bd1c8e67199db2a12.billTypeSource,
                        DelegateCache.OrderRecordKeys ?? (DelegateCache.OrderRecordKeys = DelegateCache.Instance.GetFilterOrderIds))
                    .BindValues<int, LookupPanel>(o => o.PayerId.Value, cf3aed6bdd0f2a18bd1c8e67199db2a12.notesFilter,
                        DelegateCache.OrderRecordSelection ?? (DelegateCache.OrderRecordSelection = DelegateCache.Instance.GetFilterIds))
                    .BindValues<OrderStatus, CheckedComboBoxEdit>(o => o.OrderStatus, cf3aed6bdd0f2a18bd1c8e67199db2a12.orderStatusBox,
                        DelegateCache.OrderStatusSelection ?? (DelegateCache.OrderStatusSelection = DelegateCache.Instance.GetCheckedOrderStatuses))
                    .BindValues<BillingStatus, CheckedComboBoxEdit>(o => o.OrderBillingStatus, cf3aed6bdd0f2a18bd1c8e67199db2a12.billingStatusBox,
                        DelegateCache.BillingStatusSelection ?? (DelegateCache.BillingStatusSelection = DelegateCache.Instance.GetCheckedBillingStatuses))
                    .BindValues<BillingType, CheckEdit>(o => o.OrderBillTo, cf3aed6bdd0f2a18bd1c8e67199db2a12.billingTypeFirstCheck,
                        cf3aed6bdd0f2a18bd1c8e67199db2a12.GetSelectedBillingTypes)
                    .BindRange<System.DateTime, DateTimeSelector>(o => o.OrderDate,
                        cf3aed6bdd0f2a18bd1c8e67199db2a12.orderDateEdit.From, cf3aed6bdd0f2a18bd1c8e67199db2a12.orderDateEdit.To,
                        DelegateCache.StartDateSelector ?? (DelegateCache.StartDateSelector = DelegateCache.Instance.DateOrMinFrom), "", "")
                    .BindRange<System.DateTime, DateTimeSelector>(o => o.OrderCollectionDate ?? DateTimeSqlRange.MinValue,
                        cf3aed6bdd0f2a18bd1c8e67199db2a12.collectionDateEdit.From, cf3aed6bdd0f2a18bd1c8e67199db2a12.collectionDateEdit.To,
                        DelegateCache.EndDateSelector ?? (DelegateCache.EndDateSelector = DelegateCache.Instance.DateOrMinTo), "", "")
                    .BindRange<System.DateTime, DateTimeSelector>(o => o.OrderReceivedDate ?? DateTimeSqlRange.MinValue,
                        cf3aed6bdd0f2a18bd1c8e67199db2a12.providerLookup.From, cf3aed6bdd0f2a18bd1c8e67199db2a12.providerLookup.To,
                        DelegateCache.DateSelector ?? (DelegateCache.DateSelector = DelegateCache.Instance.DateOrMinValue), "", "")
                    .AddPredicate(cf3aed6bdd0f2a18bd1c8e67199db2a12.BuildPhysicianFilter)
                    .AddPredicate(cf3aed6bdd0f2a18bd1c8e67199db2a12.BuildTestTypeFilter)
                    .AddPredicate(cf3aed6bdd0f2a18bd1c8e67199db2a12.BuildHoldResultFilter)
                    .AddPredicate(cf3aed6bdd0f2a18bd1c8e67199db2a12.BuildHoldBillingFilter)
                    .AddPredicate(cf3aed6bdd0f2a18bd1c8e67199db2a12.BuildTestFilterExpression)
                    .AddPredicate(cf3aed6bdd0f2a18bd1c8e67199db2a12.BuildOrderFlagsFilter)
                    .SetShowStatus(false)
                    .OnQueryBuilt(c42c9903eba1ee4e7ece3a02ff0b28dce ?? (c42c9903eba1ee4e7ece3a02ff0b28dce = ConfigureColumns));
            }
        }
    }
}
