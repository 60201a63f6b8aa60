/*
 * Wires a standing-order entity editor to the owning grid form's filter controls. Each chained
 * call pairs a selector that reads one value from a StandingOrder with a control on Owner and a
 * SortDelegates or Owner method that reads that control's choices. The last call hands over the
 * callback to run once the query is built.
 */
#region Using directives

using System;
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Shared.Enums;

#endregion

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        private sealed partial class FilterClosure
        {
            /// <summary>
            /// Every binding returns the editor, so the calls chain in one expression. The callback
            /// is stored in ApplyCallback on the first call, and later calls reuse that same
            /// delegate instead of creating a new one from BuildGrid.
            /// </summary>
            internal void ApplyFilters(EntityEditor<StandingOrder, StandingOrderDTO> editor)
            {
                // Missing physician or test ids become -1 so the selector still yields an int. The
                // unit id comes from PatientUnitId when it is set, and otherwise from the patient
                // room's UnitId.
                editor
                    .BindValues<int, RelationSelector>(
                        order => order.PatientId,
                        Owner.dateFilter,
                        SortDelegates.Instance.SelectSourceIds)
                    .BindValues<int, LookupPanel>(
                        order => order.PhysicianId.HasValue ? order.PhysicianId.Value : -1,
                        Owner.deliveryFilter,
                        SortDelegates.Instance.SelectCheckedIds)
                    .BindValues<int, LookupPanel>(
                        order => order.PatientClientId,
                        Owner.accountFilter,
                        SortDelegates.Instance.SelectSelectedIds)
                    .BindValues<int, LookupPanel>(
                        order => order.PatientUnitId != null ? order.PatientUnitId.Value : order.PatientRoom.UnitId.Value,
                        Owner.customerFilter,
                        SortDelegates.Instance.SelectFilteredIds)
                    .BindValues<int, LookupPanel>(
                        order => order.TestId.HasValue ? order.TestId.Value : -1,
                        Owner.procedureCodesList,
                        SortDelegates.Instance.SelectVisibleIds)
                    .BindValues<MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.RecurrenceType, CheckedComboBoxEdit>(
                        order => order.Schedule.Type,
                        Owner.checkedFrequencyBox,
                        SortDelegates.Instance.GetCheckedRecurrenceTypes)
                    .BindRange<DateTime, DateTimeSelector>(
                        order => order.Schedule.EndDate.Value,
                        Owner.filterPanel.StartEditor,
                        Owner.filterPanel.EndEditor,
                        SortDelegates.Instance.GetDateOrMinimum,
                        "",
                        "")
                    .BindValue<StandingOrderStatus, RadioGroup>(
                        order => order.Status,
                        Owner.frequencyRadioGroup,
                        Owner.GetSelectedStatus)
                    .SetShowStatus(false)
                    .OnQueryBuilt(ApplyCallback ?? (ApplyCallback = BuildGrid));
            }
        }
    }
}
