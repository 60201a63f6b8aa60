/*
 * Registers filters for the order grid on an entity editor through one fluent chain. The chain
 * binds order fields to form controls, and each binding gets a delegate that reads the current
 * selection from its control. Those delegates are created on first use and kept in DelegateCache
 * fields, so later calls reuse them. The chain ends by hiding the status display and adding
 * BuildGrid as the handler for a built query. That handler is also cached, in ApplyFilter.
 */
using LIS.Utils.DateTimes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class CaseOrderForm : GridForm
    {
        
        private sealed partial class FilterClosure
        {
            /// <summary>
            /// Each Bind call returns the editor, so the bindings stack up in source order on the
            /// one instance passed in. Every time this runs, it adds the bindings to that editor
            /// again.
            /// </summary>
            internal void BuildFilters(EntityEditor<Order, OrderPracticeFusionDTO> editor)
            {
                EntityEditor<Order, OrderPracticeFusionDTO> f = editor;

                // BindValues maps one value from each order, such as Priority, Status or
                // PatientId. BindCollection maps a sequence: the Ids of Physicians, or the TestIds
                // of Tests. Each BindRange pairs a start editor and an end editor with a DateTime
                // field and passes two empty strings. CollectionDate and ReceivedDate fall back to
                // DateTimeSqlRange.MinValue, so an order with no collection date is compared as
                // that minimum value and not as null. The `??` assignments fill each cache field
                // on first use only.
                f
                    .BindValues<string, DevExpress.XtraEditors.CheckedComboBoxEdit>(order => order.Priority,
                    this.Owner.physicianComboBox,
                    (DelegateCache.CheckedItemTexts ?? (DelegateCache.CheckedItemTexts = new Func<DevExpress.XtraEditors.CheckedComboBoxEdit, IEnumerable<string>>(DelegateCache.Instance.GetCheckedItemTexts))))
                    .BindValues<OrderStatus, DevExpress.XtraEditors.CheckedComboBoxEdit>(order => order.Status,
       this.Owner.clientComboBox,
       DelegateCache.CheckedOrderStatuses ?? (DelegateCache.CheckedOrderStatuses = new Func<DevExpress.XtraEditors.CheckedComboBoxEdit, IEnumerable<OrderStatus>>(DelegateCache.Instance.GetCheckedOrderStatuses)))
.BindValues<int, RelationSelector>(order => order.PatientId,
       this.Owner.orderPanel,
       DelegateCache.OrderIdSelector ?? (DelegateCache.OrderIdSelector = new Func<RelationSelector, IEnumerable<int>>(DelegateCache.Instance.SelectOrderIds)))
                    .BindCollection<int, LookupPanel>(order => order.Physicians.Select(physician => physician.Id),
this.Owner.firstGridBar,
(DelegateCache.ItemIdSelector ?? (DelegateCache.ItemIdSelector = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.SelectItemIds))))
                    .BindValues<int, LookupPanel>(order => order.PatientClientId,
this.Owner.clientGrid,
(DelegateCache.LinkedItemIdSelector ?? (DelegateCache.LinkedItemIdSelector = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.SelectLinkedItemIds))))
                    .BindValues<int, LookupPanel>(order => order.PatientRoom.UnitId.Value,
                    this.Owner.clientPanel,
                    (DelegateCache.ReferencedItemIdSelector ?? (DelegateCache.ReferencedItemIdSelector = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.SelectReferencedItemIds))))
                    .BindCollection<int, LookupPanel>(order => order.Tests.Select(test => test.TestId),
this.Owner.patientGrid,
(DelegateCache.AssignedItemIdSelector ?? (DelegateCache.AssignedItemIdSelector = new Func<LookupPanel, IEnumerable<int>>(DelegateCache.Instance.SelectAssignedItemIds))))
                    .BindRange<DateTime, DateTimeSelector>(order => order.OrderDate,
this.Owner.dateToFilter.StartEditor,
this.Owner.dateToFilter.EndEditor,
(DelegateCache.StartDateSelector ?? (DelegateCache.StartDateSelector = new Func<DateTimeSelector, DateTime>(DelegateCache.Instance.GetStartDateOrMin))), "", "")
                    .BindRange<DateTime, DateTimeSelector>(order => order.CollectionDate ?? DateTimeSqlRange.MinValue,
                    this.Owner.dateFromFilter.StartEditor,
this.Owner.dateFromFilter.EndEditor,
(DelegateCache.EndDateSelector ?? (DelegateCache.EndDateSelector = new Func<DateTimeSelector, DateTime>(DelegateCache.Instance.GetEndDateOrMin))), "", "")
                    .BindRange<DateTime, DateTimeSelector>(order => order.ReceivedDate ?? DateTimeSqlRange.MinValue,
                    this.Owner.clientFilter.StartEditor,
this.Owner.clientFilter.EndEditor,
(DelegateCache.CreatedDateSelector ?? (DelegateCache.CreatedDateSelector = new Func<DateTimeSelector, DateTime>(DelegateCache.Instance.GetCreatedDateOrMin))), "", "")
.SetShowStatus(false)
                .OnQueryBuilt(ApplyFilter ?? (
                ApplyFilter = new Action<EntityGrid<Order, OrderPracticeFusionDTO>>(BuildGrid)));
            }
        }
    }
}
