/*
 * Builds DevExpress grid columns from property-selector lambdas over LISDTO types.
 * GridColumnBuilder3 turns a selector into a dotted field path and appends a plain visible column
 * to a ColumnView. GridColumnConfigurator builds each column through GridColumnBuilder2, hooks
 * GridView events for display text, filter substitution and validation, picks a repository editor
 * by Priority2, and adds the column to the view. Filter text selectors are kept in FieldSelectors,
 * keyed by field name. EnsureIdColumn adds a hidden Id column, sorted descending, only when the
 * view has none under that key.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraGrid.Views.Base;

namespace App.Billing
{
    /// <summary>
    /// Fluent builder: each Include appends one visible column and returns the same builder, so
    /// calls can be chained.
    /// </summary>
    internal class GridColumnBuilder3<TDto> : IQueryBuilder2<TDto> where TDto : LISDTO
    {
        private ColumnView columnView;
        public GridColumnBuilder3(ColumnView view)
        {
            columnView = view;
        }
        /// <summary>
        /// The caption falls back to the field path when none is given.
        /// </summary>
        public IQueryBuilder2<TDto> Include<TValue>(Expression<Func<TDto, TValue>> selector, string Caption = null)
        {
            string fieldName = GetFieldName(selector);
            var column = new GridColumn()
            {
                FieldName = fieldName,
                Caption = Caption ?? fieldName,
                Visible = true,
            };
            int index = columnView.Columns.Add(column);
            return this;
        }
        private string GetFieldName<TSource, TValue>(Expression<Func<TSource, TValue>> selector)
        {
            // Field path from the expression text: for x => x.Patient.Name the body prints as
            // "x.Patient.Name", and the parameter name "x" plus its dot is cut off, leaving
            // "Patient.Name".
            string fieldName = selector.Body.ToString();
            // An identity selector such as x => x prints only the parameter name, so the lengths
            // are equal and the field name is empty.
            fieldName = fieldName.Length > selector.Parameters[0].Name.Length ? fieldName.Substring(selector.Parameters[0].Name.Length + 1) : string.Empty;
            return fieldName;
        }
    }
    /// <summary>
    /// Wraps one GridControl and its GridView; every AddEditableColumn call adds handlers to that
    /// view, so a configurator should be used once per column set.
    /// </summary>
    internal class GridColumnConfigurator<TDto> where TDto : LISDTO
    {
        private GridControl controlField;
        private GridView viewField;
        /// <summary>
        /// Keyed by column FieldName; a later selector for the same field replaces the earlier one.
        /// </summary>
        protected Dictionary<string, Func<TDto, string>> fieldSelectors;
        public GridColumnConfigurator(GridControl control, GridView view)
        {
            gridControl = control;
            gridView = view;
            fieldSelectors = new Dictionary<string, Func<TDto, string>>();
        }
        protected GridControl gridControl
        {
            get
            {
                return controlField;
            }
            set
            {
                controlField = value;
            }
        }
        protected GridView gridView
        {
            get
            {
                return viewField;
            }
            set
            {
                viewField = value;
            }
        }
        public Dictionary<string, Func<TDto, string>> FieldSelectors
        {
            get
            {
                return fieldSelectors;
            }
        }
        /// <summary>
        /// Turns off master-detail expansion on the view; returns this for chaining.
        /// </summary>
        public GridColumnConfigurator<TDto> DisableMasterViewMode()
        {
            gridView.OptionsDetail.EnableMasterViewMode = false;
            return this;
        }
        public GridColumnConfigurator<TDto> AddEditableColumn<TValue>(Expression<Func<TDto, TValue>> selector,
            Action<GridColumnBuilder2<TDto, TValue>> configure = null,
            Action<object, CustomRowCellEditEventArgs> eventHandlerRowCellEdit = null,
            Func<TValue, string> FieldValueSELECTOR = null,
            Func<TDto, string> FieldDisplayTextSelector = null,
            Action<SubstituteFilterEventArgs> substituteFilterMethod = null,
            bool HiddenInCustomization = false,
            Priority2 editorType = Priority2.None,
            Func<TDto, string> filterTextSelector = null,
            DevExpress.Utils.FormatType? FormatType = null,
            DevExpress.XtraEditors.Mask.MaskType? MaskType = null,
            string format = null,
            bool filterOnOpen = false)
        {
            // The configure callback runs before Validator, Column or DefaultFilterInfo are read
            // below, so settings made there take effect.
            var definition = new GridColumnBuilder2<TDto, TValue>(selector, FieldValueSELECTOR, null, null, null, null, null, FieldDisplayTextSelector, true);
            if (configure != null)
            {
                configure(definition);
            }
            if (eventHandlerRowCellEdit != null)
            {
                // Attached to the whole view, so this handler fires for every cell, not only this
                // column's.
                gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(eventHandlerRowCellEdit.Invoke);
            }
            if (FieldValueSELECTOR != null)
            {
                gridView.CustomColumnDisplayText += (sender, e) =>
                {
                    // Each registered handler sees every column's display text, so it acts only on
                    // its own column.
                    if (e.Column == definition.Column)
                    {
                        int rowHandle = gridView.GetRowHandle(e.ListSourceRowIndex);
                        // In async server mode rows arrive as thread-safe proxies; the wrapped DTO
                        // is taken from OriginalRow before the selector runs.
                        gridView.EnsureRowLoaded(rowHandle, row =>
                        {
                            var proxy = row as ReadonlyThreadSafeProxyForObjectFromAnotherThread;
                            if (proxy != null)
                            {
                                e.DisplayText = definition.FieldValueSelector?.Invoke(proxy.OriginalRow as TDto);
                                return;
                            }
                            e.DisplayText = definition.FieldValueSelector?.Invoke(row as TDto);
                        });
                    }
                };
            }
            if (substituteFilterMethod != null)
            {
                // Also view-wide: the method receives SubstituteFilter for every column.
                gridView.SubstituteFilter += (sender, e) => substituteFilterMethod(e);
            }
            if (definition.Validator != null)
            {
                gridView.ValidatingEditor += (sender, e) =>
                {
                    // Validation applies only while this column holds focus, using the focused
                    // row.
                    if (gridView.FocusedColumn == definition.Column)
                    {
                        int rowHandle = gridView.FocusedRowHandle;
                        gridView.EnsureRowLoaded(rowHandle, row =>
                        {
                            // The DTO comes from a proxy's OriginalRow, from a DataRowView
                            // converted through DataRowConverter, or from a direct cast; it is
                            // null when none of these match.
                            TDto item;
                            var proxy = row as ReadonlyThreadSafeProxyForObjectFromAnotherThread;
                            var rowView = row as DataRowView;
                            if (proxy != null)
                            {
                                item = proxy.OriginalRow as TDto;
                            }
                            else if (rowView != null)
                            {
                                item = DataRowConverter.ConvertRows<TDto>(new DataRow[] { rowView.Row }).FirstOrDefault();
                            }
                            else
                            {
                                item = row as TDto;
                            }
                            try
                            {
                                // A value of another type is converted to TValue; when that fails,
                                // or the condition throws, the exception is logged and the edit is
                                // rejected.
                                TValue value = e.Value == null || e.Value is TValue ? (TValue)e.Value : (TValue)Convert.ChangeType(e.Value, Nullable.GetUnderlyingType(typeof(TValue)) ?? typeof(TValue));
                                if (definition.Validator.Condition(item, value))
                                {
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                LISLogger.WriteErrorLog(ex, null);
                            }
                            // Reached when the condition returns false or an exception was logged.
                            e.Valid = false;
                            e.ErrorText = definition.Validator.ErrorMessage;
                        });
                    }
                };
            }
            // Any existing column under the builder column's name is removed first, so the
            // builder's column is added back without a duplicate.
            var column = gridView.Columns[definition.Column.Name];
            gridView.Columns.Remove(column);
            column = definition.Column;
            if (filterTextSelector != null)
            {
                fieldSelectors[column.FieldName] = filterTextSelector;
            }
            if (HiddenInCustomization)
            {
                column.OptionsColumn.ShowInCustomizationForm = false;
            }
            // Editor choice: Lowest and High reuse the first rich-text or spin item from
            // RepositoryItems, Critical and Urgent create new check and text items, and Normal
            // reuses the first text item. When a shared item is missing, the column keeps its
            // default editor and edit options; None changes nothing.
            if (editorType == Priority2.Lowest)
            {
                RepositoryItemRichTextEdit richTextEdit = gridControl.RepositoryItems.OfType<RepositoryItemRichTextEdit>().FirstOrDefault();
                if (richTextEdit != null)
                {
                    column.ColumnEdit = richTextEdit;
                }
            }
            else if (editorType == Priority2.Critical)
            {
                RepositoryItemCheckEdit checkEdit = new RepositoryItemCheckEdit();
                column.ColumnEdit = checkEdit;
                column.OptionsColumn.AllowEdit = true;
                column.OptionsColumn.ReadOnly = false;
            }
            else if (editorType == Priority2.Normal)
            {
                RepositoryItemTextEdit textEdit = gridControl.RepositoryItems.OfType<RepositoryItemTextEdit>().FirstOrDefault();
                if (textEdit != null)
                {
                    // These settings change the shared repository item, so every column using that
                    // item sees them.
                    if (FormatType != null)
                    {
                        textEdit.DisplayFormat.FormatType = (DevExpress.Utils.FormatType) FormatType;
                    }
                    if (MaskType != null)
                    {
                        textEdit.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType) MaskType;
                    }
                    if (!string.IsNullOrEmpty(format))
                    {
                        // One string serves as both display format and edit mask.
                        textEdit.DisplayFormat.FormatString = format;
                        textEdit.Mask.EditMask = format;
                    }
                    column.ColumnEdit = textEdit;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                }
            }
            else if (editorType == Priority2.Urgent)
            {
                // A separate text item, so making this column read-only leaves shared editors
                // untouched.
                column.ColumnEdit = new RepositoryItemTextEdit();
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.ReadOnly = true;
            }
            else if (editorType == Priority2.High)
            {
                RepositoryItemSpinEdit spinEdit = gridControl.RepositoryItems.OfType<RepositoryItemSpinEdit>().FirstOrDefault();
                if (spinEdit != null)
                {
                    column.ColumnEdit = spinEdit;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                }
            }
            if (filterOnOpen)
            {
                // The filter popup lists distinct values as checkboxes.
                column.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            }
            int index = gridView.Columns.Add(column);
            if (definition.DefaultFilterInfo != null)
            {
                // The default filter is set only after the column is in the view.
                column.FilterInfo = definition.DefaultFilterInfo;
            }
            return this;
        }
        /// <summary>
        /// Safe to call repeatedly; it does nothing once the view has a column under the key "Id".
        /// </summary>
        public void EnsureIdColumn()
        {
            if (gridView.Columns["Id"] == null)
            {
                // The selector x => x.Id is built at run time because TDto is generic; the getter
                // comes from LISDTO, so the builder resolves the field name "Id".
                var parameterExpression = Expression.Parameter(typeof(TDto), "x");
                var result = this.AddEditableColumn<int>(Expression.Lambda<Func<TDto, int>>(Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_Id")), parameterExpression),
                    b =>
                {
                    // The caption comes from the resource table; the column is hidden but still
                    // drives a descending sort.
                    b
                        .WithCaption(ResourceStrings.GetString2(146595))
                        .WithAllowSort(true)
                        .WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending)
                        .WithVisible(false);
                });
            }
        }
    }
}
