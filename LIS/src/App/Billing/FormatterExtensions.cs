using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    /// <summary>
    ///     Provides fluent builders for configuring DataGridView columns, including bindings, formatting, and editing.
    /// </summary>
    internal class GridColumnBuilder4<T, TValue>
        where T : LISEntity
    {
        /// <summary>
        /// Kept uncompiled so it can be passed to queryable ordering as an expression tree.
        /// </summary>
        private readonly Expression<Func<T, TValue>> ValueLambda;
        /// <summary>
        /// Receives the already-ordered query and turns it into a pageable result. It is used only
        /// by GetSorter.
        /// </summary>
        private readonly Func<IQueryable<T>, IPageable<T>> SortingFunc;
        private DataGridViewColumn column;

        /// <summary>
        /// Gets the data grid view column.
        /// </summary>
        /// <value>
        /// The column.
        /// </value>
        public DataGridViewColumn Column
        {
            get => column;
            private set => column = value;
        }

        /// <summary>
        ///     A function that retrieves the string value of the corresponding field in an object
        /// </summary>
        public Func<T, string> FieldValueSelector { get; private set; }

        /// <summary>
        /// Gets the custom cell builder.
        /// </summary>
        public Func<T, DataGridViewCell> CustomCellBuilder { get; private set; }

        /// <summary>
        /// Gets the being edit.
        /// </summary>
        /// <value>
        /// The property of hte begin edit action.
        /// </value>
        public Action<T> BeginEditAction { get; private set; }

        /// <summary>
        /// Gets the end edit.
        /// </summary>
        /// <value>
        /// The end edit.
        /// </value>
        public Func<IndexedItem<T>, IEnumerable<int>> PostEditAction { get; private set; }

        /// <summary>
        /// Gets the validator.
        /// </summary>
        /// <value>
        /// The validator.
        /// </value>
        public Func<T, string, bool> Validator { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridColumnBuilder4{T, TValue}" /> class.
        /// </summary>
        /// <param name="sortingFunc">The sorting function expression.</param>
        /// <param name="valueExpression">The value selector expression.</param>
        /// <param name="displayFormatter">Formats the selected value for display.</param>
        /// <param name="columnType">Type of the column in the grid.</param>
        /// <param name="nestedPropertyListFunc">Supplies the items of a combo box column.</param>
        /// <param name="customCellBuilder">The custom cell builder.</param>
        /// <param name="validator">The validator.</param>
        /// <param name="beginEditAction">The begin edit action.</param>
        /// <param name="postEditAction">The end edit lambda expression.</param>
        /// <param name="fallbackFormatter">Builds the display text directly from the entity.</param>
        /// <exception cref="System.ArgumentException">
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// </exception>
        public GridColumnBuilder4(Func<IQueryable<T>, IPageable<T>> sortingFunc, Expression<Func<T, TValue>> valueExpression,
            Func<TValue, string> displayFormatter, ReportFormat2 columnType,
            Func<IEnumerable<TValue>> nestedPropertyListFunc, Func<T, DataGridViewCell> customCellBuilder, Func<T, string, bool> validator, Action<T> beginEditAction, Func<IndexedItem<T>, IEnumerable<int>> postEditAction, Func<T, string> fallbackFormatter)
        {
            //assigning to field can help us with LINQ expressions later
            SortingFunc = sortingFunc;
            ValueLambda = valueExpression;
            CustomCellBuilder = customCellBuilder;
            Validator = validator;
            BeginEditAction = beginEditAction;
            PostEditAction = postEditAction;

            // Compiled once here and captured by whichever display selector is chosen below, so
            // the expression is not recompiled for every cell.
            Func<T, TValue> valueGetter = CompileNullSafe(valueExpression);

            //if displayFormatter is NOT null, use it to format the selected value
            if (displayFormatter != null)
            {
                //if fallbackFormatter is NOT null as well, throw
                if (fallbackFormatter != null)
                {
                    throw new ArgumentException("Cannot pass two different value selectors");
                }

                FieldValueSelector = entity =>
                {
                    try
                    {
                        if (Equals(entity, null))
                        {
                            return string.Empty;
                        }

                        TValue value = valueGetter(entity);
                        // A null value gives an empty string, and the formatter is never called
                        // with null.
                        return Equals(value, null) ? string.Empty : displayFormatter(value);
                    }
                    catch (NullReferenceException ex)
                    {
                        LISLogger.WriteErrorLog(ex, string.Format(ResourceStrings.GetString2(389742), entity, valueExpression.ToString()));
                    }

                    return string.Empty;
                };
            }

            //if the fallbackFormatter is NOT null, use it as your value lambda
            else if (fallbackFormatter != null)
            {
                FieldValueSelector = entity =>
                {
                    try
                    {
                        // The fallback formatter receives the whole entity, so it can combine
                        // several fields. Only a null entity is handled before it is called.
                        return entity == null ? string.Empty : fallbackFormatter(entity);
                    }
                    catch (NullReferenceException ex)
                    {
                        LISLogger.WriteErrorLog(ex, string.Format(ResourceStrings.GetString2(389742), entity, valueExpression.ToString()));
                    }

                    return string.Empty;
                };
            }
            else
            {
                FieldValueSelector = entity =>
                {
                    try
                    {
                        if (Equals(entity, null))
                        {
                            return string.Empty;
                        }

                        TValue value = valueGetter(entity);
                        return Equals(value, null) ? string.Empty : value.ToString();
                    }
                    catch (NullReferenceException ex)
                    {
                        LISLogger.WriteErrorLog(ex, string.Format(ResourceStrings.GetString2(389742), entity, valueExpression.ToString()));
                    }

                    return string.Empty;
                };
            }

            // Derives the column's data property name from the text of the expression body. For x
            // => x.Patient.Name the parameter is "x" (length 1) and the body is "x.Patient.Name",
            // so the name becomes "Patient.Name". An expression whose body is only the parameter
            // gives an empty name.
            int parameterNameLength = valueExpression.Parameters[0].Name.Length;
            string dataPropertyName = valueExpression.Body.ToString();
            dataPropertyName = dataPropertyName.Length > parameterNameLength ? dataPropertyName.Substring(parameterNameLength + 1) : string.Empty;
            // The header uses only the first segment of a dotted path, so "Patient.Name" is headed
            // "Patient". A DisplayAttribute on that property takes precedence; otherwise the name
            // is split at camel-case boundaries.
            string headerText = dataPropertyName.Contains('.') ? dataPropertyName.Substring(0, dataPropertyName.IndexOf('.')) : dataPropertyName;
            // If no property on T has that name, the raw segment is kept as the header text
            // unchanged.
            var properInfo = typeof(T).GetProperty(headerText);
            if (properInfo != null)
            {
                var attribute = (DisplayAttribute)properInfo
                    .GetCustomAttributes(typeof(DisplayAttribute), true).FirstOrDefault();
                headerText = attribute != null ? attribute.Name : WinFormsHelpers.SplitCamelCase(headerText);
            }

            // Pdf, Csv and Html produce read-only text columns, with Html using DateTimeGridCell
            // as its cell template. Excel produces a flat combo box column. Any other value
            // throws.
            switch (columnType)
            {
                case ReportFormat2.Pdf:
                    // Name and DataPropertyName share the derived path, so the column can be
                    // looked up by that same string.
                    Column = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = dataPropertyName,
                        HeaderText = headerText,
                        Name = dataPropertyName,
                        Visible = true,
                        ReadOnly = true,
                        SortMode = DataGridViewColumnSortMode.Automatic,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                    };
                    break;
                case ReportFormat2.Csv:
                    Column = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = dataPropertyName,
                        HeaderText = headerText,
                        Name = dataPropertyName,
                        Visible = true,
                        ReadOnly = true,
                        SortMode = DataGridViewColumnSortMode.Automatic,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                    };
                    break;
                case ReportFormat2.Excel:
                    Column = new DataGridViewComboBoxColumn
                    {
                        DataPropertyName = dataPropertyName,
                        HeaderText = headerText,
                        Name = dataPropertyName,
                        Visible = true,
                        ReadOnly = true,
                        SortMode = DataGridViewColumnSortMode.Automatic,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                        FlatStyle = FlatStyle.Flat
                    };
                    // The item list is read once, when the column is built. Later changes to the
                    // source are not reflected, and a null list function or result throws here.
                    foreach (TValue comboValue in nestedPropertyListFunc())
                    {
                        ((DataGridViewComboBoxColumn)Column).Items.Add(comboValue);
                    }

                    break;
                case ReportFormat2.Html:
                    Column = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = dataPropertyName,
                        HeaderText = headerText,
                        Name = dataPropertyName,
                        Visible = true,
                        ReadOnly = true,
                        SortMode = DataGridViewColumnSortMode.Automatic,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                        CellTemplate = new DateTimeGridCell()
                    };
                    break;
                default:
                    // Reached for enum values that this switch does not list, including ones added
                    // to ReportFormat2 later.
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString2(8525));
            }
        }

        #region Binding Formatters

        /// <summary>
        /// Sets the header text of the column.
        /// </summary>
        /// <param name="headerText">The header text</param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetHeaderText(string headerText)
        {
            // Overrides the header derived from the expression or its DisplayAttribute.
            Column.HeaderText = headerText;

            return this;
        }

        #endregion

        #region Column Properties

        /// <summary>
        /// show the column?
        /// </summary>
        /// <param name="visible"></param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetVisible(bool visible)
        {
            Column.Visible = visible;

            return this;
        }

        /// <summary>
        /// read the column?
        /// </summary>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetReadOnly(bool readOnly)
        {
            Column.ReadOnly = readOnly;

            return this;
        }

        /// <summary>
        /// Sets a value indicating whether the column is frozen.
        /// </summary>
        /// <param name="frozen"><c>true</c> to freeze the column; otherwise, <c>false</c>.</param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetFrozen(bool frozen)
        {
            Column.Frozen = frozen;

            return this;
        }

        /// <summary>
        /// allow sorting of the column? Requires the DataGridView to have its AllowUserToSortColumns property set to true
        /// </summary>
        /// <param name="allowSorting"></param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetSortable(bool allowSorting)
        {
            // Automatic sorting only takes effect if the grid allows users to sort columns.
            Column.SortMode = allowSorting
                ? DataGridViewColumnSortMode.Automatic
                : DataGridViewColumnSortMode.NotSortable;

            return this;
        }

        /// <summary>
        ///		will the width adjust based off of header width or contents width?
        /// </summary>
        /// <param name="dataGridViewAutoSizeColumnMode"></param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetAutoSizeMode(DataGridViewAutoSizeColumnMode dataGridViewAutoSizeColumnMode)
        {
            Column.AutoSizeMode = dataGridViewAutoSizeColumnMode;

            return this;
        }

        /// <summary>
        /// controls how the value is rendered within the cell
        /// </summary>
        /// <param name="alignment"></param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetAlignment(DataGridViewContentAlignment alignment)
        {
            // Changes the column's default cell style, so it affects every cell that does not
            // override alignment.
            Column.DefaultCellStyle.Alignment = alignment;

            return this;
        }

        /// <summary>
        /// Controls the order of the column
        /// </summary>
        /// <param name="displayIndex"></param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetDisplayIndex(int displayIndex)
        {
            // DisplayIndex is only meaningful once the column belongs to a grid. The builder sets
            // it without checking that.
            Column.DisplayIndex = displayIndex;

            return this;
        }

        /// <summary>
        /// Sets the type of the value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetValueType(Type type)
        {
            Column.ValueType = type;
            return this;
        }

        /// <summary>
        /// Sets the width.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <returns></returns>
        public GridColumnBuilder4<T, TValue> SetWidth(int width)
        {
            Column.Width = width;
            return this;
        }

        #endregion

        #region Sorting

        /// <summary>
        ///     Builds a sort handler that orders the query by the column's value, ascending or descending,
        ///     and passes the ordered query on to the paging function.
        /// </summary>
        /// <returns></returns>
        public Func<IQueryable<T>, SortingDirection, IPageable<T>> GetSorter()
        {
            // Orders by the original expression rather than the null-guarded delegate, so the
            // query provider receives the plain member path to translate. The ordered query is
            // then handed to the paging function supplied at construction.
            return (queryable, direction) => direction == SortingDirection.Ascending
                    ? SortingFunc(queryable.OrderBy(ValueLambda))
                    : SortingFunc(queryable.OrderByDescending(ValueLambda));
        }

        #endregion

        #region Delegate Compiler

        /// <summary>
        /// Compiles the value expression with null checks around every member access.
        /// </summary>
        /// <param name="valueExpression">The value expression.</param>
        /// <returns></returns>
        private static Func<T, TValue> CompileNullSafe(Expression<Func<T, TValue>> valueExpression)
        {
            var visitor = new NullGuardVisitor();
            // The visitor returns a rewritten tree of the same lambda type, which makes the cast
            // valid before compiling.
            return ((Expression<Func<T, TValue>>)visitor.VisitExpression(valueExpression)).Compile();
        }

        #endregion
    }

    /// <summary>
    /// Replaces all member expressions in an expression with an expression that checks for null before executing
    /// ensures a NullReferenceException will not occur
    /// </summary>
    internal class NullGuardVisitor : ExpressionVisitor
    {
        public Expression VisitExpression(Expression expression) => Visit(expression);

        protected override Expression VisitMember(MemberExpression node)
        {
            if (node.Member.DeclaringType == null || node.Member.DeclaringType.IsValueType)
            {
                return base.VisitMember(node);
            }

            // Rebuilds each reference-type member access as "target equals default ?
            // default(member type) : access", so a null link in a chain yields null or zero
            // instead of throwing. Members declared on value types are left as they are, because
            // such a target can never be null.
            return Expression.Condition(Expression.Equal(Visit(node.Expression), Expression.Default(node.Member.DeclaringType)),
                Expression.Default(node.Member is PropertyInfo propertyInfo ? propertyInfo.PropertyType
                    : ((FieldInfo)node.Member).FieldType),
                node);
        }
    }

    internal class GridColumnStub<T> where T : LISEntity
    {
        public void ClearColumns(DataGridView dataGridView)
        {
            // Removes every column from the grid, not only those produced by a builder for T.
            dataGridView.Columns.Clear();
        }
    }

    internal class RowMapper<T>
    {
    }
}
