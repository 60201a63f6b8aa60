/*
 * Private helpers of the generic grid editor. They wire per-column behaviour into grid view
 * events, build the toolbar from a flat list of item definitions, compose the data query from
 * filter predicates, and run registered load and dispose callbacks. Each column helper creates a
 * small handler object that holds that column's binding, and often this editor, then subscribes
 * one of its methods to a GridView or tooltip event, so per-column state lives in that object.
 * Toolbar building fills barItems and rootItems before registering them with barManager and bar.
 */
using System;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.ReportGeneration;
using DevExpress.XtraReports.UI;
using LIS.Express.Core.GridEditEntities;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Environment;

namespace App.Billing;

internal partial class GridEditor2<TDto> :
    IReportableGrid,
    IDisposable,
    IGridIndexable,
    IGridController<TDto> where TDto : LISDTO
{
    #region ProtectedMethods

    #region SaveStates

    // run registered load actions
    private void RunLoadActions()
    {
        // Callbacks run in registration order; an exception from one stops the rest from running.
        using (var enumerator = initializeHandlers.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var action = enumerator.Current;
                action();
            }
        }
    }

    // check whether any registered condition holds
    private bool AnyConditionTrue()
    {
        // Any stops at the first condition that returns true and returns false when no conditions
        // are registered.
        return canSaveConditions.Any(condition => condition());
    }

    #endregion

    #region Toolbar

    // create bar item and subitem
    private void BuildBarItems()
    {
        // A parent definition must come before its children in flattenedBarItems, because a
        // child's parent item is looked up by name in barItems, which only holds items already
        // built; names are therefore expected to be unique.
        using (var enumerator = flattenedBarItems.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var definition = enumerator.Current;
                BarItem? barItem = default;

                // An item that no other definition lists among its children becomes a top-level
                // item.
                if (!flattenedBarItems.Any(
                        c => c != definition && c.Children != null && c.Children.Contains(definition)))
                {
                    // A definition with no children becomes a clickable button; one with children
                    // becomes a submenu, which has no Enabled setting here.
                    if (!definition.Children.Any())
                    {
                        barItem = new BarButtonItem
                        {
                            Name = definition.Name,
                            Caption =
                                !string.IsNullOrEmpty(definition.Caption)
                                    ? definition.Caption
                                    : string.Empty,
                            Enabled = definition.DefaultEnabled
                        };
                    }
                    else
                    {
                        barItem = new BarSubItem
                        {
                            Name = definition.Name,
                            Caption =
                                !string.IsNullOrEmpty(definition.Caption)
                                    ? definition.Caption
                                    : string.Empty,
                        };
                    }

                    // rootItems records top-level items so the second loop knows which ones to
                    // link directly onto the bar.
                    rootItems.Add(barItem);
                }
                else
                {
                    if (!definition.Children.Any())
                    {
                        barItem = new BarButtonItem
                        {
                            Name = definition.Name,
                            Caption =
                                !string.IsNullOrEmpty(definition.Caption)
                                    ? definition.Caption
                                    : string.Empty,
                            Enabled = definition.DefaultEnabled
                        };
                    }
                    else
                    {
                        barItem = new BarSubItem
                        {
                            Name = definition.Name,
                            Caption =
                                !string.IsNullOrEmpty(definition.Caption)
                                    ? definition.Caption
                                    : string.Empty,
                        };
                    }

                    // If several definitions list this one as a child, the first of them in list
                    // order becomes its parent.
                    var parentDefinition = flattenedBarItems.Find(c => c.Children != null &&
                        c.Children.Contains(definition));

                    var parentItem =
                        barItems.Find(c => c.Name == parentDefinition.Name);
                    ((BarSubItem)parentItem).LinksPersistInfo.Add(
                        new LinkPersistInfo(barItem));
                }

                // Image and click handler are applied to submenus as well as buttons.
                barItem.ImageOptions.Image = definition.Image;
                barItem.ItemClick += definition.ClickEvent;

                // barItems ends up in the same order as flattenedBarItems, which the parent lookup
                // above relies on.
                barItems.Add(barItem);
            }
        }

        // add bar items to toolbar
        using (var enumerator = barItems.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var barItem = enumerator.Current;
                // Every item, nested or not, is registered with the bar manager, but only root
                // items are linked onto the bar; nested items are reached through their parent's
                // links.
                barManager.Items.Add(barItem);

                // add toplevel items to toolbar
                if (rootItems.Any(b => b == barItem))
                    bar.LinksPersistInfo.Add(new LinkPersistInfo(barItem));
            }
        }
    }

    #endregion

    #region SelectRow

    private void ResetSelection()
    {
        // reset state
        LastRowHandle = -1;
        IsSelectingRow = false;
        SelectedEntityId = default;
        IsRefreshing = false;
    }

    #endregion

    #region ColumnState

    // draw custom cell border
    private void SubscribeCustomDraw<TValue>(GridColumnBuilder2<TDto, TValue> binding)
    {
        // Nothing here removes this handler, so calling this twice for one binding subscribes two
        // drawers.
        BorderCellDrawer<TValue> drawer = new BorderCellDrawer<TValue> { Binding = binding, Host = this, Formatter = binding.BorderFormatter };
        GridView.CustomDrawCell += drawer.DrawBorder;

        // The tooltip hook is attached only when a custom tooltip is configured, so columns
        // without one add no tooltip handler.
        if (binding.BorderFormatter.CustomTooltip != null)
        {
            GridControl.ToolTipController.GetActiveObjectInfo += drawer.ShowColumnTooltip;
        }
    }

    // highlight cell style
    private void SubscribeRowStyle<TValue>(GridColumnBuilder2<TDto, TValue> binding)
    {
        RowStyleClosure<TValue> style = new RowStyleClosure<TValue> { Binding = binding, Owner = this, Formatter = binding.HighlightFormatter };
        GridView.RowCellStyle += style.StyleRowCell;

        if (binding.HighlightFormatter.CustomTooltip != null)
        {
            GridControl.ToolTipController.GetActiveObjectInfo += style.ShowHighlightTooltip;
        }
    }

    // customize excel filter column
    private void SubscribeFilterPopup<TValue>(GridColumnBuilder2<TDto, TValue> binding)
    {
        // No reference to the handler object is kept, so this subscription cannot be undone from
        // here.
        GridView.FilterPopupExcelData += new FilterExcelContext<TValue> { Binding = binding }.HandleFilterPopupData;
    }

    // restore default column filter
    private static void ApplyDefaultFilter<TValue>(GridColumnBuilder2<TDto, TValue> binding)
    {
        // Assigning the binding's default filter info replaces whatever filter the column
        // currently has.
        binding.Column.FilterInfo = binding.DefaultFilterInfo;
    }

    #endregion

    #region EditCellReadOnlyCondition

    private void SubscribeShownEditor<TValue>(GridColumnBuilder2<TDto, TValue> binding)
    {
        // The read-only check is attached to ShownEditor, so it runs each time a cell editor
        // opens.
        GridView.ShownEditor += new ReadOnlyClosure<TValue> { Owner = this, Binding = binding, ReadOnlyCondition = binding.ReadOnlyWhenCondition }.OnFocusedColumnChanged;
    }

    #endregion

    #region DisplayTextFormatFunction

    private void SubscribeCustomDisplayText<TValue>(GridColumnBuilder2<TDto, TValue> binding)
    {
        GridView.CustomColumnDisplayText += new DisplayTextClosure<TValue> { Binding = binding, Owner = this }.HandleCustomDisplayText;
    }

    #endregion

    #region CommitOnRowUpdated

    // commit changes on row update
    private void SubscribeEditorEvents<TValue>(GridColumnBuilder2<TDto, TValue> binding, bool commitOnEditValueChanged)
    {
        // One commit handler serves both the row-updated path and, when enabled, the
        // edit-value-changed path.
        EditorCommitHandler<TValue> commit = new EditorCommitHandler<TValue> { Owner = this, Binding = binding };
        if (commitOnEditValueChanged)
        {
            // The editor handler is shared by the shown and hidden handlers so the one subscribed
            // on show is the one unsubscribed on hide.
            EditorChangeHandler<TValue> editor = new EditorChangeHandler<TValue> { Context = commit };

            // Subscribing on show and unsubscribing on hide limits edit-value tracking to the time
            // an editor is open.
            GridView.ShownEditor += editor.SubscribeEditValueChanged;

            GridView.HiddenEditor += editor.UnsubscribeEditValueChanged;
        }

        // Row-updated commits are subscribed whether or not per-edit commits are enabled.
        GridView.RowUpdated += commit.OnRowChanged;
    }

    #endregion

    #region ValidateRow

    // validate row
    private void SubscribeRowValidation<TValue>(GridColumnBuilder2<TDto, TValue> binding)
    {
        GridView.ValidateRow += new RowValidationHandler<TValue> { Grid = this, Rule = binding }.OnValidateRow;
        // Setting the mode to Ignore suppresses the grid's default handling of an invalid row
        // after validation fails.
        GridView.InvalidRowException +=
            delegate(object _, InvalidRowExceptionEventArgs args) { args.ExceptionMode = ExceptionMode.Ignore; };
    }

    #endregion

    #region IEditableManager

    private IQueryable<TDto> BuildQuery()
    {
        // Any source that is not a sequence of TDto yields an empty query rather than an error.
        if (dataSource is System.Collections.Generic.IEnumerable<TDto> source)
        {
            var query = source.AsQueryable();
            // Union drops predicates that the default equality comparer finds in both lists, and
            // each remaining one becomes another Where, so all must hold; for example
            // SourceFilters {a} and Filters {b, a} give query.Where(a).Where(b).
            var baseQuery = SourceFilters.Union(Filters).Aggregate(query, (current, filter) => current.Where(filter));
            // The active filter is applied last and skipped when null.
            return activeFilter == null ? baseQuery : baseQuery.Where(activeFilter);
        }

        return Enumerable.Empty<TDto>().AsQueryable();
    }

    #endregion

    #region BasicOperationService

    private IBasicOperationService<TDto> CreateOperationService()
    {
        // The provider service is resolved from the global configuration on every call rather than
        // being cached.
        var providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
        return providerService.CreateBasicOperationService<TDto>();
    }

    #endregion

    #region ExtendedExcelExport

    private XtraReport CreateReport()
    {
        var options = new ReportGenerationOptions();
        var report = new XtraReport();

        // A temporary view receives a copy of the live grid's settings without its event handlers,
        // so generating the report does not touch the displayed grid; the copy is disposed
        // afterwards.
        using (var view = new GridView())
        {
            view.Assign(GridView, false);

            var generatedReport = ReportGenerator.GenerateReport(report, view,
                options, false);
        }

        // The generator fills the report object passed to it, and that object is what is returned.
        return report;
    }

    #endregion

    #region CustomHandler

    // load row and notify when it is available
    private void LoadRowAt(int rowHandle, int visibleIndex)
    {
        // Nothing is loaded when no row-loaded listener is set or the handle is invalid; otherwise
        // the context carries the handle and visible index to the callback that runs once the row
        // is available.
        if (onRowLoaded != null && GridView.IsValidRowHandle(rowHandle))
            GridView.EnsureRowLoaded(rowHandle,
                new EnsureRowContext { FromIndex = rowHandle, Offset = visibleIndex, Grid = this }.EnsureTargetRowLoaded);
    }

    // invoke on row select
    private void NotifyRowSelected()
    {
        // beforeClose fires only while a row selection is in progress.
        if (IsSelectingRow)
            beforeClose?.Invoke();
    }

    private bool ShouldAcceptRow(int rowHandle)
    {
        // Every row handle is accepted.
        return true;
    }

    private void NotifySelectionCleared()
    {
        // Clearing the selection raises the saved notification, if one is set.
        onSaved?.Invoke();
    }

    #endregion

    #region Disposable

    private void RunDisposeActions()
    {
        // Dispose callbacks run in registration order, and an exception from one stops the rest.
        using (var enumerator = disposeHandlers.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var action = enumerator.Current;
                action();
            }
        }
    }

    #endregion

    #endregion
}
