namespace App.Billing
{
    using DevExpress.Utils;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.DataTransferObjects;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, IDisposable, IGridController<TDTO>
        where TEntity : LISDTO
        where TDTO : LISDTO
    {
        /// <summary>
        /// Add custom column that used in grid.
        /// </summary>
        /// <param name="column">Column builder with its value selector.</param>
        public void AddColumn<TValue>(GridColumnBuilder2<TDTO, TValue> column)
        {
            // Each call adds one more handler; calling it twice for a column makes both run.
            this.GridView.CustomColumnDisplayText += (s, c) =>
            {
                // Every column fires this event, so only the column registered by this call is
                // handled.
                if (c.Column != column.Column)
                {
                    return;
                }

                int handle = GridView.GetRowHandle(c.ListSourceRowIndex);

                GridView.EnsureRowLoaded(handle, val =>
                {
                    if (this.DataSourceType == GridDataSourceType.List)
                    {
                        c.DisplayText = column.FieldValueSelector?.Invoke(val as TDTO);
                        return;
                    }

                    // In async server mode the loaded value is a thread-safe proxy, so the record
                    // must be read from OriginalRow; a direct cast to TDTO would fail here.
                    c.DisplayText = column.FieldValueSelector?.Invoke(((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)val)?.OriginalRow as TDTO);
                });
            };
        }

        /// <summary>
        /// Funtion that load data show at grid.
        /// </summary>
        /// <param name="readDataFunctionComplete">Function that load data show at grid.</param>
        public void RefreshDataRow(Func<IEnumerable<TDTO>, bool> readDataFunctionComplete, string title)
        {
            // Collection stops after as many handles as the view has row slots, so only rows on
            // screen are requested, not the whole data source.
            var rowsInView = (this.GridView.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo).RowsInfo.Count;
            var rowToLoad = new List<int>();
            for (int row = 0; row < this.GridView.DataRowCount && rowToLoad.Count < rowsInView; row++)
            {
                int rowHandle = this.GridView.GetVisibleRowHandle(row);
                // Negative handles are group rows or special rows and carry no record.
                if (rowHandle >= 0)
                {
                    if (this.GridView.IsRowVisible(rowHandle) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible)
                    {
                        rowToLoad.Add(rowHandle);
                    }
                }
            }

            var objects = new List<TDTO>();
            for (int i = 0; i < rowToLoad.Count; i++)
            {
                var rowHandleToLoad = rowToLoad[i];
                this.GridView.EnsureRowLoaded(rowHandleToLoad, (val) =>
                {
                    var rowProxy = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)val);
                    if (!(rowProxy.OriginalRow is TDTO r))
                    {
                        return;
                    }

                    objects.Add(r);
                    // The callback fires once per row, possibly later and in any order, so the
                    // completion step runs only when the last visible row has arrived. A row whose
                    // OriginalRow is not a TDTO is skipped and never counted, so completion never
                    // fires in that case.
                    if (objects.Count == rowToLoad.Count)
                    {
                        // The delegate's result decides whether the descriptor is shown with the
                        // title or hidden.
                        if (readDataFunctionComplete(objects))
                        {
                            this.selectionChangedHandler?.Invoke(null, new ColumnDescriptor { Visible = true, Text = title });
                        }
                        else
                        {
                            this.selectionChangedHandler?.Invoke(null, new ColumnDescriptor { Visible = false });
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Override font color of line grid view row by condition and value.
        /// </summary>
        /// <param name="condition">Condition for apply font color.</param>
        /// <param name="colorHandle">Value for apply font color.</param>
        public void OverrrideBackColor(Func<TDTO, bool> condition, Func<TDTO, Color> colorHandle)
        {
            this.GridView.RowStyle += (sender, e) =>
            {
                // Row handles below zero are group or special rows without a record, so they keep
                // the default style.
                if (e.RowHandle < 0)
                {
                    return;
                }
                this.GridView.EnsureRowLoaded(e.RowHandle, model =>
                {
                    // Check model.OriginalRow
                    TDTO dto = default;
                    if (this.DataSourceType == GridDataSourceType.List)
                    {
                        dto = model as TDTO;
                    }
                    else
                    {
                        dto = model != null ? ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)model).OriginalRow as TDTO : default(TDTO);
                    }

                    if (dto == null)
                    {
                        return;
                    }

                    if (condition(dto))
                    {
                        // Alpha 150 keeps the tint partly transparent; Red is used when no color
                        // function is given.
                        e.Appearance.BackColor = Color.FromArgb(150, colorHandle?.Invoke(dto) ?? Color.Red);
                        e.Appearance.ForeColor = Color.White;
                        // HighPriority lets this appearance override the view's default styling
                        // such as focus and odd/even rows.
                        e.HighPriority = true;
                    }

                    // Prioritize the color of the selected row
                    if (this.GridView.IsRowSelected(e.RowHandle))
                    {
                        var parentId = this.GridView.GetParentRowHandle(e.RowHandle);
                        // A data row inside a selected group row gets the lighter blue, telling it
                        // apart from a directly selected row.
                        e.Appearance.BackColor = !this.GridView.IsGroupRow(e.RowHandle) && this.GridView.IsGroupRow(parentId) && this.GridView.IsRowSelected(parentId)
                                ? Color.LightSkyBlue
                                : Color.FromArgb(1, 129, 196);

                        e.Appearance.ForeColor = Color.White;
                        e.HighPriority = true;
                    }
                });
            };
        }

        /// <summary>
        /// Tool tip of the cell under the mouse.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="getMess">Handle get tool tip message</param>
        private void registerToolTip(string columnName, Func<TDTO, string> getMess)
        {
            this.GridView.GridControl.ToolTipController.GetActiveObjectInfo += (s, c) =>
            {
                var view = this.GridView;
                var hitInfo = view.CalcHitInfo(c.ControlMousePosition);

                this.GridView.EnsureRowLoaded(hitInfo.RowHandle, (loadedRow) =>
                {
                    // Only proxy values are handled, so tooltips appear only in async mode; in
                    // list mode the info is left unset.
                    if (loadedRow is DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread rs_val)
                    {
                        var record = rs_val.OriginalRow as TDTO;
                        // The tooltip text comes from ColumnTooltipProviders by field name, not
                        // from getMess.
                        var mess = this.ColumnTooltipProviders[hitInfo.Column.FieldName]?.Invoke(record);
                        // The name embeds row and column so the tooltip counts as a new object
                        // whenever the hovered cell changes.
                        var name = string.Format("GridRowHandle:{0}{1}Column:{2}", hitInfo.RowHandle, Environment.NewLine, hitInfo.Column);
                        c.Info = new ToolTipControlInfo(name, mess);
                    }
                });
            };
        }
    }
}
