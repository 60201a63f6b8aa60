/*
 * Sets up the billing-order grid editor so that the owning screen's filter controls narrow rows of
 * the vwBillingOrders view. Each value binding pairs a row selector with a control and a function
 * that reads the control's selection. Each range binding pairs a date column with a start and end
 * editor. Further predicates come from the owner's filter builders, and ConfigureColumns runs once
 * the query is built. Owner must be assigned before ConfigureEditor runs, because every binding
 * reads from it.
 */
using System;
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
            /// <summary>The screen whose filter controls the editor binds (set by BindBillingOrderGrid).</summary>
            public BillingOrderExporter Owner;
            /// <summary>
            /// Holds ConfigureColumns as a delegate. It is filled on the first ConfigureEditor call
            /// and reused by later calls instead of creating a new delegate each time.
            /// </summary>
            private Action<EntityGrid<vwBillingOrders,BillingOrderSearchDTO>> c42c9903eba1ee4e7ece3a02ff0b28dce;
            /// <summary>
            /// Chains all of the configuration onto the editor in a single fluent expression: value
            /// bindings first, then date ranges, then extra predicates, then status display off,
            /// and finally the query-built callback.
            /// </summary>
            internal void ConfigureEditor(EntityEditor<vwBillingOrders, BillingOrderSearchDTO> editor)
            {
                // Each `??` assignment creates a reader delegate from a DelegateCache.Instance
                // method only when the static slot is empty, so every later editor reuses it.
                // GetSelectedBillingTypes is passed directly and is not cached. The nullable
                // collection and received dates fall back to DateTimeSqlRange.MinValue, so a null
                // date still produces a comparable value for the range check.
                editor
                    .BindValues<int, RelationSelector>(o => o.PatientId, Owner.LocationFilter,
                        DelegateCache.OrderGroupIds ?? (DelegateCache.OrderGroupIds = DelegateCache.Instance.GetBillingIds))
                    .BindValues<int, LookupPanel>(o => o.ClientId, Owner.ClientSource,
                        DelegateCache.OrderRecordIds ?? (DelegateCache.OrderRecordIds = DelegateCache.Instance.GetFilterBillingIds))
                    .BindValues<int, RelationSelector>(o => o.UnitId.Value, Owner.BillingGrid,
                        DelegateCache.OrderGroupKeys ?? (DelegateCache.OrderGroupKeys = DelegateCache.Instance.GetOrderIds))
                    .BindValues<int, LookupPanel>(o => o.BillTypeId.Value, Owner.billTypeSource,
                        DelegateCache.OrderRecordKeys ?? (DelegateCache.OrderRecordKeys = DelegateCache.Instance.GetFilterOrderIds))
                    .BindValues<int, LookupPanel>(o => o.PayerId.Value, Owner.notesFilter,
                        DelegateCache.OrderRecordSelection ?? (DelegateCache.OrderRecordSelection = DelegateCache.Instance.GetFilterIds))
                    .BindValues<OrderStatus, CheckedComboBoxEdit>(o => o.OrderStatus, Owner.orderStatusBox,
                        DelegateCache.OrderStatusSelection ?? (DelegateCache.OrderStatusSelection = DelegateCache.Instance.GetCheckedOrderStatuses))
                    .BindValues<BillingStatus, CheckedComboBoxEdit>(o => o.OrderBillingStatus, Owner.billingStatusBox,
                        DelegateCache.BillingStatusSelection ?? (DelegateCache.BillingStatusSelection = DelegateCache.Instance.GetCheckedBillingStatuses))
                    .BindValues<BillingType, CheckEdit>(o => o.OrderBillTo, Owner.billingTypeFirstCheck,
                        Owner.GetSelectedBillingTypes)
                    .BindRange<System.DateTime, DateTimeSelector>(o => o.OrderDate,
                        Owner.orderDateEdit.StartEditor, Owner.orderDateEdit.EndEditor,
                        DelegateCache.StartDateSelector ?? (DelegateCache.StartDateSelector = DelegateCache.Instance.DateOrMinFrom), "", "")
                    .BindRange<System.DateTime, DateTimeSelector>(o => o.OrderCollectionDate ?? DateTimeSqlRange.MinValue,
                        Owner.collectionDateEdit.StartEditor, Owner.collectionDateEdit.EndEditor,
                        DelegateCache.EndDateSelector ?? (DelegateCache.EndDateSelector = DelegateCache.Instance.DateOrMinTo), "", "")
                    .BindRange<System.DateTime, DateTimeSelector>(o => o.OrderReceivedDate ?? DateTimeSqlRange.MinValue,
                        Owner.providerLookup.StartEditor, Owner.providerLookup.EndEditor,
                        DelegateCache.DateSelector ?? (DelegateCache.DateSelector = DelegateCache.Instance.DateOrMinValue), "", "")
                    .AddPredicate(Owner.BuildPhysicianFilter)
                    .AddPredicate(Owner.BuildTestTypeFilter)
                    .AddPredicate(Owner.BuildHoldResultFilter)
                    .AddPredicate(Owner.BuildHoldBillingFilter)
                    .AddPredicate(Owner.BuildTestFilterExpression)
                    .AddPredicate(Owner.BuildOrderFlagsFilter)
                    .SetShowStatus(false)
                    .OnQueryBuilt(c42c9903eba1ee4e7ece3a02ff0b28dce ?? (c42c9903eba1ee4e7ece3a02ff0b28dce = ConfigureColumns));
            }
        }
    }
}
