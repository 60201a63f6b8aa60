/*
 * Sets up a grid of microbiology order results and tests whether a result belongs to the
 * call-order results. BuildMicrobiologyGrid binds the grid to an empty list of result objects and
 * gets its column layout from ConfigureColumns. It also hooks up row highlighting through two
 * shared delegates, adds a toolbar item that runs OnTransmitClick, shows the group panel and sorts
 * rows by Id. IsInCallOrders reads the callOrderResults collection held elsewhere in the class.
 */
using DevExpress.Data;
using LIS.Express.Core;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class OrderResultGrid
    {
        private void BuildMicrobiologyGrid(IGridView<OrderMicrobiologyResultDTO> grid)
        {
            // The grid starts out bound to an empty list of the result type. The descending sort
            // on Id puts the highest Id first, so rows with Ids 3, 7 and 5 show as 7, 5, 3. The
            // toolbar item's name and caption come from resource lookups by number.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<OrderMicrobiologyResultDTO>())
                .ConfigureGrid(ConfigureColumns)
                .SetRowHighlight(DelegateCache.Instance.HasCallRules, DelegateCache.Instance.GetAlertColor)
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(256835), Caption = ResourceStrings.GetString2(256305), ClickEvent = OnTransmitClick })
                .SetShowGroupPanel(true)
                .SortBy(p => p.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Columns appear in the order they are added here. HaveSensitivity and Status pass their
        /// values through GetBooleanText and GetDescription instead of showing them raw.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<OrderMicrobiologyResultDTO> columns)
        {
            // HaveSensitivity is the only column given Priority2.Urgent; every other column passes
            // Priority2.None. Organism is the only column that passes no configuration delegate as
            // its second argument.
            columns
                .AddTextColumn(p => p.Id, DelegateCache.Instance.SortMicroIntColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.TestCode, DelegateCache.Instance.SelectMicroTextColumnA, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.TestName, DelegateCache.Instance.SetMicroTextColumnWidth200, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Organism, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Quantity, DelegateCache.Instance.ReadMicroTextColumnA, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Flag, DelegateCache.Instance.DisableMicroTextColumnEditing, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.HaveSensitivity, DelegateCache.Instance.ConfigureCenteredColumn, null, GetBooleanText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(p => p.CollectionSiteFormatted, DelegateCache.Instance.SetColumnCaption, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Status, DelegateCache.Instance.ConfigureStatusColumn, null, GetDescription, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.OrderCode, DelegateCache.Instance.ConfigureReadOnlyColumn, null, null, null, null, false, Priority2.None, null, false);
        }

        private bool IsInCallOrders(OrderMicrobiologyResultDTO result)
        {
            // Matching is by Id alone, so a separate object with an equal Id counts as a member.
            // The Id list is scanned for each call, and an empty callOrderResults gives false.
            return callOrderResults.Select(p => p.Id).Contains(result.Id);
        }
    }
}
