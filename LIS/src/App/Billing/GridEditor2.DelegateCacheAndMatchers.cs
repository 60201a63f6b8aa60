/*
 * Small helper objects nested in GridEditor2 that hold captured state for delegates the grid uses:
 * name matchers for bar items and columns, column sort and filter helpers, and handlers for row
 * style, scroll annotations, visible rows and cell borders. Their fields are public and are set by
 * whoever creates the object, before the delegate runs. The row style, visible-row and border
 * handlers pass a callback to GridView.EnsureRowLoaded and do their work in it on the loaded row
 * object. They keep per-event data (the event args, the rows collected so far) in a separate
 * context object created for each event. Some helpers store the delegate they create in a field,
 * so later calls reuse the same delegate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LIS.Controls.DevExpressControls.GridEntity;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEditEntities;
using LIS.Express.Core.GridEntity2.Enum;
using LinqKit;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class GridEditor2<TDto> : IReportableGrid, IDisposable, IGridIndexable, IGridController<TDto>
        where TDto : LISDTO
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The methods below read no instance state, so one shared instance can serve every
            /// caller.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Rows the async source has not fetched yet appear as NotLoadedObject placeholders;
            /// any other value, null included, counts as loaded.
            /// </summary>
            internal bool IsLoaded(object row)
            {
                return !(row is NotLoadedObject);
            }

            /// <summary>
            /// Makes the bool column a hidden, sortable column sorted descending and keeps it out
            /// of the customization form, so it orders the rows without being shown or offered to
            /// the user.
            /// </summary>
            internal void ApplyDescendingSort(GridColumnBuilder2<TDto, bool> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842))
                    .WithAllowSort(true)
                    .WithSortOrder(ColumnSortOrder.Descending)
                    .WithVisible(false)
                    .HideFromCustomization();
            }

            internal bool IsSorted(GridColumn column)
            {
                return column.SortOrder != ColumnSortOrder.None;
            }

            /// <summary>
            /// The column's current SortOrder is an enum value, so this info keeps the order the
            /// column had at the time of the call.
            /// </summary>
            internal GridColumnSortInfo CreateSortInfo(GridColumn column)
            {
                return new GridColumnSortInfo(column, column.SortOrder);
            }

            internal bool CanFilter(GridColumn column)
            {
                return column.OptionsFilter.AllowFilter;
            }

            internal string GetFieldName(GridColumn column)
            {
                return column.FieldName;
            }

            /// <summary>
            /// A null filter means there is nothing to apply; callers should check this before
            /// ApplyFilter, because Queryable.Where rejects a null expression.
            /// </summary>
            internal bool HasFilter(Expression<Func<TDto, bool>> filter)
            {
                return filter != null;
            }

            /// <summary>
            /// The expression goes to Queryable.Where, so the query provider translates it rather
            /// than running it in memory.
            /// </summary>
            internal IQueryable<TDto> ApplyFilter(IQueryable<TDto> query, Expression<Func<TDto, bool>> filter)
            {
                return query.Where(filter);
            }

            /// <summary>
            /// Runs the predicate at once; any exception it throws reaches the caller.
            /// </summary>
            internal bool Evaluate(Func<bool> predicate)
            {
                return predicate();
            }
        }

        [Serializable]
        private sealed class ExceptionModeHandlers<TProperty>
        {
            /// <summary>
            /// As a static field of a generic class, a separate handler exists for each TProperty
            /// (and TDto) combination, shared by all editors of that combination.
            /// </summary>
            public static InvalidRowExceptionEventHandler InvalidRowHandler;

            public static readonly ExceptionModeHandlers<TProperty> Instance = new ExceptionModeHandlers<TProperty>();

            /// <summary>
            /// NoAction tells the grid to do nothing further for the invalid row, so it shows no
            /// error message of its own.
            /// </summary>
            internal void SetExceptionMode(object sender, InvalidRowExceptionEventArgs e)
            {
                e.ExceptionMode = ExceptionMode.NoAction;
            }
        }

        private sealed class BarItemNameMatcher
        {
            public string BarItemName;

            /// <summary>
            /// String equality is ordinal, so names that differ only in case do not match, and two
            /// null names do match.
            /// </summary>
            internal bool MatchesBarItemName(BarItem item)
            {
                return item.Name == BarItemName;
            }
        }

        private sealed class RowCellValueReader<TField>
        {
            public GridEditor2<TDto> Host;
            public string FieldName;

            /// <summary>
            /// Reads the raw value through the host's current GridView by field name, so Host and
            /// FieldName must be set before the first call.
            /// </summary>
            internal object GetCellValue(int rowHandle)
            {
                return Host.GridView.GetRowCellValue(rowHandle, FieldName);
            }
        }

        private sealed class BarItemQueueCollector
        {
            public Queue<LISBarItem> Items;

            /// <summary>
            /// Items must be assigned first; items come out of the queue in the order they were
            /// enqueued.
            /// </summary>
            internal void EnqueueItem(LISBarItem item)
            {
                Items.Enqueue(item);
            }
        }

        private sealed class ScrollAnnotationPainter
        {
            public Expression<Func<TDto, bool>> Predicate;
            public Color? HighlightColor;

            internal void AnnotateMatchingRows(object sender, GridCustomScrollAnnotationsEventArgs e)
            {
                // The handler does nothing unless it is attached to a GridView whose view info is
                // a GridViewInfo.
                var view = sender as GridView;
                if (view == null)
                {
                    return;
                }

                if (!(view.GetViewInfo() is GridViewInfo))
                {
                    return;
                }

                List<int> result = new List<int>();

                // Every visible index of the view is checked, so rows outside the current screen
                // are annotated as well.
                for (int i = 0; i < view.RowCount; i++)
                {
                    // Visible index i is turned into a row handle; group rows get handles too and
                    // can pass the validity check below.
                    var dataRowHandle = view.GetVisibleRowHandle(i);

                    if (view.IsValidRowHandle(dataRowHandle) == false)
                    {
                        continue;
                    }

                    // A row that is not a TDto is passed to the predicate as null, so the
                    // predicate must accept null.
                    TDto item = view.GetRow(dataRowHandle) as TDto;
                    // LinqKit's Invoke compiles the expression and runs it on the item, once for
                    // each checked row.
                    if (Predicate.Invoke(item))
                    {
                        result.Add(dataRowHandle);
                    }
                }

                // The collected data row handles are all marked with HighlightColor in one call.
                e.SetAnnotations(HighlightColor, result.ToArray());
            }
        }

        private sealed class FieldNameMatcher
        {
            public string FieldName;

            internal bool MatchesField(GridColumn column)
            {
                return column.FieldName == FieldName;
            }
        }

        private sealed class ColumnNameMatcher
        {
            public GridColumn Column;

            /// <summary>
            /// Columns are matched by Name, not FieldName, so two columns bound to the same field
            /// but named differently do not match.
            /// </summary>
            internal bool MatchesColumn(GridColumn2 column)
            {
                return column.Name == Column.Name;
            }
        }

        private sealed class RowStyleApplier
        {
            public GridEditor2<TDto> Host;
            public Func<TDto, bool> RowPredicate;
            public Func<TDto, Color> RowColor;

            internal void OnRowStyle(object sender, RowStyleEventArgs e)
            {
                // A new context is made for each event so the callback below applies the style to
                // this event's args and not to those of another row.
                var context = new RowStyleContext { Parent = this, StyleArgs = e };

                // Negative handles, such as group rows, keep their default style.
                if (context.StyleArgs.RowHandle < 0)
                {
                    return;
                }

                // The style is applied in the callback once the row object is available.
                Host.GridView.EnsureRowLoaded(context.StyleArgs.RowHandle, context.ApplyRowStyle);
            }
        }

        private sealed class RowStyleContext
        {
            public RowStyleEventArgs StyleArgs;
            public RowStyleApplier Parent;

            internal void ApplyRowStyle(object row)
            {
                TDto item = null;
                // A List source passes the row itself. Other sources pass a thread-safe proxy
                // whose OriginalRow holds the row, and a non-null row of any other type makes the
                // cast throw.
                if (Parent.Host.DataSourceType == GridDataSourceType.List)
                {
                    item = row as TDto;
                }
                else if (row != null)
                {
                    item = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as TDto;
                }

                // Rows that are not of type TDto, or not yet loaded, are left with their
                // default style.
                if (item == null)
                {
                    return;
                }

                if (Parent.RowPredicate(item))
                {
                    // Alpha 150 of 255 keeps the colour partly transparent; with no RowColor the
                    // colour is red, and a RowColor giving Color.Blue yields ARGB(150, 0, 0, 255).
                    StyleArgs.Appearance.BackColor = Color.FromArgb(150, Parent.RowColor?.Invoke(item) ?? Color.Red);
                    StyleArgs.Appearance.ForeColor = Color.White;
                    StyleArgs.HighPriority = true;
                }

                var gridView = Parent.Host.GridView;

                // Selection styling comes after the predicate styling, so a selected row's back
                // colour replaces the highlight.
                if (!gridView.IsRowSelected(StyleArgs.RowHandle))
                {
                    return;
                }

                int firstRow = gridView.GetParentRowHandle(StyleArgs.RowHandle);
                // A selected data row whose parent group row is also selected gets light sky blue.
                // A selected group row, or a data row whose parent is not a selected group row,
                // gets ARGB(1, 129, 196).
                if (gridView.IsGroupRow(StyleArgs.RowHandle) == false && gridView.IsGroupRow(firstRow) && gridView.IsRowSelected(firstRow))
                {
                    StyleArgs.Appearance.BackColor = Color.LightSkyBlue;
                }
                else
                {
                    StyleArgs.Appearance.BackColor = Color.FromArgb(1, 129, 196);
                }
                StyleArgs.Appearance.ForeColor = Color.White;
                StyleArgs.HighPriority = true;
            }
        }

        // Not the scroll handler of GridEditor2.Configuration.cs that bears the same name: this one reports the
        // rows visible on screen once they are loaded.
        private sealed class VisibleRowsHandler
        {
            public GridEditor2<TDto> Host;
            public Func<IEnumerable<TDto>, bool> ResultPredicate;
            public string MessageText;

            /// <summary>
            /// Collects the handles of the data rows fully shown on screen and loads each one; the
            /// collector decides the result once all have arrived.
            /// </summary>
            internal void CheckVisibleRows(object sender, EventArgs e)
            {
                var collector = new VisibleRowsCollector
                {
                    Parent = this,
                    LoadedRows = new List<TDto>()
                };
                // The number of row infos on screen caps how many handles are collected, so the
                // loop stops once the screen is covered.
                var rows = (Host.GridView.GetViewInfo() as GridViewInfo).RowsInfo.Count;
                collector.RowHandles = new List<int>();

                // Obtaining and collecting the visible on the screen rows.
                for (int i = 0; i < Host.GridView.DataRowCount && collector.RowHandles.Count < rows; i++)
                {
                    var dataRowHandle = Host.GridView.GetVisibleRowHandle(i);
                    if (dataRowHandle < 0)
                    {
                        continue; // exclude group row
                    }

                    if (Host.GridView.IsRowVisible(dataRowHandle) != RowVisibleState.Visible)
                    {
                        continue; // exclude hidden behind the header or footer rows
                    }

                    collector.RowHandles.Add(dataRowHandle);
                }

                foreach (var rowHandle in collector.RowHandles)
                {
                    // The callback delegate is created once and stored, so each row is loaded with
                    // the same delegate and reports to the same collector.
                    Host.GridView.EnsureRowLoaded(rowHandle, collector.Callback ?? (collector.Callback = collector.OnRowLoaded));
                }
            }
        }

        private sealed class VisibleRowsCollector
        {
            public List<TDto> LoadedRows;
            public List<int> RowHandles;
            public VisibleRowsHandler Parent;
            public OperationCompleted Callback;

            internal void OnRowLoaded(object rowLoaded)
            {
                // Expects the proxy wrapper used by async sources; a row that is not a TDto is not
                // counted.
                TDto item = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)rowLoaded).OriginalRow as TDto;
                if (item == null)
                {
                    return;
                }
                LoadedRows.Add(item);
                // Only the row whose arrival makes LoadedRows as long as RowHandles goes on; with
                // 3 handles, the third loaded row triggers the check. With no handles nothing is
                // loaded, so SelectionChanged is not raised.
                if (LoadedRows.Count != RowHandles.Count)
                {
                    return;
                }

                // When the predicate accepts the loaded rows, SelectionChanged gets a visible
                // descriptor that carries MessageText; otherwise it gets a hidden descriptor.
                if (Parent.ResultPredicate(LoadedRows))
                {
                    Parent.Host.SelectionChanged?.Invoke(null, new ColumnDescriptor() { Visible = true, Text = Parent.MessageText });
                    return;
                }

                Parent.Host.SelectionChanged?.Invoke(null, new ColumnDescriptor() { Visible = false });
            }
        }

        private sealed class BarItemChildSearcher
        {
            public LISBarItem Target;
            public Func<LISBarItem, bool> ChildNameMatcher;
            public Func<LISBarItem, bool> ChildNameCheck;
            public Func<LISBarItem, bool> GrandchildNameMatcher;

            internal bool HasChildNamed(LISBarItem parent)
            {
                // Each of the three checks compares child names with Target.Name and stores its
                // matcher delegate on first use, so later calls reuse it.
                return parent.Children.Any(ChildNameMatcher ?? (ChildNameMatcher = IsNamedLikeTarget));
            }

            internal bool IsNamedLikeTarget(LISBarItem item)
            {
                return item.Name == Target.Name;
            }

            internal bool HasChildWithSameName(LISBarItem parent)
            {
                return parent.Children.Any(ChildNameCheck ?? (ChildNameCheck = IsSameNameAsTarget));
            }

            internal bool IsSameNameAsTarget(LISBarItem item)
            {
                return item.Name == Target.Name;
            }

            internal bool HasGrandchildNamed(LISBarItem parent)
            {
                return parent.Children.Any(GrandchildNameMatcher ?? (GrandchildNameMatcher = IsSameNameAsGrandchildTarget));
            }

            internal bool IsSameNameAsGrandchildTarget(LISBarItem item)
            {
                return item.Name == Target.Name;
            }
        }

        private sealed class BarItemNameFilter
        {
            public LISBarItem Target;

            internal bool MatchesTargetName(BarItem item)
            {
                return item.Name == Target.Name;
            }
        }

        private sealed class BarItemNameComparer
        {
            public BarItem Target;

            internal bool MatchesName(BarItem item)
            {
                return item.Name == Target.Name;
            }
        }

        private sealed partial class BorderCellDrawer<TField>
        {
            public GridColumnBuilder2<TDto, TField> Binding;
            public GridEditor2<TDto> Host;
            public BorderFormatter<TDto> Formatter;

            /// <summary>
            /// The handler receives every cell; cells of other columns return at once and keep the
            /// default drawing.
            /// </summary>
            internal void DrawBorder(object sender, RowCellCustomDrawEventArgs e)
            {
                var closure = new CustomDrawClosure<TField> { Parent = this, CellDrawArgs = e };

                if (closure.CellDrawArgs.Column != Binding.Column)
                {
                    return;
                }

                var rowHandle = closure.CellDrawArgs.RowHandle;

                // The row handle is read before loading, and the cell is drawn in the closure's
                // callback once the row is available.
                Host.GridView.EnsureRowLoaded(rowHandle, closure.DrawCell);
            }
        }
    }
}
