/*
 * Configures and drives a DevExpress grid that lists DTOs built from an entity query, through
 * chainable builder methods that each return the same instance. Builder calls set view options,
 * store field paths, narrow baseQuery with predicates and attach row-style and async handlers.
 * Runtime methods reload the data source according to its source type, filter by entity status,
 * reset grouping and sorting, and send report requests either to registered actions or to the
 * report factory. gridView, gridControl, baseQuery and filteredQuery are shared across these
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Export.Xl;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.ReportGeneration;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

// ReSharper disable InconsistentNaming

namespace App.Billing
{
 /// <summary>
 /// LIS.Express Capable Grid Type
 /// </summary>
 /// <typeparam name="TEntity">Domain Entity Class</typeparam>
 /// <typeparam name="TDTO">DTO Class</typeparam>
 internal partial class EntityGrid<TEntity, TDTO> : IReportHost, IDisposable, IGridPresenter<TDTO>
	where TEntity : LISEntity
	where TDTO : LISDTO
{

	public EntityGrid<TEntity, TDTO> WithMultiSelect(bool multiSelect)
	{
		gridView.OptionsSelection.MultiSelect = multiSelect;
		return this;
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="selected"></param>
	/// <returns></returns>
	public EntityGrid<TEntity, TDTO> WithGroupPanel(bool selected)
	{
		isExportEnabled = selected;
		return this;
	}


	public EntityGrid<TEntity, TDTO> WithFooter()
	{
		barsInitialized = true;
		return this;
	}

	public EntityGrid<TEntity, TDTO> AddSummary<T_PROPERTY>(
		GridMode gridMode,
		Expression<Func<TDTO, T_PROPERTY>> dtoProperty,
		Action<IList<TDTO>> onColorChanged = null)
	{
		// Keeps the expression text after the parameter name and its dot, e.g. for dto =>
		// dto.Amount the body text "dto.Amount" loses "dto".Length + 1 = 4 characters, leaving
		// "Amount"; a nested path such as dto.Customer.Name gives "Customer.Name".
		var boundColorProperty =
			dtoProperty.Body.ToString()
				.Substring(dtoProperty.Parameters[0].Name.Length + 1);

		this.listKey = boundColorProperty;

		// Only Default mode registers a drag controller with the callback; other modes only record
		// the property key.
		if (gridMode == GridMode.Default)
		{
			this.lookupCache.Add(gridMode, new GridRowDragController<TEntity, TDTO>(onColorChanged));
		}

		return this;
	}


	public EntityGrid<TEntity, TDTO> WithAutoColumnWidth(bool size)
	{
		gridView.OptionsView.ColumnAutoWidth = size;
		return this;
	}

	public EntityGrid<TEntity, TDTO> SetGroupBy<T_PROPERTY>(
		Expression<Func<TDTO, T_PROPERTY>> dtoProperty)
	{
		// Stores the dotted member path produced by ExpressionHelper for the given property.
		columnName = ExpressionHelper.GetExpressionPath<TDTO, T_PROPERTY>(dtoProperty);
		return this;
	}

	public EntityGrid<TEntity, TDTO> Filter(Expression<Func<TEntity, bool>> predicate)
	{
		// Where composes onto the existing query, so repeated Filter calls combine, and a row must
		// pass every predicate.
		baseQuery = baseQuery.Where(predicate);
		return this;
	}

	public void ApplyFilter(Expression<Func<TEntity, bool>> predicate)
	{
		// Saves the query as it was before narrowing so RestoreFilter can undo this filter; a
		// second ApplyFilter overwrites that saved query, so RestoreFilter then removes only the
		// latest predicate.
		filteredQuery = baseQuery;
		baseQuery = baseQuery.Where(predicate);
	}

	public void RestoreFilter()
	{
		baseQuery = filteredQuery;
	}

	/// <summary>
	/// For more advanced functionality on coloring rows
	/// </summary>
	/// <param name="predicate"></param>
	/// <param name="color"></param>
	/// <returns></returns>
	public EntityGrid<TEntity, TDTO> HighlightRows(
		Func<TDTO, bool> predicate, Func<TDTO, Color> color = null)
	{
		if (predicate == null)
		{
			return this;
		}

		// A new handler is attached on every call, so several HighlightRows calls stack their
		// handlers and all of them run for each row.
		this.gridView.RowStyle += (sender, e) =>
		{
			// Treats the row handle as an index into the data source, so the data source must be
			// an IEnumerable of TDTO whose order matches the row handles.
			var dtoObject = ((IEnumerable<TDTO>)gridView.DataSource).ElementAt(e.RowHandle);

			// While isExportEnabled is set and at least one row is selected, no highlighting is
			// applied.
			if (isExportEnabled && gridView.SelectedRowsCount > 0)
			{
				return;
			}

			if (!predicate.Invoke(dtoObject))
			{
				return;
			}

			e.Appearance.ForeColor = color?.Invoke(dtoObject) ?? e.Appearance.ForeColor;
			e.Appearance.ForeColor = Color.Black;

			// Alpha 150 of 255 gives a semi-transparent red background.
			e.Appearance.BackColor = Color.FromArgb(150, Color.Red);
		};

		return this;
	}

	/// <summary>
	/// For more advanced customization to colors of cells based off of the color result
	/// </summary>
	/// <param name="color"></param>
	/// <returns></returns>
	public EntityGrid<TEntity, TDTO> WithExportFormatter(
		Func<string, XlCellFormatting> color)
	{
		this.cellFormatter = color;
		return this;
	}

	public EntityGrid<TEntity, TDTO> NotifyOnRowChange(
		Func<IEnumerable<TDTO>, bool> bindingFunction,
		string onAsync)
	{
		// AsyncCompletedEvent happens when async data loading in the grid is complete
		EventHandler onAsyncCompleted = (sender, e) =>
		{
			var view = (sender as GridView);
			if (view == null)
			{
				return;
			}

			var canRefreshGridAsync = bindingFunction(view.DataSource as IEnumerable<TDTO>);
		};

		// The same handler runs after each async load and each change of the top visible row, so
		// bindingFunction sees the current data source after loads and scrolling.
		gridView.AsyncCompleted += onAsyncCompleted;
		gridView.TopRowChanged += onAsyncCompleted;
		return this;
	}


	/// <summary>
	/// Whether the grid is editable or not
	/// </summary>
	/// <param name="editable"></param>
	/// <returns></returns>
	public EntityGrid<TEntity, TDTO> WithEditable(bool editable)
	{
		gridView.OptionsBehavior.Editable = editable;
		return this;
	}

	public void SetReadOnly(bool readOnly = true)
	{
		// Every path below reaches EndUpdate, including the early returns, so the grid is not left
		// suspended.
		gridControl.BeginUpdate();

		// An instant-feedback source reloads itself through Refresh; List and DataTable sources
		// are rebuilt.
		if (dataSourceType == LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
		{
			if (instantFeedbackSource != null)
			{
				instantFeedbackSource.Refresh();
			}
		}
		else if (dataSourceType == LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List)
		{
			// A custom build action takes precedence over the query for both List and DataTable
			// sources.
			if (buildAction != null)
			{
				this.buildAction();
				gridControl.EndUpdate();
				return;
			}

			// BuildQuery's result passes through queryModifier and is materialized into a list
			// before binding.
			gridControl.DataSource = queryModifier(BuildQuery()).ToList();

			this.gridView.RefreshData();
		}
		else if (dataSourceType == LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.DataTable)
		{
			if (buildAction != null)
			{
				this.buildAction();
				gridControl.EndUpdate();
				return;
			}

			// Same pipeline as the List case, but the list is converted to a DataTable before
			// binding.
			gridControl.DataSource = queryModifier(BuildQuery()).ToList().ConvertToDataTable();

			this.gridView.RefreshData();
		}

		gridControl.EndUpdate();
	}

	public void ResetGrouping()
	{
		// If no EntityStatus column exists, one is configured from the Active property and looked
		// up again; the method returns silently if it is still missing.
		var colEntityStatus = gridView.Columns["EntityStatus"];
		if (colEntityStatus == null)
		{
			ConfigureColumn<bool>(dto => dto.Active, SortAscendingNoFilter, null, null, null, true, Priority2.None, null, false);

			colEntityStatus = gridView.Columns["EntityStatus"];
			if (colEntityStatus == null)
			{
				return;
			}
		}

		// A GroupIndex of -1 removes this column from grouping.
		colEntityStatus.GroupIndex = -1;
	}

	public void SetStatus(EntityStatus entityStatus)
	{
		var colEntityStatus = gridView.Columns["EntityStatus"];
		if (colEntityStatus == null)
		{
			return;
		}

		string showInactiveCode = "";

		switch (entityStatus)
		{
			case EntityStatus.Inactive:
				showInactiveCode = InactiveFilter;
				break;
			case EntityStatus.Active:
				showInactiveCode = ActiveFilter;
				break;
			case EntityStatus.Both:
				showInactiveCode = "";
				break;
			default:
				// Any value outside Inactive, Active and Both throws instead of leaving the filter
				// unchanged.
				throw new ArgumentOutOfRangeException(nameof(entityStatus), entityStatus, null);
		}

		colEntityStatus.FilterInfo = new ColumnFilterInfo(showInactiveCode);
	}

	/// <summary>
	/// default sorting, or else by DTO.Id descending
	/// </summary>
	public void Hide()
	{
		// Uses DefaultSortInfo only when it is non-null and non-empty; otherwise falls back to
		// sorting by Id descending.
		if (DefaultSortInfo != null)
		{
			if (DefaultSortInfo.Any())
			{
				// AddRange appends to the existing sort without clearing it first.
				gridView.SortInfo.AddRange(DefaultSortInfo.ToArray());

				return;
			}
		}

		ResetLayout();
	}

	/// <summary>
	/// sorting by DTO.Id descending
	/// </summary>
	public void ResetLayout()
	{
		// As in ResetGrouping, a missing Id column is configured from dto.Id and looked up again,
		// returning silently if it still cannot be found.
		var colId = gridView.Columns["Id"];
		if (colId == null)
		{
			Expression<Func<TDTO, int>> prop = dto => dto.Id;
			var gridcolumn = this.ConfigureColumn<int>(prop, SortDescendingByKey, null, null, null, false, Priority2.None, null, false);
			colId = gridView.Columns["Id"];

			if (colId == null)
			{
				return;
			}
		}

		// always remove the grouping
		colId.GroupIndex = -1;

		GridColumnSortInfo info = gridView.SortInfo.Add(colId, ColumnSortOrder.Descending);
	}

	public void SortByColumn(string propertyName, ColumnSortOrder sortOrder = ColumnSortOrder.Ascending)
	{
		// Sorting is cleared first so the named column is the only sort key; if no column matches,
		// the grid is left unsorted.
		gridView.ClearSorting();
		// SingleOrDefault throws if two columns share the same FieldName.
		var column = gridView.Columns.SingleOrDefault(m => m.FieldName == propertyName);
		if (column == null)
		{
			return;
		}
		
		column.SortOrder = sortOrder;
		gridView.SortInfo.Add(column, column.SortOrder);

		gridControl.RefreshDataSource();
	}

	/// <summary>
	/// Shows the report for the selected records, or for all displayed records
	/// </summary>
	/// <param name="callingForm">Form calling this function</param>
	/// <param name="reportType">Report type</param>
	/// <param name="reportFormat">Report format</param>
	/// <param name="paramaters">Custom Parameters</param>
	/// <param name="useAll">use ALL displayed records</param>
	public void PrintReport(Form callingForm, ReportTypeEnum reportType, ReportFormat reportFormat,
		Dictionary<string, object> paramaters, bool useAll = false)
	{
		// With no selected rows the report covers all visible records, e.g. 0 selected rows sets
		// useAll to true and VisibleIds is used.
		useAll = useAll || gridView.SelectedRowsCount == 0;
		var selectedRecords = useAll ? VisibleIds : this.SelectedIds;

		ExecuteReport(callingForm, selectedRecords, reportType, reportFormat, paramaters);
	}

	private void ExecuteReport(Form callingForm, IEnumerable<int> selectedReportData, ReportTypeEnum reportType,
		ReportFormat reportFormat,
		Dictionary<string, object> paramaters)
	{
		// A registered action for the report type wins and receives only the type; the record ids
		// and parameters are not passed to it.
		if (reportActions != null)
		{
			if (this.reportActions.ContainsKey(reportType))
			{
				this.reportActions[reportType].Invoke(reportType);
				return;
			}
		}

		// PassFaillabel reports go to ShowSelectedReport with the record ids and bypass the
		// factory and splash screen.
		if (reportType == ReportTypeEnum.PassFaillabel)
		{
			ShowSelectedReport(callingForm, selectedReportData);
			return;
		}

		// The splash form covers report creation and is closed before the dialog opens.
		SplashHelper.ShowSplashForm(callingForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

		// The using block disposes the report once the dialog returns.
		using (var report = ReportFactory.Instance.CreateReport<int>(selectedReportData, reportType, reportFormat, default, default, paramaters))
		{
			SplashHelper.CloseSplash(true);

			var r = WinFormsHelpers.ShowDialogTracked(report, callingForm);
		}
	}

	private XtraReport CreateReportTemplate()
	{
		ReportGenerationOptions options = new ReportGenerationOptions();
		XtraReport target = new XtraReport();
		// A temporary view receives gridView's settings through Assign and is disposed after
		// generation; only the generated report is returned.
		using (GridView view = new GridView())
		{
			view.Assign(gridView, false);
			var r = DevExpress.XtraReports.ReportGeneration.ReportGenerator.GenerateReport(target, view, options, false);
		}
		return target;
	}
}
}
