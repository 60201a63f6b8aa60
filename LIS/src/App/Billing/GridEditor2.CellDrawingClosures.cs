/*
 * Per-column DevExpress grid handlers for TDto rows: border drawing, tooltips, highlight colours,
 * Excel filter data, read-only editors, display text and editor commits. Most handlers first
 * ignore events for other columns, then capture the event args in a fresh closure object and pass
 * one of its methods to EnsureRowLoaded with a row handle. That callback turns the row it receives
 * into a TDto through ResolveRowEntity and applies the formatter's condition or delegates. Every
 * callback logs exceptions instead of letting them escape into the grid. Each closure reaches its
 * formatter, binding and grid through the parent handler it holds.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LIS.Controls.DevExpressControls.GridEntity;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Data;
using System.Drawing;
using System.Linq;

namespace App.Billing
{
    internal partial class GridEditor2<TDto>
            where TDto : LISDTO
    {
        /// <summary>
        /// Turns whatever the grid hands back for a row into a TDto. The result is null when the
        /// row is none of the three handled shapes.
        /// </summary>
        private static TDto ResolveRowEntity(object row)
        {
            // Rows from an asynchronous source arrive wrapped in this proxy; the wrapped
            // OriginalRow is cast, so a non-TDto original also yields null.
            if (row is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy)
                return proxy.OriginalRow as TDto;

            // A DataRowView is converted from its underlying DataRow, and the first converted
            // item, or the default, is returned.
            if (row is DataRowView rowView)
                return DataRowConverter.ConvertRows<TDto>(new DataRow[] { rowView.Row }).FirstOrDefault();

            // Any other object is cast directly, which gives null for a mismatch or a null row.
            return row as TDto;
        }

        #region Tooltip
        private sealed partial class BorderCellDrawer<TField>
        {
            /// <summary>
            /// Returns early unless the tooltip request comes from this handler's grid, the focused
            /// view is a GridView and the mouse is over the bound column.
            /// </summary>
            internal void ShowColumnTooltip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
            {
                // A fresh closure per event keeps this event's args and hit info together for the
                // callback, which can run after the handler returns.
                TooltipTextClosure<TField> closure = new TooltipTextClosure<TField>();
                closure.Parent = this;
                closure.ToolTipArgs = e;

                if (closure.ToolTipArgs.SelectedControl != Host.GridControl) return;

                if (!(Host.GridControl.FocusedView is GridView view)) return;

                // Hit-testing the mouse position yields both the column check below and the row
                // handle to load.
                closure.HitInfo = view.CalcHitInfo(closure.ToolTipArgs.ControlMousePosition);

                if (closure.HitInfo.Column != Binding.Column) return;

                // SetTooltipInfo fills in the tooltip once the row under the mouse is available.
                Host.GridView.EnsureRowLoaded(closure.HitInfo.RowHandle,
                            new OperationCompleted(closure.SetTooltipInfo));
            }
        }
        #endregion

        #region CustomDrawCell event
        /// <summary>
        /// Paints a custom border on a bound cell once its row is resolved; Parent supplies the
        /// formatter and the host grid.
        /// </summary>
        private sealed class CustomDrawClosure<TField>
        {
            public RowCellCustomDrawEventArgs CellDrawArgs;
            public BorderCellDrawer<TField> Parent;

            internal void DrawCell(object row)
            {
                TDto gridRow = ResolveRowEntity(row);

                try
                {
                    // When the condition is false the handler leaves the event untouched, so the
                    // grid draws the cell normally.
                    if (!Parent.Formatter.Condition(gridRow))
                        return;

                    if (Parent.Formatter.Brush != null
                        && Parent.Host.GridControl.FocusedView is GridView view)
                    {
                        // The default content is drawn first so the border lands on top of it, and
                        // Handled then stops the grid from drawing the cell again over the border.
                        CellDrawArgs.DefaultDraw();
                        CellBorderPainter.DrawBorder(CellDrawArgs, Parent.Formatter.Brush(gridRow));
                        CellDrawArgs.Handled = true;
                    }
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                }
            }
        }
        #endregion

        #region Tooltip
        /// <summary>
        /// Callback state for one tooltip request: the hit info and args captured by
        /// ShowColumnTooltip plus the drawer that owns the formatter.
        /// </summary>
        private sealed class TooltipTextClosure<TField>
        {
            public GridHitInfo HitInfo;
            public ToolTipControllerGetActiveObjectInfoEventArgs ToolTipArgs;
            public BorderCellDrawer<TField> Parent;

            internal void SetTooltipInfo(object row)
            {
                TDto Row = ResolveRowEntity(row);

                try
                {
                    // Hits outside a data cell, such as a header, and rows failing the condition
                    // get no tooltip.
                    if (!HitInfo.InRowCell
                        || !Parent.Formatter.Condition(Row))
                        return;

                    // Null when no CustomTooltip delegate is set.
                    string tooltipText =
                        Parent.Formatter.CustomTooltip?.Invoke(Row);

                    // The string is the object the tooltip is bound to; for row handle 3 it starts
                    // with "Row-3/Column-", so each cell gets its own key.
                    string plaintext =
                        $"Row-{HitInfo.RowHandle}/Column-{HitInfo.Column}";

                    ToolTipArgs.Info = new ToolTipControlInfo(
                        plaintext,
                        tooltipText
                        );
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                }
            }
        }
        #endregion

        #region Highlight formatting
        /// <summary>
        /// Highlight counterpart of the border drawer, holding its own binding, grid owner and
        /// highlight formatter.
        /// </summary>
        private sealed class RowStyleClosure<TField>
        {
            public GridColumnBuilder2<TDto, TField> Binding;
            public GridEditor2<TDto> Owner;
            public HighlightFormatter<TDto> Formatter;

            internal void StyleRowCell(object sender, RowCellStyleEventArgs e)
            {
                HighlightColorClosure<TField> closure = new HighlightColorClosure<TField>();
                closure.Parent = this;
                closure.StyleArgs = e;

                // Style events fire for every cell, so only the bound column goes on to load its
                // row.
                if (closure.StyleArgs.Column != Binding.Column) return;

                int rowHandle = closure.StyleArgs.RowHandle;

                Owner.GridView.EnsureRowLoaded(rowHandle,
                            new OperationCompleted(closure.ApplyHighlightColor));
            }

            /// <summary>
            /// Same flow as ShowColumnTooltip, but the callback checks the highlight condition
            /// instead of the border condition.
            /// </summary>
            internal void ShowHighlightTooltip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
            {
                HighlightTooltipClosure<TField> closure = new HighlightTooltipClosure<TField>();
                closure.Parent = this;
                closure.ToolTipArgs = e;

                if (closure.ToolTipArgs.SelectedControl != Owner.GridControl) return;

                if (!(Owner.GridControl.FocusedView is GridView view)) return;

                closure.HitInfo = view.CalcHitInfo(closure.ToolTipArgs.ControlMousePosition);

                if (closure.HitInfo.Column != Binding.Column) return;

                Owner.GridView.EnsureRowLoaded(closure.HitInfo.RowHandle,
                            new OperationCompleted(closure.SetHighlightTooltip));
            }
        }

        /// <summary>
        /// Callback state for one RowCellStyle event, applying the back colour once the row is
        /// resolved.
        /// </summary>
        private sealed class HighlightColorClosure<TField>
        {
            public RowCellStyleEventArgs StyleArgs;
            public RowStyleClosure<TField> Parent;

            internal void ApplyHighlightColor(object row)
            {
                TDto Row = ResolveRowEntity(row);

                try
                {
                    if (!Parent.Formatter.HighlightCondition(Row))
                        return;

                    // Red is used when no HighlightColor delegate is set.
                    StyleArgs.Appearance.BackColor
                        = Parent.Formatter.HighlightColor?.Invoke(Row) ??
                        Color.Red;
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Callback state for one highlight tooltip request, filled by ShowHighlightTooltip.
        /// </summary>
        private sealed class HighlightTooltipClosure<TField>
        {
            public GridHitInfo HitInfo;
            public ToolTipControllerGetActiveObjectInfoEventArgs ToolTipArgs;
            public RowStyleClosure<TField> Parent;

            internal void SetHighlightTooltip(object row)
            {
                TDto Row = ResolveRowEntity(row);

                try
                {
                    // Header hits and rows that are not highlighted leave the tooltip unset.
                    if (!HitInfo.InRowCell
                        || !Parent.Formatter.HighlightCondition(Row))
                        return;

                    string tooltipText =
                        Parent.Formatter.CustomTooltip?.Invoke(Row);

                    string plaintext =
                        $"Row-{HitInfo.RowHandle}/Column-{HitInfo.Column}";

                    ToolTipArgs.Info = new ToolTipControlInfo(
                        plaintext,
                        tooltipText
                        );
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                }
            }
        }
        #endregion

        #region FilterPopup event
        /// <summary>
        /// Forwards Excel-style filter popup data to the binding's delegate for its own column
        /// only; nothing happens when the delegate is unset.
        /// </summary>
        private sealed class FilterExcelContext<TField>
        {
            public GridColumnBuilder2<TDto, TField> Binding;

            internal void HandleFilterPopupData(object sender, FilterPopupExcelDataEventArgs e)
            {
                if (e.Column != Binding.Column) return;

                Binding.FilterPopupExcelData?.Invoke(e);
            }
        }
        #endregion

        #region Read-only
        /// <summary>
        /// Sets the active editor's read-only state from the focused row whenever focus moves onto
        /// the bound column.
        /// </summary>
        private sealed class ReadOnlyClosure<TField>
        {
            public GridEditor2<TDto> Owner;
            public GridColumnBuilder2<TDto, TField> Binding;
            public Func<TDto, bool> ReadOnlyCondition;
            public OperationCompleted RefreshCallback;

            internal void OnFocusedColumnChanged(object sender, EventArgs e)
            {
                if (Owner.GridView.FocusedColumn != Binding.Column)
                    return;

                int rowHandle = Owner.GridView.FocusedRowHandle;

                // The callback delegate is created on first use and cached in RefreshCallback, so
                // later focus changes reuse it.
                Owner.GridView.EnsureRowLoaded(rowHandle,
                    RefreshCallback ?? (RefreshCallback = new OperationCompleted(ApplyReadOnly)));
            }

            internal void ApplyReadOnly(object row)
            {
                TDto gridRow = ResolveRowEntity(row);

                try
                {
                    // Comparing with true makes a missing condition or a null result leave the
                    // editor writable.
                    Owner.GridView.ActiveEditor.Properties.ReadOnly = ReadOnlyCondition?.Invoke(gridRow) == true;
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                }
            }
        }
        #endregion

        #region Display Text Maker
        /// <summary>
        /// Supplies custom display text for the bound column from its value selector.
        /// </summary>
        private sealed class DisplayTextClosure<TField>
        {
            public GridColumnBuilder2<TDto, TField> Binding;
            public GridEditor2<TDto> Owner;

            internal void HandleCustomDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
            {
                DisplayTextUpdateClosure<TField> closure = new DisplayTextUpdateClosure<TField>();
                closure.Parent = this;
                closure.DisplayArgs = e;

                if (closure.DisplayArgs.Column != Binding.Column) return;

                // The event gives a list-source index, which is converted to a row handle before
                // loading the row.
                int rowHandle = Owner.GridView.GetRowHandle(closure.DisplayArgs.ListSourceRowIndex);

                Owner.GridView.EnsureRowLoaded(rowHandle,
                    new OperationCompleted(closure.ApplyDisplayText));
            }
        }

        private sealed class DisplayTextUpdateClosure<TField>
        {
            public CustomColumnDisplayTextEventArgs DisplayArgs;
            public DisplayTextClosure<TField> Parent;

            internal void ApplyDisplayText(object row)
            {
                TDto gridRow = ResolveRowEntity(row);

                try
                {
                    // The display text becomes null when the binding has no FieldValueSelector.
                    DisplayArgs.DisplayText = Parent.Binding.FieldValueSelector?.Invoke(gridRow);
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                }
            }
        }
        #endregion

        #region Editor commit
        /// <summary>
        /// Keeps the focused row's loaded data in step with the editor for the bound column.
        /// </summary>
        private sealed class EditorCommitHandler<TField>
        {
            public GridEditor2<TDto> Owner;
            public GridColumnBuilder2<TDto, TField> Binding;

            internal void CommitEditorOnFocusLeave(object sender, EventArgs e)
            {
                // The pending editor value is posted first so that the reload of the focused row
                // below sees it.
                bool result = Owner.GridView.PostEditor();

                Owner.LoadFocusedRow<TField>(Binding);
            }

            /// <summary>
            /// Reloads the focused row through the same LoadFocusedRow call as the focus-leave
            /// handler.
            /// </summary>
            internal void OnRowChanged(object sender, RowObjectEventArgs e)
            {
                Owner.LoadFocusedRow<TField>(Binding);
            }
        }
        #endregion
    }
}
