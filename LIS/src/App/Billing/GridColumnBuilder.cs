/*
 * Builds a WinForms DataGridView column from a lambda over a row object, plus a delegate that
 * turns a row into the text shown in that column. The constructor compiles the lambda after
 * passing it through NullGuardVisitor and picks one of three text selectors. Fluent With... calls
 * then adjust settings, and Build reads those settings once to create and configure the column.
 * Settings changed after Build do not affect a column already returned, and each Build call
 * creates a new column object.
 */
using Newtonsoft.Json;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal class GridColumnBuilder<TDataTransferObject, TCell>
    {
        /// <summary>
        /// Kept in expression form because Build parses its text to get the column's bound property
        /// path.
        /// </summary>
        private readonly Expression<Func<TDataTransferObject, TCell>> _propertyExpression;
        private string _propertyName = null;
        /// <summary>
        /// Defaults used when no With... call overrides them are 100 pixels wide, visible,
        /// read-only, not frozen, automatic sort, Fill auto-size and no set alignment.
        /// </summary>
        private int _widthPixel = 100;
        private bool _isVisible = true;
        private bool _isReadOnly = true;
        private bool _IsFrozen = false;
        private DataGridViewColumnSortMode _SortMode = DataGridViewColumnSortMode.Automatic;
        private DataGridViewAutoSizeColumnMode _autoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        private DataGridViewContentAlignment _cellAlignmentInRow = DataGridViewContentAlignment.NotSet;
        /// <summary>
        /// Supplies the combo box items, and only Build reads it, for the Excel column type.
        /// </summary>
        private readonly Func<IEnumerable<TCell>> _cellSelections;

        public DataGridViewColumn Column { get; private set; }
        public Func<TDataTransferObject, string> FieldValueSelector { get; private set; }
        public Func<TDataTransferObject, DataGridViewCell> CustomCellBuilder { get; private set; }
        public Action<TDataTransferObject> BeginEditAction { get; private set; }
        public Func<TDataTransferObject, string, bool> Validator { get; private set; }

        private ReportFormat2 _columnType;
        public ReportFormat2 ColumnType
        {
            get
            {
                return _columnType;
            }

            set
            {
                _columnType = value;
            }
        }

        /// <summary>
        /// At most one of formatter and entitySelector may be given, and passing both throws
        /// ArgumentException. Every selector variant returns an empty string for a null row. It
        /// also catches a NullReferenceException by logging it with the serialized expression and
        /// returning an empty string, while other exceptions propagate.
        /// </summary>
        public GridColumnBuilder(Expression<Func<TDataTransferObject, TCell>> valueExpression,
            ReportFormat2 columnType = ReportFormat2.Pdf, Func<TCell, string> formatter = null,
            Func<TDataTransferObject, string> entitySelector = null, Func<TDataTransferObject, DataGridViewCell> customCell = null,
            Func<IEnumerable<TCell>> cellSelections = null)
        {
            _propertyExpression = valueExpression;
            CustomCellBuilder = customCell;
            // Compiled once here, so each selector call runs a delegate rather than re-evaluating
            // the expression tree.
            Func<TDataTransferObject, TCell> propertyGetter = EvaluateConstant(valueExpression);

            if (formatter != null && entitySelector != null)
                throw new ArgumentException("Should have one of: cellValueSelect or fieldSelector delegates!");
            else if (formatter != null)
                FieldValueSelector = (T) =>
                {
                    try
                    {
                        if (Object.Equals(T, null))
                        {
                            return string.Empty;
                        }
                        TCell cellValue = propertyGetter(T);
                        return Object.Equals(cellValue, null) ? string.Empty : formatter(cellValue);
                    }
                    catch (NullReferenceException ex)
                    {
                        LISLogger.WriteErrorLog(ex, string.Format("Value {0} is Invalid for {1}", T, JsonConvert.SerializeObject(valueExpression)));
                    }
                    return string.Empty;
                };
            else if (entitySelector != null)
                FieldValueSelector = (T) =>
                {
                    try
                    {
                        if (T == null)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return entitySelector(T);
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        LISLogger.WriteErrorLog(ex, string.Format("Value {0} is Invalid for {1}", T, JsonConvert.SerializeObject(valueExpression)));
                    }
                    return string.Empty;
                };
            else
                FieldValueSelector = (T) =>
                {
                    try
                    {
                        if (Object.Equals(T, null))
                        {
                            return string.Empty;
                        }
                        TCell cellValue = propertyGetter(T);
                        return Object.Equals(cellValue, null) ? string.Empty : cellValue.ToString();
                    }
                    catch (NullReferenceException ex)
                    {
                        LISLogger.WriteErrorLog(ex, string.Format("Value {0} is Invalid for {1}", T, JsonConvert.SerializeObject(valueExpression)));
                    }
                    return string.Empty;
                };

            ColumnType = columnType;

            _cellSelections = cellSelections;
        }

        public GridColumnBuilder<TDataTransferObject, TCell> WithHeaderText(string name)
        {
            _propertyName = name;
            return this;
        }

        public GridColumnBuilder<TDataTransferObject, TCell> WithVisible(bool visibility)
        {
            _isVisible = visibility;
            return this;
        }

        public GridColumnBuilder<TDataTransferObject, TCell> WithReadOnly(bool isReadonly)
        {
            _isReadOnly = isReadonly;
            return this;
        }

        public GridColumnBuilder<TDataTransferObject, TCell> WithFrozen(bool isFrozen)
        {
            _IsFrozen = isFrozen;
            return this;
        }

        public GridColumnBuilder<TDataTransferObject, TCell> WithSortable(bool isSortable)
        {
            // False maps to NotSortable, and true restores the default Automatic mode.
            _SortMode = isSortable == true ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            return this;
        }

        public GridColumnBuilder<TDataTransferObject, TCell> WithAutoSize(DataGridViewAutoSizeColumnMode autoSizeMode)
        {
            _autoSizeMode = autoSizeMode;
            return this;
        }

        public GridColumnBuilder<TDataTransferObject, TCell> WithAlignment(DataGridViewContentAlignment cellAlignmentInRow)
        {
            _cellAlignmentInRow = cellAlignmentInRow;
            return this;
        }

        public GridColumnBuilder<TDataTransferObject, TCell> WithWidth(int widthPixel)
        {
            _widthPixel = widthPixel;
            return this;
        }

        public DataGridViewColumn Build()
        {
            // Derives the bound path from the lambda text. For x => x.Patient.Name the body is
            // "x.Patient.Name", and skipping the parameter name plus its dot leaves
            // "Patient.Name". A lambda returning its own parameter (x => x) has a body no longer
            // than the name, which gives an empty path.
            string propName = _propertyExpression.Body.ToString();
            propName = propName.Length > _propertyExpression.Parameters[0].Name.Length ? propName.Substring(_propertyExpression.Parameters[0].Name.Length + 1) : string.Empty;

            // Without an explicit header, the first path segment is used, so "Patient.Name" yields
            // a header built from "Patient" through FormatCamelCase.
            if (string.IsNullOrEmpty(_propertyName))
            {
                _propertyName = propName.Contains('.') ? propName.Substring(0, propName.IndexOf('.')).FormatCamelCase() : propName.FormatCamelCase();
            }

            // The header text doubles as a property lookup on the row type. If a property of that
            // name exists, its DisplayAttribute Name wins, and otherwise the name is split with
            // SplitCamelCase. A header that matches no property is kept as is.
            System.Reflection.PropertyInfo property = typeof(TDataTransferObject).GetProperty(_propertyName);
            if (property != null)
            {
                var attribute = (DisplayAttribute)property.GetCustomAttributes(typeof(DisplayAttribute), true).FirstOrDefault();
                _propertyName = attribute != null ? attribute.Name : WinFormsHelpers.SplitCamelCase(_propertyName);
            }

            // Pdf and Csv both give plain text box columns and Excel gives a flat combo box. Html
            // throws NotSupportedException, and any other value throws
            // ArgumentOutOfRangeException.
            switch (ColumnType)
            {
                case ReportFormat2.Pdf:
                    this.Column = new DataGridViewTextBoxColumn();
                    break;

                case ReportFormat2.Csv:
                    this.Column = new DataGridViewTextBoxColumn();
                    break;

                case ReportFormat2.Excel:
                    this.Column = new DataGridViewComboBoxColumn()
                    {
                        FlatStyle = FlatStyle.Flat
                    };
                    // Requires the constructor to have received cellSelections. The item list is
                    // fetched once per Build, so later changes to its source do not reach this
                    // column.
                    foreach (var item in _cellSelections())
                    {
                        int index = ((DataGridViewComboBoxColumn) this.Column).Items.Add(item);
                    }
                    break;

                case ReportFormat2.Html:
                    throw new NotSupportedException();

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // DataPropertyName and Name keep the full dotted path, while HeaderText gets the
            // friendly label computed above.
            this.Column.DataPropertyName = propName;
            this.Column.HeaderText = _propertyName;
            this.Column.Name = propName;
            this.Column.Visible = _isVisible;
            this.Column.ReadOnly = _isReadOnly;
            this.Column.SortMode = _SortMode;
            this.Column.AutoSizeMode = _autoSizeMode;
            this.Column.Frozen = _IsFrozen;
            this.Column.Width = _widthPixel;
            this.Column.DefaultCellStyle.Alignment = _cellAlignmentInRow;

            return Column;
        }

        /// <summary>
        /// Rewrites the expression with NullGuardVisitor before compiling, so the getter used by
        /// the formatter and default selectors runs on the visited tree, not the original lambda.
        /// </summary>
        private static Func<TDataTransferObject, TCell> EvaluateConstant(Expression<Func<TDataTransferObject, TCell>> expression)
        {
            var nullGuardVisitor = new NullGuardVisitor();

            var visitedExpression = (Expression<Func<TDataTransferObject, TCell>>) nullGuardVisitor.VisitExpression(expression);

            return visitedExpression.Compile();
        }
    }
}
