/*
 * Sets up two order-result grids for the review-and-release form. Each method binds its grid to a
 * new empty list of OrderResultDTO, passes column setup to a callback, adds four bar buttons,
 * shows the group panel and then applies one sort. Both grids use the same three named buttons
 * with the same handlers. They differ in the column callback, the fourth button's click handler,
 * and the sort key and direction.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	[AreaAttribute(typeof(ResourceEntry29))]
	internal partial class ReviewReleaseForm : ScannerForm
	{
		/// <summary>
		/// Builds the result grid as one fluent chain split across two locals. Each call returns
		/// the grid view, so the next call can attach to it.
		/// </summary>
		private void ConfigureResultGrid(IGridView<OrderResultDTO> gridView)
		{
			IGridView<OrderResultDTO> configuredGrid =
				gridView.SetDataSourceWithType(
						GridDataSourceType.List,
						new List<OrderResultDTO>())
					.ConfigureGrid(
						new Action<GridColumnBuilder5<OrderResultDTO>>(
							this.ConfigureResultColumns))
					.AddBarItem(
						new LISBarItem
						{
							Name = this.firstBarItemName,
							Caption = ResourceStrings.GetString2(211449),
							ClickEvent = this.OnReportItemSevenClick
						});
			// The fourth button takes its name from a resource string instead of a field, and its
			// click goes to OnReportItemOneClick.
			IGridView<OrderResultDTO> sortedGrid =
					configuredGrid.AddBarItem(
						new LISBarItem
						{
							Name = this.secondBarItemName,
							Caption = ResourceStrings.GetString2(211466),
							ClickEvent = this.OnReportItemNineClick
						})
					.AddBarItem(
						new LISBarItem
						{
							Name = this.thirdBarItemName,
							Caption = ResourceStrings.GetString2(211497),
							ClickEvent = this.OnReportItemElevenClick
						})
					.AddBarItem(
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(210158),
							Caption = ResourceStrings.GetString2(211512),
							ClickEvent = this.OnReportItemOneClick
						})
					.SetShowGroupPanel(true);
			// Shows rows by Id with the largest first, so Ids 3, 7, 5 display as 7, 5, 3.
			sortedGrid.SortBy<int>(
				manualyOrderResultDTO => manualyOrderResultDTO.Id, ColumnSortOrder.Descending);
		}

		/// <summary>
		/// Column callback for the result grid. It adds eight columns in display order: Id,
		/// TestCode, TestName, CollectionSite, Reviewed, Released, Status and OrderCode. Each call
		/// replaces the builder with the one it returns, and the next column is added to that
		/// returned builder.
		/// </summary>
		private void ConfigureResultColumns(
			GridColumnBuilder5<OrderResultDTO> gridColumnSetupHelper)
		{
			GridColumnBuilder5<OrderResultDTO> columnBuilder =
				gridColumnSetupHelper;
			Expression<Func<OrderResultDTO, int>> expression = s => s.Id;
			Action<GridColumnBuilder2<OrderResultDTO, int>> idColumnSetup = DelegateCache.Instance.SortNumberColumnDescending;
			columnBuilder = columnBuilder.AddTextColumn<int>(
				expression,
				idColumnSetup,
				null,
				null,
				null,
				null,
				false,
				Priority2.None,
				null,
				false);
			columnBuilder = columnBuilder.AddTextColumn<string>(
				orderResultDto => orderResultDto.TestCode, DelegateCache.Instance.ResolveNoteColumn, null, null, null, null, false,
				Priority2.None, null, false);
			columnBuilder = columnBuilder.AddTextColumn<string>(
				orderResultDto => orderResultDto.TestName, DelegateCache.Instance.SetTextColumnWidth, null, null, null, null, false,
				Priority2.None, null, false);
			columnBuilder = columnBuilder.AddTextColumn<string>(
				orderResultDto => orderResultDto.CollectionSite, DelegateCache.Instance.ResolveDescriptionColumn, null, null, null, null, false,
				Priority2.None, null, false);
			// Reviewed and Released are bools shown through Converters.BoolToYesNo. These two
			// columns are the only ones here given Priority2.Urgent; all others pass
			// Priority2.None.
			columnBuilder = columnBuilder.AddTextColumn<bool>(
				orderResultDto => orderResultDto.Reviewed, DelegateCache.Instance.HideFlagColumn, null,
				new Func<bool, string>(Converters.BoolToYesNo),
				null, null, false, Priority2.Urgent, null,
				false);
			columnBuilder = columnBuilder.AddTextColumn<bool>(
				orderResultDto => orderResultDto.Released, DelegateCache.Instance.HideSecondFlagColumn, null,
				new Func<bool, string>(Converters.BoolToYesNo),
				null, null, false, Priority2.Urgent, null,
				false);
			// Status values are turned into display text by GetTestStatusText, which is passed as
			// the formatter.
			columnBuilder = columnBuilder.AddTextColumn<TestStatus>(
				orderResultDto => orderResultDto.Status, DelegateCache.Instance.AlignStatusColumn, null, new Func<TestStatus, string>(GetTestStatusText), null, null, false, Priority2.None, null, false);
			// The last column does not keep the returned builder, because nothing is added after
			// it.
			columnBuilder.AddTextColumn<string>(
				s => s.OrderCode, DelegateCache.Instance.HideNameColumn, null, null, null, null, false,
				Priority2.None, null, false);
		}

		/// <summary>
		/// Follows the same steps as ConfigureResultGrid, but the columns come from
		/// ConfigureColumnFilters.
		/// </summary>
		private void ConfigureSortedResultGrid(IGridView<OrderResultDTO> gridView)
		{
			IGridView<OrderResultDTO> configuredGrid =
				gridView.SetDataSourceWithType(
						GridDataSourceType.List,
						new List<OrderResultDTO>())
					.ConfigureGrid(
						new Action<GridColumnBuilder5<OrderResultDTO>>(
							this.ConfigureColumnFilters))
					.AddBarItem(
						new LISBarItem
						{
							Name = this.firstBarItemName,
							Caption = ResourceStrings.GetString2(211449),
							ClickEvent = this.OnReportItemSevenClick
						});
			// Apart from its name source, the fourth button here differs from the result grid's:
			// its click goes to OnReportItemTwoClick.
			IGridView<OrderResultDTO> sortedGrid =
					configuredGrid.AddBarItem(
						new LISBarItem
						{
							Name = this.secondBarItemName,
							Caption = ResourceStrings.GetString2(211466),
							ClickEvent = this.OnReportItemNineClick
						})
					.AddBarItem(
						new LISBarItem
						{
							Name = this.thirdBarItemName,
							Caption = ResourceStrings.GetString2(211497),
							ClickEvent = this.OnReportItemElevenClick
						})
					.AddBarItem(
						new LISBarItem
						{
							Name = ResourceStrings.GetString2(210158),
							Caption = ResourceStrings.GetString2(211512),
							ClickEvent = this.OnReportItemTwoClick
						})
					.SetShowGroupPanel(true);
			// Shows rows by Sort with the smallest first, so Sort values 2, 1, 3 display as 1, 2,
			// 3.
			sortedGrid.SortBy<int>(
				manualyOrderResultDTO => manualyOrderResultDTO.Sort, ColumnSortOrder.Ascending);
		}
	}
}
