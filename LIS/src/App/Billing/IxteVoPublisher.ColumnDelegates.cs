/*
 * Sets up the columns, display formatting and row accessors for the publisher form's order grid,
 * and connects that form's filter controls to an entity editor over the order view. Each column
 * method in DelegateCache sets the caption from the resource table, then chains width, display
 * format, auto-size or filter options onto the builder. The other DelegateCache methods read a
 * field from an order row or turn a value into display text. SelectionClosure reads rows from a
 * grid view that must be assigned first, and LoadClosure needs Owner set before ConfigureEditor
 * runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        private sealed partial class DelegateCache
        {
            internal void ConfigureShortTextColumn(GridColumnBuilder2<OrderIxtevoViewDTO, string> column)
            {
                // Only the caption and width are set here. The other columns use 80 for the short
                // date and integer columns and 120 for the wider ones.
                column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<OrderIxtevoViewDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(393330))
                    .WithWidth(120)
                    .WithDisplayFormat(ResourceStrings.GetString2(146199));
            }

            internal string FormatLocalDate(DateTime? value)
            {
                // A missing date gives null, not an empty string.
                if (!value.HasValue)
                {
                    return null;
                }
                // ToLocalTime treats a value of Unspecified kind as UTC and leaves a Local value
                // unchanged. Stored values are therefore taken to be UTC before formatting.
                return value.Value.ToLocalTime().ToString(ResourceStrings.GetString2(146199));
            }

            internal void SetFieldName(GridColumnBuilder2<OrderIxtevoViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetSortFieldName(GridColumnBuilder2<OrderIxtevoViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureShortDateColumn(GridColumnBuilder2<OrderIxtevoViewDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithWidth(80)
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SetDisplayName(GridColumnBuilder2<OrderIxtevoViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void SetGroupName(GridColumnBuilder2<OrderIxtevoViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281));
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<OrderIxtevoViewDTO, OrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithWidth(120)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string FormatStatus(OrderStatus status)
            {
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<OrderStatus>(status, true);
            }

            internal void ConfigureTextAutoSize(GridColumnBuilder2<OrderIxtevoViewDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(393365))
                    .WithWidth(120)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureIntColumn(GridColumnBuilder2<OrderIxtevoViewDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(393404))
                    .WithWidth(80)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithAllowFilter(false);
            }

            internal bool IsValidStatus(OrderStatus status)
            {
                // Only All and None are rejected. For example, OrderStatus.All gives false and any
                // other member gives true.
                return status != OrderStatus.All && status != OrderStatus.None;
            }

            internal int GetOrderId(OrderIxtevoViewDTO order)
            {
                // GetOrderId, GetOrderKey and GetRecordId all return Id, so they give the same
                // value for a row. Only GetPatientId reads a different field.
                return order.Id;
            }

            internal int GetOrderKey(OrderIxtevoViewDTO order)
            {
                return order.Id;
            }

            internal int GetPatientId(OrderIxtevoViewDTO order)
            {
                return order.PatientId;
            }

            internal int GetRecordId(OrderIxtevoViewDTO order)
            {
                return order.Id;
            }
        }

        private sealed class SelectionClosure
        {
            public GridView View;

            internal object GetRowAt(int rowHandle)
            {
                // View must be assigned before this is called. The handle goes straight to
                // GridView.GetRow, and the row comes back as an untyped object that callers cast.
                return View.GetRow(rowHandle);
            }
        }

        private sealed partial class LoadClosure
        {
            /// <summary>
            /// ConfigureEditor reads every filter control through Owner, so this must be set first.
            /// </summary>
            public IxteVoPublisher Owner;
            public IQueryable<vwOrderIxtevo> Orders;

            internal void ConfigureEditor(EntityEditor<vwOrderIxtevo, OrderIxtevoViewDTO> editor)
            {
                // Each BindValues ties an order property to a control on Owner, with a
                // DelegateCache method that reads the chosen values from that control. Each
                // BindRange does the same using a start editor and an end editor. Null collection
                // and received dates are replaced by DateTimeSqlRange.MinValue, so the range
                // comparison always has a DateTime to test. The owner's test and physician
                // predicates are added after the bindings, status display is switched off, and
                // BuildColumns is passed as the callback for when the query is built.
                editor
                    .BindValues<string, CheckedComboBoxEdit>(order => order.Priority, Owner.priorityFilterEdit, DelegateCache.Instance.GetCheckedItemTexts)
                    .BindValues<OrderStatus, CheckedComboBoxEdit>(order => order.Status, Owner.physicianComboBox, DelegateCache.Instance.GetCheckedOrderStatuses)
                    .BindValues<int, RelationSelector>(order => order.PatientId, Owner.ResultGrid, DelegateCache.Instance.GetIdsFromSelection)
                    .BindValues<int, LookupPanel>(order => order.ClientId, Owner.FilterPanelFour, DelegateCache.Instance.GetIdsFromFilter)
                    .BindValues<int, LookupPanel>(order => order.UnitId.Value, Owner.FilterPanelTwo, DelegateCache.Instance.GetIdsFromRange)
                    .BindRange<DateTime, DateTimeSelector>(order => order.OrderDate, Owner.clientLookup.StartEditor, Owner.clientLookup.EndEditor, DelegateCache.Instance.ReadOptionalDate, "", "")
                    .BindRange<DateTime, DateTimeSelector>(order => order.CollectionDate ?? DateTimeSqlRange.MinValue, Owner.endDateEditor.StartEditor, Owner.endDateEditor.EndEditor, DelegateCache.Instance.ReadDateOrSqlMin, "", "")
                    .BindRange<DateTime, DateTimeSelector>(order => order.ReceivedDate ?? DateTimeSqlRange.MinValue, Owner.startDateEditor.StartEditor, Owner.startDateEditor.EndEditor, DelegateCache.Instance.ReadDateOrSqlMinValue, "", "")
                    .AddPredicate(Owner.BuildTestFilter)
                    .AddPredicate(Owner.BuildPhysicianFilter)
                    .SetShowStatus(false)
                    .OnQueryBuilt(BuildColumns);
            }
        }
    }
}
