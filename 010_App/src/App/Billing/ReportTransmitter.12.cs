using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Kernel.Interfaces;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.DataTransferObjects.Results.New;
using MIVITIX.Core.Shared.Kernel.Enums.Culture;
using MIVITIX.LIS.Environment.Core.Kernel.Extensions.ServiceProvider;
using MIVITIX.LIS.Environment.Core.Kernel.Localization;
using MIVITIX.LIS.Environment.Core.Kernel.Notification.EventManager;
using MIVITIX.LIS.Environment.Core.Kernel.NotificationPresenter.Exceptions;
using MIVITIX.LIS.Environment.Core.Kernel.NotificationPresenter.Notifications;
using MIVITIX.LIS.Environment.Core.Kernel.Profiler;
using MIVITIX.LIS.Environment.Framework.Notification;
using MIVITIX.LIS.Environment.Modules.Core.ProductEnvironment.Kernel;
using MIVITIX.LIS.Reports.Express.Commands.Reports;
using MIVITIX.LIS.Reports.Express.Controls.ExpressUserControl2;
using MIVITIX.LIS.Reports.Express.Forms.Reports;
using MIVITIX.LIS.Reports.Kernel.ReportBase.ReportBase;
using MIVITIX.LIS.Reports.SettingProvider.Kernel;

namespace App.Billing
{
    [Area(typeof(ResourceEntry28))]
    internal partial class ReportTransmitter : ScannerForm
    {
        /// <summary>
        /// Despite its name, this method sets up the microbiology results grid completely, not just
        /// its sort order. It starts with an empty list bound to the grid, so the grid has a typed
        /// source before any rows arrive.
        /// </summary>
        private void SortByIdDescending(IGridView<OrderMicrobiologyResultDTO> grid)
        {
            // The columns are built before the sort key is applied. Rows for which
            // HasMicroReleaseDate holds are highlighted. Rows then sort by Id descending, so the
            // highest ids come first.
            grid
                .SetDataSourceWithType(GridDataSourceType.List, new List<OrderMicrobiologyResultDTO>())
                .ConfigureGrid(BuildColumns2)
                .SetRowHighlight(HasMicroReleaseDate, null)
                .SetShowGroupPanel(true)
                .SortBy(_ => _.Id, ColumnSortOrder.Descending);
        }
    }
}
