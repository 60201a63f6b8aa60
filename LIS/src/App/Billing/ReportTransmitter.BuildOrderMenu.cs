/*
 * Sets up the order grid and its toolbar. The grid is bound to orderDataSource and configured
 * through BuildColumnFilters, then toolbar items are chained on. The group panel is turned on and
 * rows are sorted by order Id. Each builder call returns an IGridView that the next step extends.
 */
namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
		private void BuildOrderMenu(IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO> gridView)
		{
			IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO> acceptGridView = gridView.SetDataSourceObject(orderDataSource).ConfigureGrid(BuildColumnFilters).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
			{
				Name = "Accept",
				Caption = "Accept Result(s)",
				Image = LIS.Properties.Resources.Minus,
				ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnRemoveSelectedClick)
			});

			IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO> rejectGridView = acceptGridView.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
			{
				Name = "Reject",
				Caption = "Reject Result(s)",
				Image = LIS.Properties.Resources.edit_oclimg16,
				ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnPrintAllClick)
			});

			// This item has no image or click handler of its own. It holds two child items,
			// Clinical and Documents, and each child has its own handler.
			IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO> newResultsGridView = rejectGridView.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
			{
				Name = "New Result(s)",
				Caption = "New Result(s)",
				Children = new System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem>
				{
					new LIS.Express.Core.BarItems.LISBarItem
					{
						Name = "Clinical",
						Caption = "Clinical",
						Image = LIS.Properties.Resources.Cases,
						ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnPreviewClick)
					},
					new LIS.Express.Core.BarItems.LISBarItem
					{
						Name = "Documents",
						Caption = "Documents",
						Image = LIS.Properties.Resources.Attachment,
						ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnSelectDocumentsClick)
					}
				}
			});

			IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO> groupedGridView = newResultsGridView.SetShowGroupPanel(true);

			// Sorting descending on Id puts the highest Id first. For example, orders 7, 3 and 12
			// show as 12, 7, 3. The value SortBy returns is not kept.
			groupedGridView.SortBy<int>(order => order.Id, DevExpress.Data.ColumnSortOrder.Descending);
		}
    }
}
