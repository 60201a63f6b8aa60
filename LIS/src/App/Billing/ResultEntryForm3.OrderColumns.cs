/*
 * Sets up the order grid of the result entry form and declares the hooks that each derived form
 * must supply. ConfigureOrderColumns binds OrderDataSource, adds one column per order field, and
 * passes each column to one of the configuration methods below. It also adds toolbar items, turns
 * on multi-select and registers InitializeAsync as the after-load handler. The preview and filter
 * helpers at the end check results against the preview override and against SelectedIds and
 * FilteredIds.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
	internal partial class ResultEntryForm3 : ScannerForm
	{
		/// <summary>
		/// True when no loaded order has this id, so only orders not yet on screen are loaded. All
		/// returns true for an empty OrderDataSource, so with no orders this reports a match for any
		/// option.
		/// </summary>
		private bool AllOrdersMatchId(int option) => OrderDataSource.All(order => order.Id != option);

		// Called by this form (ProcessIdsAsync, ConfigureResultView, ResultEntryForm3.cs), written by each
		// derived form.
		protected abstract List<OrderResultBase> CreateResultGroups(IEnumerable<int> orderIds);

		/// <summary>
		/// These four members have no body here, so each derived form decides how selection is
		/// cleared and which orders and results may be selected or edited.
		/// </summary>
		protected abstract void ResetSelection();

		protected abstract bool IsOrderSelectable(PatientOrder order);

		protected abstract bool CanEditResult(EditableResult result);

		protected abstract bool CanEditOrder(PatientOrder order);

		/// <summary>
		/// A form that builds no preview of its results returns none, like the derived forms do for
		/// rows they do not handle.
		/// </summary>
		protected virtual IPreviewResultConfig CreatePreviewConfig(EditableResult result, bool showAllTest = false)
		{
			// Returning null means there is no preview unless a derived form overrides this
			// method.
			return null;
		}

		private IPreviewResultConfig BuildPreviewConfig(EditableResult result)
		{
			// Passes true for showAllTest, so the false default does not apply on this path.
			return CreatePreviewConfig(result, true);
		}

		private void ConfigureOrderColumns(GridEditor2<PatientOrder> editor)
		{
			// Columns whose callback is null (Client, LastName, FirstName) keep the grid defaults.
			// Comments and Status also get a fourth argument that turns the raw value into display
			// text. The third toolbar item holds two child items (cases and documents) instead of
			// its own click handler.
			editor.WithDataSource(OrderDataSource)
				.AddColumn<int>(dto => dto.Id, SortColumnByIdDesc, null, null, null, null)
				.AddColumn<bool>(dto => dto.IsLoaded, ConfigureHiddenColumn, null, null, null, null)
				.AddColumn<string>(dto => dto.Code, ConfigureNameColumn2, null, null, null, null)
				.AddColumn<string>(dto => dto.Client, null, null, null, null, null)
				.AddColumn<string>(dto => dto.Unit, ConfigureCaptionColumn, null, null, null, null)
				.AddColumn<string>(dto => dto.LastName, null, null, null, null, null)
				.AddColumn<string>(dto => dto.FirstName, null, null, null, null, null)
				.AddColumn<DateTime?>(dto => dto.BirthDate, ConfigureNullableDateColumn, null, null, null, null)
				.AddColumn<string>(dto => dto.PatientCode, ConfigureNoteColumn, null, null, null, null)
				.AddColumn<DateTime>(dto => dto.OrderDate, SetDateValue, null, null, null, null)
				.AddColumn<string>(dto => dto.MainTests, ConfigureAutoSizeColumn, null, null, null, null)
				.AddColumn<string>(dto => dto.Comments, ConfigureTitleColumn, null, new Func<string, string>(GetOrderCommentText), null, null)
				.AddColumn<OrderStatus>(dto => dto.Status, ConfigureStatusColumn, null, new Func<OrderStatus, string>(StatusText), null, null)
				.AddColumn<DateTime?>(dto => dto.CollectionDate, ConfigureDeadlineColumn2, null, null, null, null)
				.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() { Name = ResourceStrings.GetString2(210373), Caption = ResourceStrings.GetString2(159609), Image = LIS.Properties.Resources.Minus, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnMinusResultClick) })
				.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() { Name = ResourceStrings.GetString2(212676), Caption = ResourceStrings.GetString2(161678), Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnEditOrderClick) })
				.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() { Name = ResourceStrings.GetString2(211408), Caption = ResourceStrings.GetString2(186313), Children = new List<LIS.Express.Core.BarItems.LISBarItem>() { new LIS.Express.Core.BarItems.LISBarItem() { Name = ResourceStrings.GetString2(210307), Caption = ResourceStrings.GetString2(15981), Image = LIS.Properties.Resources.Cases, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnCasesClick) }, new LIS.Express.Core.BarItems.LISBarItem() { Name = ResourceStrings.GetString2(210336), Caption = ResourceStrings.GetString2(16329), Image = LIS.Properties.Resources.Attachment, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OpenDocuments) } } })
				.WithMultiSelect(true)
				.SetAfterLoadHandler(new Action(InitializeAsync));
		}

		protected void SortColumnByIdDesc(GridColumnBuilder2<PatientOrder, int> column)
		{
			// The Id column is hidden and left out of customization but still sorts descending, so
			// an order with Id 105 is listed above one with Id 98.
			column.WithCaption(ResourceStrings.GetString2(82514))
				.WithVisible(false)
				.HideFromCustomization()
				.WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
		}

		protected void ConfigureHiddenColumn(GridColumnBuilder2<PatientOrder, bool> column)
		{
			// Unlike the Id column, this one is not removed from customization; it only starts out
			// hidden.
			column.WithCaption(ResourceStrings.GetString2(396907)).WithWidth(90).WithVisible(false);
		}

		protected void ConfigureNameColumn2(GridColumnBuilder2<PatientOrder, string> column)
		{
			// Gives the Code column a fixed width of 90.
			column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
		}

		protected void ConfigureCaptionColumn(GridColumnBuilder2<PatientOrder, string> column)
		{
			// Sets only the width, so the Unit column keeps its default caption.
			column.WithWidth(80);
		}

		protected void ConfigureNullableDateColumn(GridColumnBuilder2<PatientOrder, DateTime?> column)
		{
			// Uses the same format resource as OrderDate and CollectionDate, so all three date
			// columns render alike.
			column.WithCaption(ResourceStrings.GetString2(106938))
				.WithDisplayFormat(ResourceStrings.GetString2(13978));
		}

		protected void ConfigureNoteColumn(GridColumnBuilder2<PatientOrder, string> column)
		{
			column.WithCaption(ResourceStrings.GetString2(151094));
		}

		protected void SetDateValue(GridColumnBuilder2<PatientOrder, DateTime> column)
		{
			// OrderDate gets the shared date format but keeps its default caption.
			column.WithDisplayFormat(ResourceStrings.GetString2(13978));
		}

		protected void ConfigureAutoSizeColumn(GridColumnBuilder2<PatientOrder, string> column)
		{
			// Filtering and sorting are turned off for MainTests, and its width follows the cells
			// currently displayed.
			column.WithCaption(ResourceStrings.GetString2(18281))
				.WithAllowFilter(false)
				.WithAllowSort(false)
				.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
		}

		protected void ConfigureTitleColumn(GridColumnBuilder2<PatientOrder, string> column)
		{
			column.WithCaption(ResourceStrings.GetString2(109878));
		}

		protected void ConfigureStatusColumn(GridColumnBuilder2<PatientOrder, OrderStatus> column)
		{
			// Status text is aligned to the left horizontally and centred vertically in both
			// header and cells.
			column.WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center);
		}

		protected string StatusText(OrderStatus status)
		{
			// Serves as the formatter for the Status column, so the grid shows this text instead
			// of the enum value.
			return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, true);
		}

		protected void ConfigureDeadlineColumn2(GridColumnBuilder2<PatientOrder, DateTime?> column)
		{
			// CollectionDate starts hidden but keeps the shared date format if it is shown.
			column.WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
		}

		private bool MatchesWorkSheet(EditableResult result)
		{
			// Keeps a result only when its WorkSheetId is in SelectedIds.
			return SelectedIds.Contains(result.WorkSheetId);
		}

		private bool MatchesTest(EditableResult result)
		{
			// Keeps a result only when its TestId is in FilteredIds, using the same rule as the
			// worksheet match.
			return FilteredIds.Contains(result.TestId);
		}
	}
}
