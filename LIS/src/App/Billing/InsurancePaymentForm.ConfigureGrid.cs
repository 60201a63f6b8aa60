/*
 * Binds the charge grid to an empty list of payment charges, lets ConfigureColumns define the
 * columns, turns on grouping and auto filter, adds a toolbar item handled by OnHoldChargesClick,
 * and sorts by Position descending.
 */
using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        private void ConfigureGrid(IGridView<PaymentInsuranceChargesDTO> gridView)
        {
            // The grid starts with no rows until this list is filled.
            var dataSource = new List<PaymentInsuranceChargesDTO>();
            // The chained calls return the grid, and the sort below is applied to that result.
            var grid = gridView.SetDataSourceWithType(GridDataSourceType.List, dataSource).ConfigureGrid(ConfigureColumns)
                .SetShowGroupPanel(true).SetAutoFilter(true)
                .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(342558), Caption = ResourceStrings.GetString2(204887), Image = Resources.BillinRules, ClickEvent = OnHoldChargesClick });
            // 1) Establish initial sort
            grid.SortBy(item => item.Position, ColumnSortOrder.Descending);
        }
    }
}
