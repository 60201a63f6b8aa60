/*
 * Binds a DevExpress grid view to an Entity Framework query through an instant-feedback source, so
 * rows load asynchronously and the grid shows DTO projections of the entities. Callers set Grid
 * and View, call WithDataSource, chain the With and Add methods, then call InitializeGrid, which
 * attaches the source and all view handlers. Styling, tooltips and the load check read rows that
 * may still be loading, so they go through EnsureRowLoaded and unwrap the thread-safe proxy.
 * Reports use either the selected rows' Id values or Ids re-queried with the grid's active filter
 * and first sort column, and VisibilityChanged reports the outcome of the load check.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using LIS.Controls.DevExpressControls.GridControl;
using LIS.Express.Core.Extensions;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal class GridBuilder2<TEntity, TDataType> : IIdBatch, IDisposable where TEntity : LISEntity where TDataType : LISDTO
    {
        /// <summary>
        /// Report handlers registered per report type; CreateReport runs a matching handler instead
        /// of its own report logic.
        /// </summary>
        readonly Dictionary<ReportTypeEnum, Action<ReportTypeEnum>> _createReportMethods = new Dictionary<ReportTypeEnum, Action<ReportTypeEnum>>();

        /// <summary>
        /// Created by WithDataSource and handed to the grid in InitializeGrid, so WithDataSource
        /// must run first.
        /// </summary>
        private DevExpress.Data.Linq.EntityInstantFeedbackSource _instance;

        /// <summary>
        /// Entity query that WithFilter narrows; it is read again on every GetQueryable request and
        /// by the report queries, so filters added later still apply.
        /// </summary>
        private IQueryable<TEntity> _source;

        /// <summary>
        /// Projection from the entity query to the DTO query the grid and reports actually run.
        /// </summary>
        private Func<IQueryable<TEntity>, IQueryable<TDataType>> _dataTypeSource;

        /// <summary>
        /// Column path set by WithAutoFillColumn and matched against column names in
        /// InitializeGrid.
        /// </summary>
        private string _columnName;

        private CustomGridControl _gridControl;

        private CustomGridView _gridView;

        /// <summary>
        /// Tooltip text builders, keyed by the member path of the column expression so they match a
        /// column's FieldName.
        /// </summary>
        private readonly Dictionary<string, Func<TDataType, string>> _tooltipDictionary = new Dictionary<string, Func<TDataType, string>>();

        private GridColumnSortInfoCollection _defaultSortInfo;

        private GridDefinition _gridStatus;

        public GridBuilder2()
        {

        }

        public void InitializeGrid()
        {
            // The default sort is captured once, from the columns that already carry a sort order,
            // and is also copied into the view's sort.
            if (DefaultSortInfo == null)
            {
                DefaultSortInfo = new GridColumnSortInfoCollection(_gridView);
                DefaultSortInfo.AddRange(_gridView.Columns.Where(x => x.SortOrder != ColumnSortOrder.None)
                        .Select(x => new GridColumnSortInfo(x, x.SortOrder))
                        .ToArray());
                _gridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
            }

            // Adds the descending Id sort, creating a hidden Id column when none exists.
            SetDefaultSort();

            // SingleOrDefault throws if two columns share the name, and finds nothing when
            // _columnName is empty.
            if (_gridView.Columns.SingleOrDefault(col => col.Name.Equals(_columnName)) != null)
            {
                _gridView.AutoFillColumn = _gridView.Columns[_columnName];
            }

            // The queryable is supplied lazily, so filters added after WithDataSource still take
            // effect on each fetch.
            _instance.GetQueryable += OnInstanceGetQueryable;

            _gridControl.DataSource = _instance;


            _gridView.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;

            // Find panel searches only the fields of columns that allow filtering, joined with
            // semicolons.
            _gridView.OptionsFind.FindFilterColumns = string.Join(";", _gridView.Columns
                .Where(x => x.OptionsFilter.AllowFilter)
                .Select(x => x.FieldName));

            // Columns listed in GridStatus get its group index; every other column is ungrouped
            // with -1.
            if (GridStatus != null)
            {
                foreach (GridColumn column in _gridView.Columns)
                {
                    // Local copy so the lambda captures this iteration's column.
                    GridColumn buffercolumn = column;
                    GridColumn2 pocoColumn = GridStatus.Columns.SingleOrDefault(x => x.Name == buffercolumn.Name);
                    if (pocoColumn != null)
                    {
                        column.GroupIndex = pocoColumn.GroupIndex;
                    }
                    else
                    {
                        column.GroupIndex = -1;
                    }
                }
            }

            _gridControl.ToolTipController.GetActiveObjectInfo += GridControlGetActiveObjectInfo;

            _gridView.InvalidValueException += OnGridViewInvalidValueException;
            _gridView.AsyncCompleted += OnAsyncCompleted;
            _gridView.AsyncBegin += OnAsyncBegin;
        }

        /// <summary>
        /// Called by the instant-feedback source whenever it needs data; it applies the projection
        /// to the current entity query.
        /// </summary>
        private void OnInstanceGetQueryable(object sender, DevExpress.Data.Linq.GetQueryableEventArgs e)
        {
            IQueryable<TDataType> queryable = _dataTypeSource(_source);
            e.QueryableSource = queryable;
        }

        public CustomGridControl Grid
        {
            get => _gridControl;
            set => _gridControl = value;
        }

        public CustomGridView View
        {
            get => _gridView;
            set => _gridView = value;
        }

        public GridColumnSortInfoCollection DefaultSortInfo
        {
            get => _defaultSortInfo;
            set => _defaultSortInfo = value;
        }

        public GridDefinition GridStatus
        {
            get => _gridStatus;
            set => _gridStatus = value;
        }

        /// <summary>
        /// The key name must be a property of TDataType; the default "Id" matches the Id column the
        /// sorting and report code rely on.
        /// </summary>
        public GridBuilder2<TEntity, TDataType> WithDataSource(IQueryable<TEntity> source,
            Func<IQueryable<TEntity>, IQueryable<TDataType>> dataTypeSource, string keyName = "Id")
        {
            _source = source;
            _dataTypeSource = dataTypeSource;
            _instance = new DevExpress.Data.Linq.EntityInstantFeedbackSource()
            {
                KeyExpression = keyName,
                DesignTimeElementType = typeof(TDataType)
            };
            return this;
        }

        public GridBuilder2<TEntity, TDataType> AsReadOnly()
        {
            _gridView.OptionsBehavior.ReadOnly = true;
            return this;
        }

        /// <summary>
        /// Builds the column, lets handlerAction configure it, attaches optional edit, tooltip and
        /// display-text handlers, then swaps it in for any existing column of the same name.
        /// </summary>
        public GridBuilder2<TEntity, TDataType> WithColumn<TProperty>(
            Expression<Func<TDataType, TProperty>> propertyExpression,
            Action<GridColumnBuilder2<TDataType, TProperty>> handlerAction = null,
            Action<object, CustomRowCellEditEventArgs> cellEditEvent = null,
            Func<TProperty, string> invalidValueException = null,
            Func<TDataType, string> displayText = null,
            Func<TDataType, string> tooltipText = null)
        {
            var gridColumn = new GridColumnBuilder2<TDataType, TProperty>(propertyExpression, invalidValueException, null, null, null, null, null, displayText, true);
            handlerAction?.Invoke(gridColumn);

            if (cellEditEvent != null)
            {
                // Each call adds another view-wide handler; the handler itself must check which
                // column is edited.
                _gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(cellEditEvent.Invoke);
            }
            if (tooltipText != null)
            {
                _tooltipDictionary[ExpressionHelper.GetExpressionPath(propertyExpression)] = tooltipText;
            }
            if (invalidValueException != null)
            {
                // Display text is filled asynchronously: once the row loads, the column's
                // FieldValueSelector formats the proxy's original row.
                _gridView.CustomColumnDisplayText += (sender, e) =>
                {
                    if (e.Column == gridColumn.Column)
                    {
                        var rowHandle = _gridView.GetRowHandle(e.ListSourceRowIndex);
                        _gridView.EnsureRowLoaded(rowHandle, o =>
                        {
                            e.DisplayText = gridColumn.FieldValueSelector?.Invoke((o as ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as TDataType);
                        });
                    }
                };
            }
            // Removing by name first keeps one column per name, so later lookups by name find the
            // new column.
            GridColumn oldColumn = _gridView.Columns[gridColumn.Column.Name];
            _gridView.Columns.Remove(oldColumn);
            _gridView.Columns.Add(gridColumn.Column);
            return this;
        }

        public GridBuilder2<TEntity, TDataType> WithMultiSelect(bool value)
        {
            _gridView.OptionsSelection.MultiSelect = value;
            return this;
        }

        public GridBuilder2<TEntity, TDataType> WithAutoWidth(bool value)
        {
            _gridView.OptionsView.ColumnAutoWidth = value;
            return this;
        }

        /// <summary>
        /// Narrows the entity query; must follow WithDataSource because _source is null before it.
        /// </summary>
        public GridBuilder2<TEntity, TDataType> WithFilter(
            Expression<Func<TEntity, bool>> expression)
        {
            _source = _source.Where(expression);
            return this;
        }

        /// <summary>
        /// A null evaluator leaves the row style untouched.
        /// </summary>
        public GridBuilder2<TEntity, TDataType> WithRowStyle(Func<TDataType, bool> backColorEvaluator,
            Func<TDataType, Color> colorFunc = null)
        {
            if (backColorEvaluator == null)
            {
                return this;
            }

            _gridView.RowStyle += (sender, e) =>
            {
                // Negative handles are group or special rows, which have no data object to test.
                if (e.RowHandle < 0)
                {
                    return;
                }

                CustomGridView grid = sender as CustomGridView;
                if (grid == null)
                {
                    return;
                }
                grid.EnsureRowLoaded(e.RowHandle,
                    o =>
                    {
                        TDataType row = (o as ReadonlyThreadSafeProxyForObjectFromAnotherThread)
                            ?.OriginalRow as TDataType;
                        if (row == null)
                        {
                            return;
                        }

                        // Selected rows are left alone so the selection highlight still shows.
                        if (grid.IsRowSelected(e.RowHandle))
                        {
                            return;
                        }

                        if (backColorEvaluator(row))
                        {
                            // The colour from colorFunc, or red by default, is drawn at alpha 150;
                            // HighPriority lets this appearance override other row appearances.
                            e.Appearance.BackColor = Color.FromArgb(150, colorFunc?.Invoke(row) ?? Color.Red);
                            e.Appearance.ForeColor = Color.White;
                            e.HighPriority = true;
                        }
                    });
            };
            return this;
        }

        public GridBuilder2<TEntity, TDataType> WithRowIndicatorDraw(
            RowIndicatorCustomDrawEventHandler handlerMethod)
        {
            _gridView.CustomDrawRowIndicator += handlerMethod;

            return this;
        }

        /// <summary>
        /// After each load or scroll, gathers the data rows on screen, runs the predicate on them
        /// once all have loaded, and raises VisibilityChanged with the message when it returns
        /// true.
        /// </summary>
        public GridBuilder2<TEntity, TDataType> WithLoadCompleted(Func<IEnumerable<TDataType>, bool> action,
            string message)
        {
            var eventHandler = new EventHandler((sender, args) =>
            {
                var list = new List<TDataType>();
                // RowsInfo holds the rows currently laid out, which caps how many visible data
                // rows are collected.
                int rowCount =
                    ((GridViewInfo)_gridView.GetViewInfo()).RowsInfo.Count;

                List<int> visibleRows = new List<int>();
                //Get all visible rows
                for (int i = 0;
                     i < _gridView.DataRowCount && visibleRows.Count < rowCount;
                     i++)
                {
                    int rowHandle = _gridView.GetVisibleRowHandle(i);
                    // Only data rows (non-negative handles) that are fully visible are checked.
                    if (rowHandle >= 0 && _gridView.IsRowVisible(rowHandle) == RowVisibleState.Visible)
                    {
                        visibleRows.Add(rowHandle);
                    }
                }

                //Start loading visible rows and register callback.
                for (int i = 0; i < visibleRows.Count; i++)
                {
                    int visibleRecord = visibleRows[i];
                    _gridView.EnsureRowLoaded(visibleRecord, o =>
                    {
                        var row = (o as ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as TDataType;
                        if (row != null)
                        {
                            list.Add(row);
                            //If we don't check the count, callback will be fired each time a row is returned.
                            if (list.Count == visibleRows.Count)
                            {
                                // Example: with 20 rows on screen, the predicate runs once the
                                // twentieth loaded row arrives, never on partial lists.
                                if (action(list))
                                {
                                    var ea = new ColumnDescriptor { Visible = true, Text = message };
                                    VisibilityChanged?.Invoke(null, ea);
                                }
                                else
                                {
                                    VisibilityChanged?.Invoke(null, new ColumnDescriptor { Visible = false });
                                }

                            }
                        }
                    });
                }
            });

            _gridView.AsyncCompleted += eventHandler;
            // The same handler runs after async loading and on scrolling, so the check follows
            // what is on screen.
            _gridView.TopRowChanged += eventHandler;

            return this;
        }

        public GridBuilder2<TEntity, TDataType> WithEditable(bool isEditable)
        {
            _gridView.OptionsBehavior.Editable = isEditable;
            return this;
        }

        /// <summary>
        /// Makes the source fetch again, which raises GetQueryable and rebuilds the projected
        /// query.
        /// </summary>
        public void RefreshData()
        {
            _instance.Refresh();
        }

        /// <summary>
        /// Sets a criterion on the Status field, attached to the Id column's filter; returns
        /// without effect when there is no Id column.
        /// </summary>
        public void ApplyStatusFilter(EntityStatus entityStatus)
        {
            var column = _gridView.Columns["Id"];
            if (column == null)
            {
                return;
            }

            string filterInfo = "";

            switch (entityStatus)
            {
                case EntityStatus.Active:
                    filterInfo = "[Status] = 1";
                    break;
                case EntityStatus.Inactive:
                    filterInfo = "[Status] = 0";
                    break;
                case EntityStatus.Both:
                    filterInfo = "";
                    break;
                default:
                    // Any enum value other than the three handled ones throws.
                    throw new ArgumentOutOfRangeException(nameof(entityStatus), entityStatus, null);
            }

            column.FilterInfo = new ColumnFilterInfo(filterInfo);
        }

        /// <summary>
        /// A non-empty default sort is re-added to the view; otherwise the Id descending sort is
        /// applied.
        /// </summary>
        public void Commit()
        {
            if (DefaultSortInfo != null)
            {
                if(DefaultSortInfo.Any())
                {
                    _gridView.SortInfo.AddRange(DefaultSortInfo.ToArray());
                    return;
                }
            }

            SetDefaultSort();
        }

        /// <summary>
        /// Ensures an Id column exists and sorts the view descending by it, which QueryRowHandles
        /// needs for its first sort entry.
        /// </summary>
        public void SetDefaultSort()
        {
            var column = _gridView.Columns["Id"];
            if (column == null)
            {
                // Builds x => x.Id through the LISDTO Id getter, since TDataType is only known to
                // derive from LISDTO.
                var parameter = Expression.Parameter(typeof(TDataType), "x");
                WithColumn(Expression.Lambda<Func<TDataType, int>>(Expression.Property(parameter,
                        typeof(LISDTO).GetMethod("get_Id")), parameter),
                    u => u.WithCaption("Id")
                        .WithAllowSort(true)
                        .WithSortOrder(ColumnSortOrder.Descending)
                        .WithVisible(false));

                // Looked up again because WithColumn adds the new column under its own name.
                column = _gridView.Columns["Id"];
                if (column == null)
                {
                    return;
                }
            }

            // Ungrouped so the Id sort orders plain rows rather than groups.
            column.GroupIndex = -1;
            GridColumnSortInfo _ = _gridView.SortInfo.Add(column, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Returns Id values: from the selected rows, or from the whole filtered query when nothing
        /// is selected.
        /// </summary>
        public IEnumerable<int> GetSelectedRowHandles()
        {
            return _gridView.SelectedRowsCount == 0 ? QueryRowHandles : SelectedRows;
        }

        public void ShowReport(Form form, ReportTypeEnum type, ReportFormat format, Dictionary<string, object> ownerParameters, bool selectedAll = false)
        {
            // With no selection, the report covers every row that matches the grid filter.
            selectedAll = selectedAll || _gridView.SelectedRowsCount == 0;
            IEnumerable<int> ids = selectedAll ? QueryRowHandles : SelectedRows;
            CreateReport(form, ids, type, format, ownerParameters);
        }

        private void CreateReport(Form form, IEnumerable<int> ids, ReportTypeEnum type, ReportFormat format, Dictionary<string, object> ownerParameters)
        {
            // A registered handler takes priority and receives only the report type, not the Ids.
            if (_createReportMethods != null)
            {
                if (_createReportMethods.ContainsKey(type))
                {
                    _createReportMethods[type](type);
                    return;
                }
            }

            // Empty report type means a tabular report built from the grid's own columns.
            if (type == ReportTypeEnum.Empty)
            {
                CreateTabularReport(form);
                return;
            }

            SplashHelper.ShowSplashForm(form, true, true, LIS.Properties.Resources.Processing, "", false, false, ParentFormState.Unlocked);
            // The splash is closed once the report form exists, before its modal dialog opens.
            using (ScannerForm rpt = ReportFactory.Instance.CreateReport<int>(ids, type, format, null, null, ownerParameters))
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(rpt, form);
            }
        }

        /// <summary>
        /// Asks for title, orientation and column lines, then builds and previews a tabular report
        /// over the grid's filtered query.
        /// </summary>
        private void CreateTabularReport(Form form)
        {
            CommentDialog3 df = new CommentDialog3();
            DialogResult dr = WinFormsHelpers.ShowDialogTracked(df, form);
            // On cancel the dialog is disposed and nothing else runs.
            if (dr == DialogResult.Cancel)
            {
                df.Dispose();
                return;
            }

            string filter = df.EnteredTitle;
            // The dialog's IsIncluded flag selects landscape layout.
            bool isLandscape = df.IsIncluded;
            string[] columns = df.CommentLines;
            df.Dispose();

            SplashHelper.ShowSplashForm(form, true, true, LIS.Properties.Resources.Processing, "", false, false, ParentFormState.Unlocked);

            ISqlProviderService sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();

            // Report layout is generated from the current grid view when the builder calls this
            // delegate.
            Func<XtraReport> generateAction = () =>
            {
                XtraReport report = new XtraReport { Landscape = isLandscape };

                ReportGenerationExtensions<ColumnImplementer, DataRowImplementer>.Generate(report, new GridViewFactoryImplementer(_gridView));

                return report;
            };

            CriteriaToExpressionConverter converter = new CriteriaToExpressionConverter();
            // The grid's active filter is converted to a LINQ predicate and appended to the
            // projected query, so the report matches what the grid filters.
            IQueryable queryable = _dataTypeSource(_source).AppendWhere(converter, _gridView.ActiveFilterCriteria);
            using (IReportBuilderExpress reportBuilderExpress =
                ReportManager.Default.GetBuilderExpress<TDataType>(ReportTypeEnum.Report_05_Tabular_Generic, ReportFormat.Express))
            {
                reportBuilderExpress.AddOwnerParameter("Filter", filter);
                reportBuilderExpress.AddOwnerParameter("Columns", columns);
                reportBuilderExpress.SetReport(generateAction);
                reportBuilderExpress.ConfigureFor(queryable, sqlProviderService);
                reportBuilderExpress.Build();

                SplashHelper.CloseSplash(true);
                using (ReportPreviewForm previewForm = new ReportPreviewForm(reportBuilderExpress.Report))
                {
                    DialogResult result = WinFormsHelpers.ShowDialogTracked(previewForm, form);
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws if the same report type is registered twice.
        /// </summary>
        public GridBuilder2<TEntity, TDataType> RegisterReportHandler(ReportTypeEnum reportType, Action<ReportTypeEnum> action)
        {
            _createReportMethods.Add(reportType, action);
            return this;
        }

        /// <summary>
        /// Reads the Id cell of each selected data row and skips rows still marked NotLoadedObject,
        /// so only loaded rows are returned.
        /// </summary>
        public IEnumerable<int> SelectedRows =>
            GridViewExtensions.GetSelectedDataRowsOf(_gridView)
                .ToList()
                .Select(x => _gridView.GetRowCellValue(x, "Id"))
                .Where(x => (x is NotLoadedObject) == false)
                .Select(x => (int)x)
                .ToList();

        /// <summary>
        /// Builds a deferred query over the projected source with the active filter and the first
        /// sort column, projected to Id values; it runs only when enumerated.
        /// </summary>
        public IEnumerable<int> QueryRowHandles
        {
            get
            {
                var converter = new CriteriaToExpressionConverter();
                IQueryable queryable = _dataTypeSource(_source).AppendWhere(converter, _gridView.ActiveFilterCriteria);
                // Relies on at least one sort entry, which SetDefaultSort supplies.
                GridColumnSortInfo sortInfo = _gridView.SortInfo[0];
                GridColumn sortColumn = sortInfo.Column;
                // Example: a Date column sorted descending orders the query by Date descending
                // before selecting Id.
                IQueryable<TDataType> sorted = queryable.MakeOrderBy(converter, new ServerModeOrderDescriptor(new OperandProperty(sortColumn.FieldName), sortColumn.SortOrder == ColumnSortOrder.Descending)) as IQueryable<TDataType>;
                var parameter = Expression.Parameter(typeof(TDataType), "x");
                return sorted.Select(Expression.Lambda<Func<TDataType, int>>(Expression.Property(parameter, typeof(LISDTO).GetMethod("get_Id")), parameter));
            }
        }

        /// <summary>
        /// Unsubscribes from the source before disposing it, then disposes the control and view and
        /// empties both dictionaries.
        /// </summary>
        public void Dispose()
        {
            if (_instance != null)
            {
                _instance.GetQueryable -= OnInstanceGetQueryable;
            }
            _instance?.Dispose();
            _gridControl?.Dispose();
            _gridView?.Dispose();
            _createReportMethods?.Clear();
            _tooltipDictionary?.Clear();
        }

        private void OnGridViewInvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            // Shows the view's validation error in a dialog owned by the grid's parent form.
            MessageDialogs.ShowMessage(e.ErrorText, ReviewStage.Submitted, MessageBoxButtons.OK, e.WindowCaption, ControlExtensions.FindParentForm(_gridControl));
        }

        /// <summary>
        /// Supplies tooltips: a search hint on the auto-filter row, and per-column text from
        /// _tooltipDictionary on loaded data cells.
        /// </summary>
        private void GridControlGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridView currentView = _gridControl.FocusedView as GridView;
            GridHitInfo activeViewHitInfo = currentView.CalcHitInfo(e.ControlMousePosition);
            GridHitInfo normalViewHitInfo = currentView.CalcHitInfo(e.ControlMousePosition);

            // Title shows the row handle and column under the mouse.
            string title = $"Row {activeViewHitInfo.RowHandle}, col {activeViewHitInfo.Column}";
            if(activeViewHitInfo.RowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                string message = Resources.SearchCriteriaTooltip;
                e.Info = new ToolTipControlInfo(title, message);
            }

            if (activeViewHitInfo.InRowCell)
            {
                if (_tooltipDictionary.Keys.Contains(activeViewHitInfo.Column.FieldName))
                {
                    // Rows still loading have no data to format, so no cell tooltip is set.
                    if (_gridView.GetRow(normalViewHitInfo.RowHandle) is NotLoadedObject)
                    {
                        return;
                    }
                    // Loaded rows come wrapped in a thread-safe proxy whose OriginalRow is the
                    // DTO.
                    var row = (TDataType)((ReadonlyThreadSafeProxyForObjectFromAnotherThread)_gridView.GetRow(normalViewHitInfo.RowHandle)).OriginalRow;
                    
                    string text = _tooltipDictionary[activeViewHitInfo.Column.FieldName]?.Invoke(row);

                    e.Info = new ToolTipControlInfo(title, text);
                }
            }
        }

        private void OnAsyncCompleted(object sender, EventArgs e)
        {
            // Columns are resized to their content once the async load finishes.
            _gridView.BestFitColumns();
        }

        private void OnAsyncBegin(object sender, EventArgs e)
        {
            // Hides the load-check output while new data loads; WithLoadCompleted shows it again
            // when appropriate.
            VisibilityChanged?.Invoke(null, new ColumnDescriptor { Visible = false });
        }

        public event VisibilityChangedHandler VisibilityChanged;

        /// <summary>
        /// Stores the member path of the expression without its parameter name for use as the
        /// auto-fill column.
        /// </summary>
        public GridBuilder2<TEntity, TDataType> WithAutoFillColumn<TProperty>(
            Expression<Func<TDataType, TProperty>> propertyExpression)
        {
            string fieldName = propertyExpression.Body.ToString();
            // Example: x => x.Patient.Name gives body "x.Patient.Name", parameter "x" of length 1,
            // so Substring(2) yields "Patient.Name"; a body no longer than the parameter name
            // yields an empty name.
            _columnName = fieldName.Length > propertyExpression.Parameters[0].Name.Length
                ? fieldName.Substring(propertyExpression.Parameters[0].Name.Length + 1)
                : string.Empty;
            return this;
        }

        /// <summary>
        /// Records a group index for an existing column; InitializeGrid applies it and ungroups all
        /// columns not recorded.
        /// </summary>
        public GridBuilder2<TEntity, TDataType> AddStatusColumn(string columnName, int groupIndex)
        {
            if (GridStatus == null)
            {
                GridStatus = new GridDefinition();
                GridStatus.Columns = new List<GridColumn2>();
            }
            // Names of columns absent from the view are ignored.
            if (_gridView.Columns[columnName] != null)
            {
                GridStatus.Columns.Add(new GridColumn2()
                {
                    Name = columnName,
                    GroupIndex = groupIndex
                });
            }
            return this;
        }

        public void AddId(int id)
        {
        }

        public void RemoveIdEntry(int id)
        {
        }

        /// <summary>
        /// Carries visibility and message text to VisibilityChanged listeners; the sender passed
        /// here is always null.
        /// </summary>
        internal delegate void VisibilityChangedHandler(object sender, ColumnDescriptor args);
    }
}
