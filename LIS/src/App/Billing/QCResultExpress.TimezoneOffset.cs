/*
 * Sets up two grids through chained fluent calls. Each grid starts with an empty list as its data
 * source, gets its columns from a separate builder method and shows its group panel. The
 * control-result grid also gets two toolbar buttons wired to click handlers and a default
 * descending sort on Id.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using DevExpress.Data;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.DataTransferObjects.QC.QCControls;
    using MIVITIX.Core.DataTransferObjects.QC.QCResult;

    internal partial class ControlResultGridBuilder : ScannerForm
    {
        private void InitializeControlResultGrid(IGridView<QCControlResultDTO> grid)
        {
            // Each call in the chain acts on the value returned by the call before it. The
            // descending sort places a row with Id 12 above one with Id 7.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<QCControlResultDTO>())
                .ConfigureGrid(BuildControlResultGrid)
                .AddBarItem(new LISBarItem
                {
                    Name = "LM13-001",
                    Caption = "ExcludedFromCalculations",
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = RemoveSelectedControls
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "LM13-002",
                    Caption = "Comments",
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = (sender, args) => OnRemoveClick()
                })
                .SetShowGroupPanel(true)
                .SortBy<int>(item => item.Id, ColumnSortOrder.Descending);
        }

        private void InitializeQCResultGrid(IGridView<QCResultDTO> grid)
        {
            // Unlike the control grid, this grid gets no toolbar buttons and no default sort.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<QCResultDTO>())
                .ConfigureGrid(ConfigureResultColumns)
                .SetShowGroupPanel(true);
        }
    }
}
