/*
 * Connects the order search screen's controls to filters on Order entities. BuildFilters passes
 * the editor a fluent chain of bindings, each pairing an Order member selector with a control of
 * the owning form and a shared DelegateCache delegate that reads values from that control.
 * Single-valued members use BindValues, members reached through child collections use
 * BindCollection, and dates use BindRange with start and end editors.
 */
using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Linq;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder : GridForm
    {
        private sealed partial class FilterState
        {
            /// <summary>
            /// Form whose lists, grids, panel and date editors supply the filter inputs; it must be
            /// set before BuildFilters runs, because every binding reads a control from it.
            /// </summary>
            public GridColumnSortBuilder Owner;
            public System.Linq.IQueryable<Order> Orders;

            /// <summary>
            /// Registers every search filter for the IxteVo order list on the given editor.
            /// Priority and status come from checked lists, the ID filters from grids and panels,
            /// and three date ranges from From/To editor pairs.
            /// </summary>
            internal void BuildFilters(EntityEditor<Order, OrderIxteVoDTO> editor)
            {
                // Collection and received dates are nullable, so a missing date becomes
                // DateTimeSqlRange.MinValue and the range filter always has a value to compare.
                // The chain ends by turning status display off and registering BuildIxteVoQuery
                // through OnQueryBuilt.
                editor
                    .BindValues(o => o.Priority, Owner.orderPriorityList, DelegateCache.Instance.GetCheckedStrings)
                    .BindValues(o => o.Status, Owner.orderStatusList, DelegateCache.Instance.GetCheckedStatuses)
                    .BindValues(o => o.PatientId, Owner.PatientDetailGrid, DelegateCache.Instance.GetSourceIds)
                    .BindCollection(o => o.Physicians.Select(p => p.Id), Owner.PhysicianPanel, DelegateCache.Instance.GetDetailIdsA)
                    .BindValues(o => o.PatientClientId, Owner.ClientSearchGrid, DelegateCache.Instance.GetDetailIdsB)
                    .BindValues(o => o.PatientRoom.UnitId.Value, Owner.ClientGrid, DelegateCache.Instance.GetDetailIdsC)
                    .BindCollection(o => o.Tests.Select(t => t.TestId), Owner.PatientSearchGrid, DelegateCache.Instance.GetDetailIdsD)
                    .BindRange(o => o.OrderDate, Owner.cityEditor.StartEditor, Owner.cityEditor.EndEditor, DelegateCache.Instance.GetStartDateOrMin, "", "")
                    .BindRange(o => o.CollectionDate ?? DateTimeSqlRange.MinValue, Owner.amountEditor.StartEditor, Owner.amountEditor.EndEditor, DelegateCache.Instance.GetEndDateOrMin, "", "")
                    .BindRange(o => o.ReceivedDate ?? DateTimeSqlRange.MinValue, Owner.dateEditor.StartEditor, Owner.dateEditor.EndEditor, DelegateCache.Instance.GetReportDateOrMin, "", "")
                    .SetShowStatus(false)
                    .OnQueryBuilt(BuildIxteVoQuery);
            }
        }
    }
}
