/*
 * Configures a grid controller through chained builder calls and then applies that setup to the
 * view in InitializeGrid. Most With..., Add... and Hide... methods return the controller so calls
 * can be chained; they set view options or store filters, handlers, initializers and flags in its
 * fields. InitializeGrid reads several of those fields (LoadGridDataFirstTime, toolbarReady,
 * gridColumnName, GridStatus, DefaultSortInfo), so the builders that set them must run before it.
 * Columns are built from property expressions, and the view's existing column of the same name is
 * removed before the built one is added.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace App.Billing
{
    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, System.IDisposable, IGridController<TDTO>
        where TEntity : MIVITIX.Core.DataTransferObjects.LISDTO
        where TDTO : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        /// <summary>
        /// Builds a column from a property expression and applies the optional extras before adding
        /// it to the view. The customRowCellEdit and display handlers are subscribed to view-wide
        /// events, so they are raised for cells of every column, not only this one, and passing the
        /// same delegate in two calls subscribes it twice.
        /// </summary>
        public EntityGridController<TEntity, TDTO> AddColumn<TValue>(System.Linq.Expressions.Expression<System.Func<TDTO, TValue>> expression, System.Action<GridColumnBuilder2<TDTO, TValue>> configure = default(System.Action<GridColumnBuilder2<TDTO, TValue>>), System.Action<object, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs> customRowCellEdit = default(System.Action<object, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs>), System.Func<TValue, System.String> displayValue = default(System.Func<TValue, System.String>), System.Func<TDTO, System.String> displayText = default(System.Func<TDTO, System.String>), System.Boolean hideInCustomization = false, Priority2 editorKind = Priority2.None, System.Func<TDTO, System.String> tooltipProvider = default(System.Func<TDTO, System.String>), System.Boolean checkedListFilter = false)
        {
            var binding = new ColumnBinding<TValue>();
            binding.Owner = this;
            binding.ColumnBinding2 = new GridColumnBuilder2<TDTO, TValue>(expression, displayValue, null, null, null, null, null, displayText, true);

            if (configure != null)
            {
                // configure runs before the column is taken from the builder, so any change it
                // makes to the builder's column is carried into the view.
                configure(binding.ColumnBinding2);
            }

            if (customRowCellEdit != null)
            {
                this.GridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(customRowCellEdit);
            }

            if (tooltipProvider != null)
            {
                // Providers are keyed by the path ExpressionHelper derives from the expression;
                // the indexer assignment means a later provider for the same path replaces the
                // earlier one.
                this.ColumnTooltipProviders[ExpressionHelper.GetExpressionPath<TDTO, TValue>(expression)] = tooltipProvider;
            }

            // The binding's display-text handler is attached only when a formatter was given, so
            // plain columns add no per-cell work.
            if (displayValue != null || displayText != null)
            {
                this.GridView.CustomColumnDisplayText += binding.OnCustomColumnDisplayText;
            }

            // The view can already hold a column under this name; it is looked up and removed so
            // the builder's column takes its place instead of sitting beside it.
            var column = this.GridView.Columns[binding.ColumnBinding2.Column.Name];
            this.GridView.Columns.Remove(column);

            column = binding.ColumnBinding2.Column;

            if (hideInCustomization)
            {
                column.OptionsColumn.ShowInCustomizationForm = false;
            }

            // Lowest picks the first rich-text repository item registered on the grid control and
            // Normal the first plain text one; if none is registered, or any other value is
            // passed, the column keeps its editor.
            if (editorKind == Priority2.Lowest)
            {
                var repo = this.GridControl.RepositoryItems.OfType<RepositoryItemRichTextEdit>().FirstOrDefault();
                if (repo != null)
                {
                    column.ColumnEdit = repo;
                }
            }
            else if (editorKind == Priority2.Normal)
            {
                var repo = this.GridControl.RepositoryItems.OfType<RepositoryItemTextEdit>().FirstOrDefault();
                if (repo != null)
                {
                    column.ColumnEdit = repo;
                }
            }

            if (checkedListFilter)
            {
                column.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // The column is added last, after every option above has been set on it.
            var i = this.GridView.Columns.Add(column);

            return this;
        }

        public EntityGridController<TEntity, TDTO> AddReportHandler(MIVITIX.Core.Shared.Enums.ReportTypeEnum reportType, System.Action<MIVITIX.Core.Shared.Enums.ReportTypeEnum> handler)
        {
            this.ReportHandlers.Add(reportType, handler);
            return this;
        }

        /// <summary>
        /// Replaces the current sort with a single column. Sorting is cleared first, so when no
        /// column matches the field name the grid ends up unsorted rather than keeping its old
        /// order; SingleOrDefault throws if more than one column matches.
        /// </summary>
        public void SortBy(string fieldName, DevExpress.Data.ColumnSortOrder sortOrder = DevExpress.Data.ColumnSortOrder.Ascending)
        {
            var matcher = new FieldNameMatcher();
            matcher.FieldName = fieldName;

            this.GridView.ClearSorting();
            var column = this.GridView.Columns.SingleOrDefault(matcher.MatchesFieldName);

            if (column == null)
            {
                return;
            }

            column.SortOrder = sortOrder;
            this.GridView.SortInfo.Add(column, column.SortOrder);
            this.GridControl.RefreshDataSource();
        }

        /// <summary>
        /// Filters accumulate in SourceFilters across calls, and a null filter is skipped so no
        /// null enters the list.
        /// </summary>
        public EntityGridController<TEntity, TDTO> WithSourceFilter(System.Linq.Expressions.Expression<Func<TEntity, System.Boolean>> filter)
        {
            if (filter != null)
            {
                this.SourceFilters.Add(filter);
            }

            return this;
        }

        /// <summary>
        /// Ensures a column bound to LISDTO.Active exists and is ungrouped. When missing, a lambda
        /// over the Active property is built with a TDTO parameter and added with ApplyBoolSort as
        /// its configuration and hidden from the customization form.
        /// </summary>
        public void EnsureActiveColumn()
        {
            var column = this.GridView.Columns[ResourceStrings.GetString2(13842)];
            if (column == null)
            {
                var parameter = Expression.Parameter(typeof(TDTO), ResourceStrings.GetString2(6503));
                this.AddColumn<bool>(Expression.Lambda<Func<TDTO, System.Boolean>>(
                    Expression.Property(parameter, typeof(LISDTO).GetProperty(nameof(LISDTO.Active))),
                    parameter), ApplyBoolSort, null, null, null, true);
                // The column is looked up again under the same name; if the added column is not
                // found there, the method stops without touching grouping.
                column = this.GridView.Columns[ResourceStrings.GetString2(13842)];
                if (column == null)
                {
                    return;
                }
            }

            // GroupIndex -1 takes the column out of grouping, whether it was just added or already
            // present.
            column.GroupIndex = -1;
        }

        /// <summary>
        /// Unlike WithSourceFilter, which appends to a list, this replaces the single baseFilter;
        /// ClearSourceFilter resets it to null.
        /// </summary>
        public void SetDataFilter(System.Linq.Expressions.Expression<System.Func<TEntity, System.Boolean>> filter)
        {
            this.baseFilter = filter;
        }

        /// <summary>
        /// Only the path is stored here; InitializeGrid later looks it up among the view's columns
        /// to set AutoFillColumn.
        /// </summary>
        public EntityGridController<TEntity, TDTO> WithAutoFillColumn<TValue>(System.Linq.Expressions.Expression<System.Func<TDTO, TValue>> expression)
        {
            this.gridColumnName = ExpressionHelper.GetExpressionPath<TDTO, TValue>(expression);
            return this;
        }

        /// <summary>
        /// Subscribes its event handlers on every run, so calling it more than once attaches them
        /// again.
        /// </summary>
        public void InitializeGrid()
        {
            // The sort captured once: columns already sorted ascending or descending, except those
            // with an image editor, become DefaultSortInfo and are applied to the view.
            if (this.DefaultSortInfo == null)
            {
                this.DefaultSortInfo = new GridColumnSortInfoCollection(this.GridView);
                var sortedColumns = this.GridView.Columns.Where(column =>
                {
                    return (column.SortOrder == ColumnSortOrder.Ascending || column.SortOrder == ColumnSortOrder.Descending) &&
                    column.ColumnEdit?.GetType() != typeof(RepositoryItemImageEdit);
                });
                this.DefaultSortInfo.AddRange(sortedColumns.Select(column => new DevExpress.XtraGrid.Columns.GridColumnSortInfo(column, column.SortOrder)).ToArray());
                this.GridView.SortInfo.AddRange(this.DefaultSortInfo.ToArray());
            }

            // Runs before FindFilterColumns is built, so an Active column added here is searchable
            // when it is visible and focusable.
            this.EnsureActiveColumn();
            this.CollapseAll();

            if (this.GridView.Columns.SingleOrDefault(IsNamedColumn) != null)
            {
                this.GridView.AutoFillColumn = this.GridView.Columns[this.gridColumnName];
            }

            this.GridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Panel;
            // The find panel searches the field names of visible, focusable columns joined with a
            // separator from resources; columns hidden at this point stay out of the search even
            // if shown later.
            this.GridView.OptionsFind.FindFilterColumns = string.Join(ResourceStrings.GetString2(6235), this.GridView.Columns.Where(column => column.OptionsColumn.AllowFocus && column.Visible).Select(column => column.FieldName));

            // Each column takes its grouping from the GridStatus entry whose Name equals its field
            // name, and columns with no entry are ungrouped; this can regroup the Active column
            // that EnsureActiveColumn just ungrouped.
            if (this.GridStatus != null)
            {
                foreach (var column in this.GridView.Columns)
                {
                    var statusColumn = this.GridStatus.Columns.SingleOrDefault(status => status.Name.Equals(column.FieldName));
                    column.GroupIndex = statusColumn?.GroupIndex ?? -1;
                }
            }

            this.GridControl.ToolTipController.GetActiveObjectInfo += OnToolTipRequested;
            
            // WithoutFirstLoad clears this flag, leaving the first bind to a later ReloadGrid or
            // BindGridData call.
            if (this.LoadGridDataFirstTime)
            {
                this.BindGridData();
            }

            this.IsSelectingRow2 = false;

            // Selection and mouse handlers are attached after the first bind, so that bind raises
            // no SelectionChanged to this handler.
            this.GridView.SelectionChanged += GridView_SelectionChanged;
            this.GridView.MouseDown += OnGridMouseDown;

            foreach (var entry in this.entityCache)
            {
                // Only the Default entry sorts by lastBodyText and attaches its drag tracker to
                // the view.
                if (entry.Key == GridMode.Default)
                {
                    this.SortBy(this.lastBodyText, ColumnSortOrder.Ascending);
                    ((GridRowDragTracker<TEntity, TDTO>)entry.Value).Attach(this.GridView, this.behaviorManager);
                }
            }

            this.InitializeBarManager();

            // Runs after InitializeBarManager, so WithClearSortingOnLoad also removes the
            // default sort applied above.
            if (this.toolbarReady)
            {
                this.GridView.ClearSorting();
            }

            this.GridView.InvalidValueException += OnInvalidValue;
            // BestFitGridColumns resizes the columns each time an asynchronous load on the view
            // completes.
            this.GridView.AsyncCompleted += BestFitGridColumns;
        }

        public void ClearColumnFilters()
        {
            // SelectionChanged is detached while the filters are cleared, so selection changes
            // caused by refiltering never reach GridView_SelectionChanged; it is reattached
            // afterwards.
            this.GridView.SelectionChanged -= GridView_SelectionChanged;

            this.GridView.ClearColumnsFilter();

            this.GridView.SelectionChanged += GridView_SelectionChanged;
        }

        public void ReloadGrid()
        {
            this.BindGridData();
        }

        public EntityGridController<TEntity, TDTO> WithColumnAutoWidth(System.Boolean columnAutoWidth)
        {
            this.GridView.OptionsView.ColumnAutoWidth = columnAutoWidth;
            return this;
        }

        public EntityGridController<TEntity, TDTO> WithoutFirstLoad()
        {
            this.LoadGridDataFirstTime = false;
            return this;
        }

        public EntityGridController<TEntity, TDTO> WithEditable(System.Boolean editable)
        {
            this.GridView.OptionsBehavior.Editable = editable;
            return this;
        }

        /// <summary>
        /// Sets toolbarReady, which InitializeGrid checks after setting up the bar manager to clear
        /// all sorting; it takes effect only when called before InitializeGrid.
        /// </summary>
        public EntityGridController<TEntity, TDTO> WithClearSortingOnLoad()
        {
            this.toolbarReady = true;
            return this;
        }

        /// <summary>
        /// Makes the grid read-only for display and printing: no editing or focused-cell look,
        /// printing limited to selected rows, and rows grown to fit their text. Each call adds
        /// another OnRefreshRequested subscription to ColumnFilterChanged.
        /// </summary>
        public void ApplyReadOnlyOptions()
        {
            this.GridView.OptionsBehavior.Editable = false;
            this.GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GridView.OptionsPrint.PrintSelectedRowsOnly = true;
            this.GridView.OptionsView.RowAutoHeight = true;

            this.GridView.ColumnFilterChanged += OnRefreshRequested;
        }

        public EntityGridController<TEntity, TDTO> HideGroupPanel()
        {
            this.GridView.OptionsView.ShowGroupPanel = false;
            return this;
        }

        /// <summary>
        /// With a null shouldHighlight no handler is attached and the call changes nothing;
        /// highlightColor may be null and is stored as given on the binding. Each call adds its own
        /// RowStyle handler.
        /// </summary>
        public EntityGridController<TEntity, TDTO> AddRowStyle(System.Func<TDTO, bool> shouldHighlight, System.Func<TDTO, System.Drawing.Color> highlightColor = null)
        {
            var rowStyle = new RowStyleBinding();
            rowStyle.Owner = this;
            rowStyle.ShouldHighlight = shouldHighlight;
            rowStyle.HighlightColor = highlightColor;

            if (rowStyle.ShouldHighlight == null)
            {
                return this;
            }

            this.GridView.RowStyle += rowStyle.OnRowStyle;
            return this;
        }

        public EntityGridController<TEntity, TDTO> WithMultiSelect(System.Boolean multiSelect)
        {
            this.GridView.OptionsSelection.MultiSelect = true;
            return this;
        }

        public EntityGridController<TEntity, TDTO> WithMasterViewMode(System.Boolean enableMasterViewMode = true)
        {
            this.GridView.OptionsDetail.EnableMasterViewMode = enableMasterViewMode;
            return this;
        }

        /// <summary>
        /// These setters each hold a single delegate, so a second call replaces the first rather
        /// than adding to it.
        /// </summary>
        public void SetRefreshAction(System.Action action)
        {
            this.onRowSelected = action;
        }

        public void SetRowChangedHandler(System.Action<System.Int32> handler)
        {
            this.onRowFocused = handler;
        }

        public void SetDataChangedHandler(System.Action handler)
        {
            this.onDataLoaded = handler;
        }

        public EntityGridController<TEntity, TDTO> WithPrintWhenSelected(System.Boolean printWhenSelected)
        {
            this.PrintWhenSelected = printWhenSelected;
            return this;
        }

        /// <summary>
        /// Initializers are only collected into lists here; neither method runs them.
        /// </summary>
        public void AddAsyncInitializer(System.Func<System.Threading.Tasks.Task> initializer)
        {
            this.asyncLoaders.Add(initializer);
        }

        public void AddInitializer(System.Action initializer)
        {
            this.pendingActions.Add(initializer);
        }

        /// <summary>
        /// RefreshData updates the view from its current data source, while ReloadGrid rebinds
        /// through BindGridData.
        /// </summary>
        public void RefreshView()
        {
            this.GridView.RefreshData();
        }

        /// <summary>
        /// Clears only the baseFilter set by SetDataFilter; filters added through WithSourceFilter
        /// stay in SourceFilters.
        /// </summary>
        public void ClearSourceFilter()
        {
            this.baseFilter = null;
        }
    }
}
