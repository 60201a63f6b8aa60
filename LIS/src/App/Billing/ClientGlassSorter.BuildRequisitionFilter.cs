/*
 * Builds the requisition search filter for the billing grid by binding fields of the requisition
 * view to the owning form's controls. Each field's condition takes its values from a shared
 * delegate or an owner method, date fields get start and end editors, and the owner's custom
 * predicates are added. Once the query is built, the editor hands the grid to the OnApplied
 * callback.
 */
namespace App.Billing {
    using MIVITIX.Core.Domain.Data.Views;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using LIS.Utils.DateTimes;

    internal partial class ClientGlassSorter : GridForm {
        private sealed partial class FilterContext {
            /// <summary>
            /// Assigned BuildRequisitionGrid on the first BuildRequisitionFilter call if it is
            /// still null; a handler set beforehand is kept.
            /// </summary>
            public global::System.Action<EntityGrid<vwRequisitions, RequisitionViewDTO>> OnApplied;
            /// <summary>
            /// Must be set before BuildRequisitionFilter runs, because every binding reads a
            /// control or method from it.
            /// </summary>
            public ClientGlassSorter Owner;
            public global::System.Linq.IQueryable<vwRequisitions> Requisitions;
            internal void BuildRequisitionFilter(
                EntityEditor<vwRequisitions, RequisitionViewDTO>
                    editor) {
                // Each call returns the editor, so one fluent chain registers the value bindings,
                // then the date ranges, then the owner predicates, and finally the completion
                // callback.
                editor.BindValues(x => x.Priority,
                        Owner.priorityEdit, DelegateCache.Instance.GetCheckedStrings)
                    .BindValues(x => x.BillTo,
                        Owner.firstBillingCheck,
                        Owner.GetBillingTypes)
                    .BindValues(x => x.PatientId,
                        Owner.checkEligibilityItem, DelegateCache.Instance.GetSelectedIds)
                    .BindValues(x => x.ClientId,
                        Owner.clientGrid, DelegateCache.Instance.GetSelectedIdsForExport)
                    .BindValues(x => x.UnitId.Value, Owner.lotFilter, DelegateCache.Instance.GetSelectedIdsForFilter)
                    .BindValues(x => x.Status,
                        Owner.priorityComboBox, DelegateCache.Instance.GetCheckedStatuses)
                    .BindValues(x => x.BillTo,
                        Owner.firstBillingCheck,
                        Owner.GetBillingTypes)
                    .BindRange(x => x.OrderDate,
                        Owner.dateRangeEnd.StartEditor,
                        Owner.dateRangeEnd.EndEditor,
                        DelegateCache.Instance.ToDateOrSqlMin, "", "")
                    .BindRange(x => x.CollectionDate ?? DateTimeSqlRange.MinValue,
                        Owner.collectionDateEdit.StartEditor,
                        Owner.collectionDateEdit.EndEditor,
                        DelegateCache.Instance.ToDateOrSqlMinAlt, "", "")
                    .BindValues(x => x.UnitId.Value, Owner.lotFilter, DelegateCache.Instance.GetSelectedIdsForSort)
                    .BindValues(x => x.CollectedById.Value,
                        Owner.addTravelFeeItem, DelegateCache.Instance.GetSelectedIdsForPage)
                    .AddPredicate(Owner.GetTestFilter)
                    .AddPredicate(Owner.GetCodeRangeFilter)
                    .AddPredicate(Owner.GetTestTypeFilter)
                    .AddPredicate(Owner.GetPhysiciansFilter)
                    .AddPredicate(Owner.GetWorksheetFilter)
                    .AddPredicate(Owner.GetInstrumentFilter)
                    .AddPredicate(Owner.GetEmployeeFilter)
                    .SetShowStatus(
                        false)
                    .OnQueryBuilt(OnApplied ?? (OnApplied = BuildRequisitionGrid));
            }
        }
    }
}
