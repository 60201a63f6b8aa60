/*
 * Builds one DevExpress grid column, plus the per-column behaviour a grid host needs, from a
 * lambda that picks a value off an entity. The constructor compiles that lambda after passing it
 * through NullGuardVisitor, picks one of three string-producing delegates for FieldValueSelector,
 * derives the field name and caption from the lambda text and the property's Display attribute,
 * and sets default edit, sort and filter options. The fluent methods then change the same
 * GridColumn or store a delegate, formatter or editor in a property, and each returns this so
 * calls chain. Later calls override earlier ones on the same setting. Nothing here attaches the
 * column to a view or runs the stored delegates.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Controls.DevExpressControls.GridEntity;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// TEntity is the row type and TResult the type the selector lambda returns; one instance
    /// configures exactly one column.
    /// </summary>
    internal class GridColumnBuilder2<TEntity, TResult>
    {
        /// <summary>
        /// Created once in the constructor; every fluent method mutates this same instance rather
        /// than building a new one.
        /// </summary>
        public GridColumn Column { get; private set; }

        /// <summary>
        /// Kept uncompiled and unvisited so AddRepositoryItem can hand the original lambda to
        /// ColumnEditorBuilder.
        /// </summary>
        public Expression<Func<TEntity, TResult>> SelectorExpression { get; }

        /// <summary>
        /// Each of the three constructor variants returns string.Empty for a null entity or a
        /// NullReferenceException; the default and translator variants also return it for a null
        /// field value.
        /// </summary>
        public Func<TEntity, string> FieldValueSelector { get; private set; }

        public Action<TEntity> BeginEditAction { get; private set; }

        public Func<IndexedItem<TEntity>, IEnumerable<int>> PostEditAction { get; private set; }

        /// <summary>
        /// Stays false unless WithPostEdit is called, and that method defaults it to true.
        /// </summary>
        public bool PostEditImmediately { get; private set; }

        public ColumnValidator<TEntity, TResult> Validator { get; private set; }

        public HighlightFormatter<TEntity> HighlightFormatter { get; set; }

        public BorderFormatter<TEntity> BorderFormatter { get; set; }

        public Func<TEntity, bool> ReadOnlyWhenCondition { get; set; }

        public Action<FilterPopupExcelDataEventArgs> FilterPopupExcelData { get; set; }

        public ColumnFilterInfo DefaultFilterInfo { get; set; }

        /// <summary>
        /// Holds editors in the order they were added, each paired with the predicate that
        /// ColumnEditorBuilder exposes as FilterForUse.
        /// </summary>
        public List<Tuple<RepositoryItem, Func<TEntity, bool>>> RepositoryItems { get; private set; }

        public GridColumnBuilder2(
            Expression<Func<TEntity, TResult>> fieldExpression,
            Func<TResult, string> fieldValueTranslator,
            Func<IEnumerable<TResult>> fieldValueOptions,
            Func<TEntity, DataGridViewCell> contextMenuItems,
            ColumnValidator<TEntity, TResult> validator,
            Action<TEntity> beginEditAction,
            Func<IndexedItem<TEntity>, IEnumerable<int>> postEditAction,
            Func<TEntity, string> buttonDisplayText,
            bool buttonIsReadOnly = true)
        {
            Column = new GridColumn();
            RepositoryItems = new List<Tuple<RepositoryItem, Func<TEntity, bool>>>();

            SelectorExpression = fieldExpression;
            Validator = validator;
            BeginEditAction = beginEditAction;
            PostEditAction = postEditAction;

            // Compiled once here and captured by whichever selector closure is chosen below, so no
            // lambda compiles per row.
            var compiledFieldExpression = InitializeFieldResultSelector(fieldExpression);

            // A column either shows a translated field value or a button caption; passing both is
            // rejected before any selector is assigned.
            if (fieldValueTranslator != null && buttonDisplayText != null) { throw new ArgumentException(LIS.Properties.Resources.ColumnCanOnlyBeButtonColumnOrHaveValueTranslator); }
            else if (fieldValueTranslator != null)
            {
                FieldValueSelector = (entity) =>
                {
                    try
                    {
                        //Return the result of the fieldValueTranslator(compiledFieldExpression(entity)) or default value = string.Empty
                        if (entity != null)
                        {
                            // The translator is called only for a non-null value, so it never has
                            // to handle null itself.
                            TResult fv = compiledFieldExpression(entity);
                            return fv != null ? fieldValueTranslator(fv) : string.Empty;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        // The log message carries the entity and the lambda text; control then
                        // falls through to the empty-string return below.
                        LISLogger.WriteErrorLog(ex, string.Format(ResourceStrings.GetString2(389742), entity, fieldExpression.ToString()));
                    }

                    return string.Empty;
                };
            }
            else if (buttonDisplayText != null)
            {
                FieldValueSelector = (entity) =>
                {
                    try
                    {
                        // Button text comes straight from the entity, ignoring the selected field,
                        // though the lambda still supplies the column's name and caption.
                        return entity != null ? buttonDisplayText(entity) : string.Empty;
                    }
                    catch (NullReferenceException ex)
                    {
                        LISLogger.WriteErrorLog(ex, string.Format(ResourceStrings.GetString2(389742), entity, fieldExpression.ToString()));
                    }

                    return string.Empty;
                };
            }
            else
            {
                FieldValueSelector = (entity) =>
                {
                    try
                    {
                        //Return the result of the fieldExpression(entity).ToString() or default value = string.Empty
                        if (entity != null)
                        {
                            // Without a translator the cell text is the value's own ToString, so
                            // formatting is left to TResult or to the column's DisplayFormat.
                            TResult fieldValue = compiledFieldExpression(entity);
                            return fieldValue != null ? fieldValue.ToString() : string.Empty;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        LISLogger.WriteErrorLog(ex, string.Format(ResourceStrings.GetString2(389742), entity, fieldExpression.ToString()));
                    }

                    return string.Empty;
                };
            }

            // For x => x.Patient.Name the body text is "x.Patient.Name"; the parameter "x" has
            // length 1, so Substring(2) yields "Patient.Name".
            var fieldName = fieldExpression.Body.ToString();
            // When the body is no longer than the parameter name, as in x => x, the field name
            // becomes empty.
            fieldName = fieldName.Length > fieldExpression.Parameters[0].Name.Length ? fieldName.Substring(fieldExpression.Parameters[0].Name.Length + 1) : string.Empty;
            // Only the first segment is looked up, so "Patient.Name" gives "Patient" and the
            // caption describes the top-level property.
            var propertyName = fieldName.Contains('.') ? fieldName.Substring(0, fieldName.IndexOf('.')) : fieldName;

            var entityType = typeof(TEntity);

            string fieldDisplayName;

            // GetProperty with only a name finds public instance properties and returns null when
            // none matches.
            var propertyInfo = entityType.GetProperty(propertyName);

            if (propertyInfo != default(PropertyInfo))
            {
                var attr = (DisplayAttribute)propertyInfo.GetCustomAttributes(typeof(DisplayAttribute), true).FirstOrDefault();

                // A DisplayAttribute found on the property, including an inherited one, wins;
                // otherwise the property name is split at its camel-case humps.
                fieldDisplayName = attr != null ? attr.Name : WinFormsHelpers.SplitCamelCase(propertyName);
            }
            else
            {
                // With no matching property the raw first segment, possibly empty, becomes the
                // caption.
                fieldDisplayName = propertyName;
            }

            Column.Caption = fieldDisplayName;
            // Name and FieldName both get the full dotted path; WithFieldName later changes only
            // FieldName, while WithDefaultFilter builds its criteria from Name.
            Column.Name = fieldName;

            Column.FieldName = fieldName;

            Column.Visible = true;
            // One flag drives both options inversely, so with the default true the column is
            // read-only and cannot be edited.
            Column.OptionsColumn.AllowEdit = !buttonIsReadOnly;
            Column.OptionsColumn.ReadOnly = buttonIsReadOnly;
            Column.SortMode = ColumnSortMode.Default;

            Column.OptionsFilter.AllowFilter = true;
            Column.OptionsFilter.AllowAutoFilter = true;
            // With this false the auto-filter row applies its text once entry is committed, not as
            // each character is typed.
            Column.OptionsFilter.ImmediateUpdateAutoFilter = false;
        }

        /// <summary>
        /// Passes the lambda through NullGuardVisitor, casts the rewritten tree back to the same
        /// delegate type and compiles it; the cast throws if the visitor returns another expression
        /// type.
        /// </summary>
        private static Func<TEntity, TResult> InitializeFieldResultSelector(Expression<Func<TEntity, TResult>> fieldExpression)
        {
            var visitor = new NullGuardVisitor();
            var compiledFieldResultSelector = ((Expression<Func<TEntity, TResult>>)visitor.VisitExpression(fieldExpression)).Compile();
            return compiledFieldResultSelector;
        }

        public GridColumnBuilder2<TEntity, TResult> AddRepositoryItem(CommentFlags repositoryItem, Action<ColumnEditorBuilder<TEntity, TResult>> repositoryItemCreationResult)
        {
            // A default flag value adds nothing and still returns this, so chaining is unaffected.
            if (repositoryItem != default(CommentFlags))
            {
                var creationResult = new ColumnEditorBuilder<TEntity, TResult>(repositoryItem, SelectorExpression);
                // The callback is optional; when null the editor is stored as ColumnEditorBuilder
                // built it.
                repositoryItemCreationResult?.Invoke(creationResult);
                RepositoryItems.Add(new Tuple<RepositoryItem, Func<TEntity, bool>>(creationResult.RepositoryItem, creationResult.FilterForUse));
            }

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithCaption(string caption)
        {
            Column.Caption = caption;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithToolTip(string toolTip)
        {
            Column.ToolTip = toolTip;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithFieldName(string fieldName)
        {
            Column.FieldName = fieldName;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithVisible(bool display)
        {
            Column.Visible = display;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithValidator(Func<TEntity, TResult, bool> check, string validationMessage)
        {
            // Replaces whatever validator the constructor received; only the last call takes
            // effect.
            Validator = new ColumnValidator<TEntity, TResult>(check, validationMessage);

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithPostEdit(Func<IndexedItem<TEntity>, IEnumerable<int>> postEditAction, bool postEditImmediately = true)
        {
            PostEditAction = postEditAction;
            // Both values are overwritten together, so a later call with the default resets
            // immediacy to true.
            PostEditImmediately = postEditImmediately;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithHighlight(Func<TEntity, bool> highlight, Func<TEntity, Color> backgroundColor = null, Func<TEntity, string> tooltip = null)
        {
            // Colour and tooltip delegates may be null; only the formatter object is stored here.
            HighlightFormatter = new HighlightFormatter<TEntity>(highlight, backgroundColor, tooltip);

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithBorder(Func<TEntity, bool> highlight, Func<TEntity, System.Drawing.Brush> backgroundColor = null, Func<TEntity, string> tooltip = null)
        {
            BorderFormatter = new BorderFormatter<TEntity>(highlight, backgroundColor, tooltip);

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithReadOnlyWhen(Func<TEntity, bool> check, Func<TEntity, string> tooltip = null)
        {
            // Stored as is; applying the per-row read-only state is left to the code that reads
            // this property.
            ReadOnlyWhenCondition = check;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> HideFromCustomization()
        {
            Column.OptionsColumn.ShowInCustomizationForm = false;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithReadOnly(bool readOnly)
        {
            Column.OptionsColumn.ReadOnly = readOnly;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithAllowEdit(bool allowEdit)
        {
            Column.OptionsColumn.AllowEdit = allowEdit;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithAllowFilter(bool allowFilter)
        {
            Column.OptionsFilter.AllowFilter = allowFilter;

            // Disabling filtering also replaces the tooltip, so a WithToolTip call placed before
            // this is lost, while one placed after wins.
            if (!allowFilter)
            {
                Column.ToolTip = LIS.Properties.Resources.FilteringIsNotAllowed;
            }

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithAutoFilter(bool autoFilter)
        {
            Column.OptionsFilter.AllowAutoFilter = autoFilter;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithAllowGroup(bool autoGroup)
        {
            // Maps the bool onto DefaultBoolean, never leaving Default, so the view-level grouping
            // setting no longer decides for this column.
            Column.OptionsColumn.AllowGroup = !autoGroup ? DefaultBoolean.False : DefaultBoolean.True;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithFilterPopupMode(FilterPopupMode filterPopupMode = FilterPopupMode.CheckedList)
        {
            // Called with no argument this selects the checked-list popup.
            Column.OptionsFilter.FilterPopupMode = filterPopupMode;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithFilterPopupExcelData(Action<FilterPopupExcelDataEventArgs> handleFilterPopupExcelData)
        {
            FilterPopupExcelData = handleFilterPopupExcelData;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithDefaultFilter(TResult value)
        {
            var criteria = $"[{Column.Name}] {value}";
            DefaultFilterInfo = new ColumnFilterInfo(criteria);

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithAllowSort(bool allowSort)
        {
            // Only enabling changes SortMode, to sorting by value; disabling leaves the
            // constructor's Default mode in place.
            if (allowSort)
            {
                Column.SortMode = ColumnSortMode.Value;
            }

            Column.OptionsColumn.AllowSort = allowSort ? DefaultBoolean.True : DefaultBoolean.False;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithSortOrder(ColumnSortOrder sortOrder)
        {
            Column.SortOrder = sortOrder;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithSortIndex(int sortIndex)
        {
            Column.SortIndex = sortIndex;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithAutoSizeMode(DataGridViewAutoSizeColumnMode autoSizeColumnMode)
        {
            // Only DisplayedCells triggers a one-off BestFit; every other mode returns without
            // changing the column.
            if (autoSizeColumnMode == DataGridViewAutoSizeColumnMode.DisplayedCells) { Column.BestFit(); }

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment textAlign, DevExpress.Utils.VertAlignment vAlign = DevExpress.Utils.VertAlignment.Center)
        {
            Column.AppearanceHeader.TextOptions.HAlignment = textAlign;
            Column.AppearanceHeader.TextOptions.VAlignment = vAlign;
            // The TextOptions alignments take effect only when UseTextOptions is set, for the
            // header here and for cells below.
            Column.AppearanceHeader.Options.UseTextOptions = true;
            Column.AppearanceCell.TextOptions.HAlignment = textAlign;
            Column.AppearanceCell.TextOptions.VAlignment = vAlign;
            Column.AppearanceCell.Options.UseTextOptions = true;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithHeaderAlignment(DevExpress.Utils.HorzAlignment textAlign)
        {
            Column.AppearanceHeader.TextOptions.HAlignment = textAlign;
            Column.AppearanceHeader.Options.UseTextOptions = true;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithFixedWidth()
        {
            Column.OptionsColumn.FixedWidth = true;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithDisplayFormat(string displayFormatString)
        {
            // This always sets the DateTime format type; WithFormat lets the caller choose the
            // type.
            Column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            Column.DisplayFormat.FormatString = displayFormatString;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithFormat(DevExpress.Utils.FormatType formatType, string displayFormatString)
        {
            Column.DisplayFormat.FormatType = formatType;
            Column.DisplayFormat.FormatString = displayFormatString;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithCustomFormat(string displayFormatString)
        {
            Column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            Column.DisplayFormat.FormatString = displayFormatString;
            // The Custom type pairs the format string with a CaseFormatter instance as the format
            // provider.
            Column.DisplayFormat.Format = new CaseFormatter();

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithNoOp(int width)
        {
            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithAllowFocus(bool allowFocus)
        {
            Column.OptionsColumn.AllowFocus = allowFocus;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithUnboundType(Type type)
        {
            Column.UnboundType = UnboundColumnType.String;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> WithWidth(int width)
        {
            // Setting a width also fixes it, so the column keeps that width when the view resizes
            // columns.
            Column.OptionsColumn.FixedWidth = true;
            Column.Width = width;

            return this;
        }

        public GridColumnBuilder2<TEntity, TResult> FitToBestWidth()
        {
            // The width is fixed before measuring, so the result below is not changed by later
            // automatic resizing.
            Column.OptionsColumn.FixedWidth = true;
            var width = Column.GetBestWidth();
            // Best width is capped at 100 pixels: 140 becomes 100, while 80 stays 80.
            Column.Width = width <= 100 ? width : 100;

            return this;
        }
    }
}
