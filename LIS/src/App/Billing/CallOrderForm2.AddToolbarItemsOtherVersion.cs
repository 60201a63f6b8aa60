/*
 * Sets up the call-order grid for this form. It binds an empty typed list, defines the columns,
 * turns on the group panel, turns off auto filtering and adds three toolbar buttons wired to the
 * form's order handlers. The whole setup is one fluent chain, so each step acts on whatever the
 * step before it returns.
 */
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CallOrderForm2 : ScannerForm
    {
        /// <summary>
        /// Only shapes the grid and loads no rows. The data source starts as an empty
        /// List&lt;CallOrderDTO&gt;, so rows have to be supplied later before anything shows.
        /// </summary>
        private void AddToolbarItems(IGridView<CallOrderDTO> view)
        {
            // The Id column is hidden but still carries a descending sort, so rows are ordered
            // highest Id first without the Id being visible. Code and Birthdate size to their
            // displayed cells. Captions and bar item names come from resource string lookups, and
            // each bar item's ClickEvent points at a handler of this form.
            view.SetDataSourceWithType(GridDataSourceType.List, new List<CallOrderDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(o => o.Id, c => c.WithVisible(false).WithSortOrder(ColumnSortOrder.Descending), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.Code, c => c.WithCaption(ResourceStrings.GetString2(6981)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.Birthdate, c => c.WithCaption(ResourceStrings.GetString2(306786)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.Client, c => c.WithCaption(ResourceStrings.GetString2(147337)), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(o => o.Status, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, false))
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(255356), Caption = ResourceStrings.GetString2(47961), Image = LIS.Properties.Resources.Minus, ClickEvent = OnInternalCommentOrderClickAsync })
                .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(215330), Caption = ResourceStrings.GetString2(161678), Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = OnEditGridOrderClickAsync })
                .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(255403), Caption = ResourceStrings.GetString2(212348), Image = LIS.Properties.Resources.Comments_img16, ClickEvent = OnMinusGridOrderClick });
        }
    }
}
