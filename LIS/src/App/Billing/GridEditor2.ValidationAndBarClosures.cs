/*
 * Holds the state that the grid editor's callbacks and event handlers need, for validation, editor
 * commits, row moves, post-edit refreshes, tooltips, bar items and export. Most handlers hand a
 * method to GridView.EnsureRowLoaded, and that method gets the loaded row as one of three shapes:
 * a thread-safe proxy that wraps OriginalRow, a DataRowView converted through DataRowConverter, or
 * the object itself. A row move runs in two stages. EnsureRowContext resolves the source row and
 * then loads the target, and RowSwapHandler swaps their Index values and refocuses. The bar
 * contexts each pair a name-match predicate with an action that sets one property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Data.Async.Helpers;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LIS.Express.Core.GridEditEntities;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class GridEditor2<TDto> : IReportableGrid, IDisposable, IGridIndexable, IGridController<TDto>
        where TDto : LISDTO
    {
        /// <summary>
        /// Ties the grid's active editor to the commit handler. Editor remembers which editor got
        /// the subscription, so the unsubscribe detaches from that same instance even after
        /// GridView.ActiveEditor has changed.
        /// </summary>
        private sealed class EditorChangeHandler<TValue>
        {
            public BaseEdit Editor;
            public EditorCommitHandler<TValue> Context;

            internal void SubscribeEditValueChanged(object sender, EventArgs e)
            {
                Editor = Context.Owner.GridView.ActiveEditor;
                // With no active editor nothing is subscribed and Editor stays null, so the
                // matching unsubscribe does nothing.
                if (Editor == null)
                {
                    return;
                }

                Editor.EditValueChanged += Context.CommitEditorOnFocusLeave;
            }

            internal void UnsubscribeEditValueChanged(object sender, EventArgs e)
            {
                if (Editor == null)
                {
                    return;
                }

                Editor.EditValueChanged -= Context.CommitEditorOnFocusLeave;
                // Clearing the reference makes a second unsubscribe call do nothing.
                Editor = null;
            }
        }

        /// <summary>
        /// Validates a row for one column rule, but only when the focused column is the rule's
        /// column and the rule has a validator.
        /// </summary>
        private sealed class RowValidationHandler<TValue>
        {
            public GridEditor2<TDto> Grid;
            public GridColumnBuilder2<TDto, TValue> Rule;

            internal void OnValidateRow(object sender, ValidateRowEventArgs e)
            {
                // The state carries the event args into the load callback, so the callback can
                // still mark the row invalid.
                var state = new RowValidationState<TValue>
                {
                    Parent = this,
                    ValidationArgs = e
                };

                // Rows validated while another column has focus pass untouched by this rule.
                if (Grid.GridView.FocusedColumn != Rule.Column)
                {
                    return;
                }

                if (Rule.Validator == null)
                {
                    return;
                }

                state.RowHandle = Grid.GridView.FocusedRowHandle;
                // The check itself runs in ApplyValidation, once the focused row's object is
                // available.
                Grid.GridView.EnsureRowLoaded(state.RowHandle, state.ApplyValidation);
            }
        }

        private sealed class RowValidationState<TValue>
        {
            public int RowHandle;
            public ValidateRowEventArgs ValidationArgs;
            public RowValidationHandler<TValue> Parent;

            internal void ApplyValidation(object loaded)
            {
                // An object that matches none of the expected shapes ends up as a null row, and
                // that null is passed to the validator's Condition.
                TDto row;
                switch (loaded)
                {
                    case ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy:
                        row = proxy.OriginalRow as TDto;
                        break;
                    case DataRowView view:
                        row = DataRowConverter.ConvertRows<TDto>(new[] { view.Row }).FirstOrDefault();
                        break;
                    default:
                        row = loaded as TDto;
                        break;
                }

                try
                {
                    var gridView = Parent.Grid.GridView;
                    var validator = Parent.Rule.Validator;
                    object cellValue = gridView.GetRowCellValue(RowHandle, gridView.FocusedColumn);
                    // A cell value of another type, or null, becomes default(TValue). For an int
                    // column, an empty cell is checked as 0.
                    TValue value = cellValue is TValue typed ? typed : default(TValue);

                    // On success the column error is cleared with an empty string. On failure, a
                    // missing validator included, a critical error is set and the row is marked
                    // invalid with the same message.
                    if (validator != null && validator.Condition(row, value))
                    {
                        gridView.SetColumnError(gridView.FocusedColumn, string.Empty);
                    }
                    else
                    {
                        gridView.SetColumnError(gridView.FocusedColumn, validator?.ErrorMessage ?? string.Empty, ErrorType.Critical);
                        ValidationArgs.Valid = false;
                        ValidationArgs.ErrorText = validator?.ErrorMessage ?? string.Empty;
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from Condition or the grid calls are logged and swallowed, so
                    // ValidationArgs.Valid keeps whatever value it had.
                    LISLogger.WriteErrorLog(e);
                }
            }
        }

        /// <summary>
        /// First stage of moving a row by Offset positions from FromIndex.
        /// </summary>
        private sealed class EnsureRowContext
        {
            public int FromIndex;
            public int Offset;
            public GridEditor2<TDto> Grid;

            internal void EnsureTargetRowLoaded(object loaded)
            {
                var swap = new RowSwapHandler { Parent = this };
                switch (loaded)
                {
                    case ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy:
                        swap.Row = proxy.OriginalRow as IPositioned;
                        break;
                    case DataRowView view:
                        swap.Row = DataRowConverter.ConvertRows<IPositioned>(new[] { view.Row }).FirstOrDefault();
                        break;
                    default:
                        swap.Row = loaded as IPositioned;
                        break;
                }

                // A source row that isn't IPositioned ends the move without loading the target.
                if (swap.Row == null)
                {
                    return;
                }

                try
                {
                    // For example, FromIndex 3 and Offset -1 give target 2.
                    int target = FromIndex + Offset;
                    Grid.GridView.EnsureRowLoaded(target, swap.SwapRowIndexes);
                }
                catch (Exception e)
                {
                    LISLogger.WriteErrorLog(e);
                }
            }
        }

        /// <summary>
        /// Second stage of a move. It runs with both rows loaded, swaps their positions and moves
        /// the selection.
        /// </summary>
        private sealed class RowSwapHandler
        {
            public IPositioned Row;
            public EnsureRowContext Parent;

            internal void SwapRowIndexes(object loaded)
            {
                IPositioned other;
                switch (loaded)
                {
                    case ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy:
                        other = proxy.OriginalRow as IPositioned;
                        break;
                    case DataRowView view:
                        other = DataRowConverter.ConvertRows<IPositioned>(new[] { view.Row }).FirstOrDefault();
                        break;
                    default:
                        other = loaded as IPositioned;
                        break;
                }

                // If the target isn't IPositioned, no indexes change and the selection stays as it
                // was.
                if (other == null)
                {
                    return;
                }

                // A source at Index 3 and a target at 2 end with the source at 2 and the target at
                // 3.
                int index = Row.Index;
                Row.Index = other.Index;
                other.Index = index;

                // onRowLoaded is told each row's new index, but only for rows that are also TDto.
                if (Row is TDto movedRow)
                {
                    Parent.Grid.onRowLoaded(movedRow, Row.Index);
                }

                if (other is TDto otherRow)
                {
                    Parent.Grid.onRowLoaded(otherRow, other.Index);
                }

                // Selection and focus move to the target handle, the same FromIndex + Offset sum
                // used to load it, so the moved row stays selected.
                var gridView = Parent.Grid.GridView;
                gridView.ClearSelection();
                gridView.SelectRow(Parent.FromIndex + Parent.Offset);
                gridView.FocusedRowHandle = Parent.FromIndex + Parent.Offset;
            }
        }

        private sealed class RowHandleSet
        {
            public IEnumerable<int> Handles;
        }

        /// <summary>
        /// After an edit is posted, runs the rule's PostEditAction on the edited row and its
        /// handle.
        /// </summary>
        private sealed class PostEditHandler<TValue>
        {
            public GridColumnBuilder2<TDto, TValue> Rule;
            public int RowHandle;
            public GridEditor2<TDto> Grid;

            internal void RefreshAfterPostEdit(object loaded)
            {
                TDto row;
                switch (loaded)
                {
                    case ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy:
                        row = proxy.OriginalRow as TDto;
                        break;
                    case DataRowView view:
                        row = DataRowConverter.ConvertRows<TDto>(new[] { view.Row }).FirstOrDefault();
                        break;
                    default:
                        row = loaded as TDto;
                        break;
                }

                try
                {
                    // PostEditAction returns the handles whose display depends on the edit, and
                    // each one is redrawn.
                    foreach (int rowHandleToRefresh in Rule.PostEditAction(new IndexedItem<TDto>(row, RowHandle)))
                    {
                        Grid.GridView.RefreshRow(rowHandleToRefresh);
                    }
                }
                catch (Exception e)
                {
                    // A failure in PostEditAction or RefreshRow is logged, and any rows after the
                    // failing one are not refreshed.
                    LISLogger.WriteErrorLog(e);
                }
            }
        }

        /// <summary>
        /// Fills tooltip info for the hovered cell once its row object has loaded.
        /// </summary>
        private sealed class GridTooltipHandler
        {
            public GridEditor2<TDto> Grid;
            public ToolTipControllerGetActiveObjectInfoEventArgs ToolTipArgs;
            public GridHitInfo HitInfo;

            internal void BuildTooltip(object loaded)
            {
                // Only proxy-wrapped rows produce a tooltip. A DataRowView or a plain object
                // leaves ToolTipArgs.Info unset.
                if (loaded is ReadonlyThreadSafeProxyForObjectFromAnotherThread proxy)
                {
                    TDto row = proxy.OriginalRow as TDto;
                    // If the provider found for the column's field name is null, the text is null.
                    string text = Grid.TooltipProviders[HitInfo.Column.FieldName]?.Invoke(row);
                    // The key is formatted from the hovered row handle and column, so each cell
                    // gets its own tooltip identity.
                    string key = string.Format(ResourceStrings.GetString2(6451), HitInfo.RowHandle, HitInfo.Column);
                    ToolTipArgs.Info = new ToolTipControlInfo(key, text);
                }
            }
        }

        /// <summary>
        /// MatchesItemName serves as the filter and ApplyEnabled as the action, so every bar item
        /// whose Name is listed gets the same Enabled value.
        /// </summary>
        private sealed class BarEnableContext
        {
            public IEnumerable<string> ItemNames;
            public bool Enabled;

            internal bool MatchesItemName(BarItem item)
            {
                // Names are matched by exact string equality, and several items with the same
                // listed name all match.
                return ItemNames.Contains(item.Name);
            }

            internal void ApplyEnabled(BarItem item)
            {
                item.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Same filter-and-apply pairing as BarEnableContext, but it sets Visibility instead of
        /// Enabled.
        /// </summary>
        private sealed class BarItemVisibilityUpdater
        {
            public IEnumerable<string> ItemNames;
            public BarItemVisibility Visibility;

            internal bool MatchesItemName(BarItem item)
            {
                return ItemNames.Contains(item.Name);
            }

            internal void ApplyVisibility(BarItem item)
            {
                item.Visibility = Visibility;
            }
        }

        private sealed partial class ExportContext
        {
            /// <summary>
            /// Gathers the row handles, queryable source, owning grid and filter text that
            /// ExportContext's members use.
            /// </summary>
            public IEnumerable<int> Handles;
            public IQueryable Query;
            public GridEditor2<TDto> Grid;
            public string Filter;
        }
    }
}
