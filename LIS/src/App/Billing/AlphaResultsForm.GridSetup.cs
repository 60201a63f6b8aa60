/*
 * Configures the form's two list-backed grids: one for control alpha results with two toolbar
 * buttons, a grouping panel and a descending sort by Id, and one for alpha results with only a
 * grouping panel.
 */
using System.Collections.Generic;
namespace App.Billing;

using DevExpress.Data;

using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;

using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;

internal partial class AlphaResultsForm : ScannerForm
{
    private void ConfigureAlphaControlGrid(IGridView<QCControlAlphaResultDTO> grid)
    {
        // Each grid starts bound to an empty list, so it shows no rows at first. Sorting by Id
        // descending puts the highest Id first, so Ids 3, 7, 5 show as 7, 5, 3.
        grid.SetDataSourceWithType(GridDataSourceType.List, new List<QCControlAlphaResultDTO>())
                    .ConfigureGrid(BuildControlGrid)
                    .AddBarItem(new LISBarItem
                    {
                        Name = "minusResultsItem",
                        Caption = "Results",
                        Image = Resources.Minus,
                        ClickEvent = OnClearResultsClicked
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = "addResultItem",
                        Caption = "Edit Result",
                        Image = Resources.edit_oclimg16,
                        ClickEvent = OnLoadClicked
                    })
                    .SetShowGroupPanel(true)
                    .SortBy(mapping => mapping.Id,
                            ColumnSortOrder.Descending);
    }
    /// <summary>
    /// Unlike the control grid, no toolbar buttons or sort order are set here.
    /// </summary>
    private void ConfigureAlphaResultGrid(IGridView<QCAlphaResultDTO> grid)
    {
        grid.SetDataSourceWithType(GridDataSourceType.List, new List<QCAlphaResultDTO>())
                    .ConfigureGrid(BuildAlphaResultColumns)
                    .SetShowGroupPanel(true);
    }
}
