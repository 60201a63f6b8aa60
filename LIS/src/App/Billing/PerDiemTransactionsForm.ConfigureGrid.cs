/*
 * Sets up the per-diem transactions grid through one fluent chain: it binds an empty list of
 * TransactionSearchPerDiemDTO rows, applies a shared filter delegate, and hooks data-change and
 * row-style callbacks. It also adds a toolbar with a top-level button and a drop-down group whose
 * items call this form's action methods.
 */
using System.Collections.Generic;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;

namespace App.Billing
{
	internal partial class PerDiemTransactionsForm : ScannerForm
	{
		/// <summary>
		/// Each chained call is made on the value returned by the previous one, so every setting
		/// here targets the same grid.
		/// </summary>
		private void ConfigureGrid(IGridView<TransactionSearchPerDiemDTO> grid)
		{
			// The grid starts bound to a new, empty List, so it shows no rows until data arrives.
			// The change callback then goes to RefreshList. The group panel is shown and
			// auto-filtering is turned off. Rows are finally sorted by Date in descending order,
			// so the most recent transactions come first.
			grid
				.SetDataSourceWithType(GridDataSourceType.List, new List<TransactionSearchPerDiemDTO>())
				.ConfigureGrid(DelegateCache.Instance.ApplyPerDiemFilters)
				.SetShowGroupPanel(true)
				.OnDataChanged(RefreshList)
				.SetAutoFilter(false)
				.AddBarItem(new LISBarItem
				{
					Name = ResourceStrings.GetString2(162639),
					Caption = ResourceStrings.GetString2(161678),
					Image = LIS.Properties.Resources.edit_oclimg16,
					ClickEvent = (sender, e) => OpenSelectedTransaction(),
				})
				.AddBarItem(new LISBarItem
				{
					Name = ResourceStrings.GetString2(162518),
					Caption = ResourceStrings.GetString2(186313),
					Children = new List<LISBarItem>
					{
						new LISBarItem
						{
							// The second toolbar item holds nine child entries. Lambda handlers
							// ignore sender and e and call a parameterless method. The rest pass
							// an event-handler method directly, so that method needs the
							// ClickEvent delegate signature.
							Name = ResourceStrings.GetString2(273831),
							Caption = ResourceStrings.GetString2(333528),
							Image = LIS.Properties.Resources.Provider_img16,
							ClickEvent = (sender, e) => OpenRelatedTransactions(),
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(274221),
							Caption = ResourceStrings.GetString2(333555),
							Image = LIS.Properties.Resources.TransactionsImg,
							ClickEvent = OnShowBalanceClicked,
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(273979),
							Caption = ResourceStrings.GetString2(333594),
							Image = LIS.Properties.Resources.Sent,
							ClickEvent = (sender, e) => ExecuteSend(),
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(324078),
							Caption = ResourceStrings.GetString2(166764),
							Image = LIS.Properties.Resources.Unsent,
							ClickEvent = OnPrintClicked,
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(274094),
							Caption = ResourceStrings.GetString2(119186),
							Image = LIS.Properties.Resources.Account,
							ClickEvent = OnPreviewFirstClicked,
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(274182),
							Caption = ResourceStrings.GetString2(333619),
							Image = LIS.Properties.Resources.Block,
							ClickEvent = (sender, e) => CommentThenSave(),
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(274325),
							Caption = ResourceStrings.GetString2(119056),
							Image = LIS.Properties.Resources.Payments,
							ClickEvent = (sender, e) => ConfirmAndQueue(),
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(274407),
							Caption = ResourceStrings.GetString2(329596),
							Image = LIS.Properties.Resources.Clients,
							ClickEvent = OnExportItemClick,
						},
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(274368),
							Caption = ResourceStrings.GetString2(20200),
							Image = LIS.Properties.Resources.cancel_oclimg16,
							ClickEvent = (sender, e) => ConfirmAndInvoice(),
						}
					}
				})
				.SetRowStyle(OnRowCellStyle)
				.SortBy(item => item.Date, ColumnSortOrder.Descending);
		}
	}
}
