/*
 * Opens a grid for an owner form; the source type defaults to DataTable and ids defaults to null.
 */
using LIS.Express.Core.GridEntity2.Enum;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal interface IGridLauncher
    {
        void ShowGrid(Form owner, GridDataSourceType dataSourceType = GridDataSourceType.DataTable, IEnumerable<int> ids = null);
    }
}
