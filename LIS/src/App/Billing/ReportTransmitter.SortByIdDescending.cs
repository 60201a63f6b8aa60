/*
 * Configures a grid of microbiology result rows with an empty list as data source, columns from
 * BuildColumns2, a row highlight rule, a shown group panel and a descending sort on Id.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    [Area(typeof(ResourceEntry28))]
    internal partial class ReportTransmitter : ScannerForm
    {
        private void SortByIdDescending(IGridView<OrderMicrobiologyResultDTO> grid)
        {
            // The grid starts with no rows; once rows are supplied, the sort lists the highest Id
            // first.
            grid
                .SetDataSourceWithType(GridDataSourceType.List, new List<OrderMicrobiologyResultDTO>())
                .ConfigureGrid(BuildColumns2)
                .SetRowHighlight(DelegateCache.Instance.HasMicroReleaseDate, null)
                .SetShowGroupPanel(true)
                .SortBy(_ => _.Id, ColumnSortOrder.Descending);
        }
    }
}
