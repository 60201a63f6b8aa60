/*
 * Turns the current values of WinForms and DevExpress filter controls into LINQ expression
 * predicates over a row type. Each filter keeps a control, a property-selector expression and a
 * delegate that reads the filter value from the control. Reading Predicate re-reads the control
 * and rebuilds the expression each time. ControlFilter2 builds equality, substring, nullable,
 * enum-flag or date tests, ContainsFilter2 builds an in-list test, and RangeFilter2 builds an
 * inclusive between test. A null predicate means the control holds no usable value, so the filter
 * is to be left out; ControlFilter2 also produces a label text for an active filter.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.Patient;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects;
using RestSharp.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Utils;



namespace App.Billing
{
    #region Right Value Type Check Logic Here

    /// <summary>
    /// Filter comparing a property with the value of a control
    /// </summary>
    class ControlFilter2<T, TProperty, TControl>
        where T : LISDTO
        where TControl : Control
    {
        /// <summary>
        /// The control whose current state is read each time Predicate or DisplayText is evaluated.
        /// </summary>
        private readonly TControl _control;
        /// <summary>
        /// Selector for the row property being filtered; its body and parameter are reused directly
        /// in the built predicate.
        /// </summary>
        private readonly Expression<Func<T, TProperty>> _expression;
        /// <summary>
        /// Reads the filter value out of the control, so one filter class can serve any control
        /// type.
        /// </summary>
        private readonly Func<TControl, TProperty> _controlProperty;

        /// <summary>
        /// Constructor for a certain type 
        /// </summary>
        /// <param name="control">Filter control</param>
        /// <param name="expression">Filter field</param>
        /// <param name="customControlProperty">Filter value</param>
        public ControlFilter2(
            TControl control,
            Expression<Func<T, TProperty>> expression,
            Func<TControl, TProperty> customControlProperty)
        {
            _control = control;
            _expression = expression;
            _controlProperty = customControlProperty;

        }

        /// <summary>
        /// Not cached: each get reads the control again, so the predicate reflects the control's
        /// value at that moment.
        /// </summary>
        public Expression<Func<T, bool>> Predicate => BuildPredicate(this._controlProperty(this._control), _expression);

        /// <summary>
        /// Picks the first matching case in order; the string-substring case comes before the
        /// generic equality cases, so order matters. Returns null whenever the value type and
        /// property type do not line up, instead of throwing.
        /// </summary>
        public Expression<Func<T, bool>> BuildPredicate(object value, Expression<Func<T, TProperty>> expression)
        {
            if (!CanCreateExpression(value)) return null;

            Expression body;
            // Free-text string controls match by substring; ComboBox strings skip this case and
            // fall through to the exact trimmed match further down.
            if (typeof(TProperty) == typeof(string)&&
                !(_control is ComboBox))
            {
                // Example: " abc " becomes "abc", giving x => x.Prop != null &&
                // x.Prop.Contains("abc"). A whitespace-only text passes CanCreateExpression and
                // turns into Contains(""), which matches every non-null value.
                var val = (value as string)?.Trim() ?? string.Empty;
                
                // The null check comes first and AndAlso short-circuits, so Contains is never
                // called on a null property.
                body = Expression.AndAlso(Expression.NotEqual(expression.Body, Expression.Constant(null)), Expression.Call(expression.Body, typeof(string).GetMethod("Contains"), Expression.Constant(val)));


            }
            else if (typeof(TProperty) == typeof(DateTime?) && DateTime.TryParse(value.ToString(), out var date))
            {
                // Exact DateTime equality, including the time part; rows with no date are excluded
                // through HasValue.
                body = Expression.AndAlso(Expression.Property(expression.Body, "HasValue"), Expression.Equal(Expression.Property(expression.Body, "Value"), Expression.Constant(date)));
            }
            else if (value.GetType().IsGenericType &&
                value.GetType().GetGenericTypeDefinition() == typeof(Nullable<>) &&
                value.GetType().GetGenericArguments().Contains(typeof(TProperty)))
            {
                body = Expression.Equal(Expression.Property(expression.Body, "Value"), Expression.Constant(value));
            }
            else if (typeof(TProperty).IsGenericType &&
               typeof(TProperty).GetGenericTypeDefinition() == typeof(Nullable<>) &&
               typeof(TProperty).GetGenericArguments().Contains(value.GetType()))
            {
                // Handles a nullable property compared with a plain value, e.g. TProperty int?
                // with value 5 gives x => x.Prop.HasValue && x.Prop.Value == 5.
                body = Expression.AndAlso(Expression.Property(expression.Body, "HasValue"), Expression.Equal(Expression.Property(expression.Body, "Value"), Expression.Constant(value)));
            }

            else if (value.GetType().IsEnum)
            {
                // For a Flags enum whose value is named "Unknown", the property matches when all
                // of its bits are contained in the filter value. Example: filter bits 0110,
                // property 0100 gives 0100 & 0110 = 0100, which matches; property 1000 gives 0,
                // which does not. A property of 0 always matches.
                if (value.ToString() == "Unknown" && value.GetType().GetAttribute<FlagsAttribute>() != null)
                {
                    var valueExplicit = (int)value;
                    var tempUnary = Expression.Convert(expression.Body, typeof(int));
                    body = Expression.Equal(Expression.And(Expression.Constant(valueExplicit), tempUnary), tempUnary);
                }
                else if (value.ToString() == "All" || (int)value == -1)
                {
                    return null;
                }
                else
                {
                    body = Expression.Equal(expression.Body, Expression.Constant(value));
                }
            }
            else if (value is string && typeof(TProperty) == typeof(string))
            {
                // Reached for ComboBox string values, which are matched exactly after trimming.
                var val = ((string)value).Trim();
                body = Expression.Equal(expression.Body, Expression.Constant(val));
            }
            else if (value is string && typeof(TProperty) == typeof(DateTime))
            {
                // A text that does not parse as a date drops the filter rather than failing.
                if (DateTime.TryParse(value.ToString(), out var stringDate))
                {
                    body = Expression.Equal(expression.Body, Expression.Constant(stringDate));
                }
                else
                {
                    return null;
                }
            }
            else if (value.GetType() == typeof(TProperty))
            {
                // Fallback for any other value whose runtime type equals the property type.
                body = Expression.Equal(expression.Body, Expression.Constant(value));
            }
            else
            {
                return null;
            }



            // Reusing the selector's own parameters keeps the body bound to the same lambda
            // parameter.
            return Expression.Lambda<Func<T, bool>>(body, expression.Parameters);
        }

        /// <summary>
        /// Verification of filtering conditions
        /// </summary>
        /// <param name="value">Filter value</param>
        /// <returns></returns>
        private bool CanCreateExpression(object value)
        {
            if (typeof(TProperty).FullName.Contains("Nullable") && value == null)
            {
                return false;
            }

            if (value == null) return false;
            // Only the exact empty string is rejected here; whitespace still gets through.
            if (typeof(TProperty) == typeof(string) && value.Equals(string.Empty))
            {
                return false;
            }
            // An unchecked or indeterminate box means "no filter", not "filter for false"; -1 is
            // treated as an unset value.
            if (_control is CheckBox cbx && (cbx.CheckState == CheckState.Indeterminate
                                            || cbx.CheckState == CheckState.Unchecked
                                            || value.Equals(-1)))
            {
                return false;
            }

            // Applies the same rule to the DevExpress CheckEdit.
            if (_control is CheckEdit cbx2 && (cbx2.CheckState == CheckState.Indeterminate
                                              || cbx2.CheckState == CheckState.Unchecked
                                              || value.Equals(-1)))
            {
                return false;
            }

            if (_control is ComboBox && (value.Equals(-1) || value.ToString() == "All"))
            {
                return false;
            }

            // A value below the control's Minimum counts as unset. The value's text must parse as
            // an int, otherwise int.Parse throws.
            if (_control is NumericUpDown cboUD && cboUD.Minimum > int.Parse(value?.ToString()))
            {
                return false;
            }

            // A radio button contributes only while it is checked and holds a non-negative value.
            if (_control is RadioButton rbn)
            {
                if (!rbn.Checked)
                {
                    return false;
                }

                if (value.Equals(-1))
                {
                    return false;
                }

                // For enum properties, any negative underlying value counts as unset.
                if (typeof(TProperty).IsEnum && (int)value < 0)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Display filter value
        /// </summary>
        public Func<string> DisplayText
        {
            get
            {
                string displayValue = string.Empty; ;
                var value = _controlProperty(_control);
                var valueString = value?.ToString() ?? string.Empty;

                var isCheckBox = _control as CheckBox;
                // Checks a narrower set of "unset" cases than CanCreateExpression; for example,
                // only the indeterminate CheckBox state is tested here.
                if (value == null || (typeof(TProperty) == typeof(string) && value.Equals(string.Empty))
                    || (isCheckBox != null && isCheckBox.CheckState == CheckState.Indeterminate)
                    || (typeof(TProperty).FullName.Contains("Nullable") && value == null)
                    || (_control is ComboBox && (value.Equals(-1))
                                    || (_control is NumericUpDown && (_control as NumericUpDown).Minimum > int.Parse(value.ToString()))))
                {
                    return null;
                }

                // Both the property path string and its display name come from the selector
                // expression.
                var lambdaName = MIVITIX.Core.BusinessLogic.Utils.StringHelpers.GetLambdaName(_expression);       // Filter field
                var entityName = MIVITIX.Core.BusinessLogic.Utils.StringHelpers.GetPropertyDisplayName<T>(lambdaName);           // Filter field name
                // For the address control, known property paths are shown as the selected item
                // text instead of the raw id; any other path keeps the value's ToString.
                if (_control is ExpressAddressControl expressAddressControl)
                {
                    switch (lambdaName)
                    {
                        case "_countryID":
                            valueString = expressAddressControl.GetCountrySeletedText();
                            break;
                        case "_patientCityRef.PatientCPTCityID":
                            valueString = expressAddressControl.GetCitySelectedText();
                            break;
                        case "_patientStateRef.PatientCPTStateID":
                            valueString = expressAddressControl.GetStateSelectedText();
                            break;
                        case "_patientZipCodeRef.PatientCPTZipCodeID":
                            valueString = expressAddressControl.GetZipCodeSeletedText();
                            break;
                    }
                }
                else if (_control is ComboBox)
                {
                    // A ComboBox label shows the visible text, not the underlying value.
                    valueString = _control.Text;
                }
                else if(_control is ExpressBirthDateAge)
                {
                    // The birth-date control's value is shown as a short date string.
                    valueString = ((object)value as DateTime?).Value.ToShortDateString();
                }

                displayValue = $"{entityName}:{valueString}";
                // The string is computed now and captured by the lambda, so the delegate keeps
                // this snapshot even if the control changes later.
                return () => displayValue;
            }
        }
    }









    /// <summary>
    /// BinaryExpression for enumerable IN Type
    /// </summary>
    class ContainsFilter2<T, TProperty, TControl>

        where TControl : Control
    {
        private readonly TControl _control;
        private readonly Expression<Func<T, TProperty>> _expression;
        private readonly Func<TControl, IEnumerable<TProperty>> _controlProperty;

        /// <summary>
        /// Constructor for a collection type
        /// </summary>
        public ContainsFilter2(
            Expression<Func<T, TProperty>> expression
            , TControl control
            , Func<TControl, IEnumerable<TProperty>> customControlProperty)
        {
            _control = control;
            _expression = expression;
            _controlProperty = customControlProperty;
        }

        /// <summary>
        /// Collection Type Filtering
        /// </summary>
        public Expression<Func<T, bool>> Predicate
        {
            get
            {
                // Copying into a List fixes the selected items at the moment of the get; an empty
                // selection means no filter, so null is returned.
                var innerCollections = new List<TProperty>(this._controlProperty(this._control));
                if (!innerCollections.Any()) return null;
                // Contains is looked up on ICollection<TProperty>, which the List constant
                // implements, so the call binds through the interface method.
                var containsMethod = typeof(ICollection<TProperty>).GetMethod("Contains", new[] { typeof(TProperty) });
                return Expression.Lambda<Func<T, bool>>(
                    Expression.Call(
                        Expression.Constant(innerCollections),
                        containsMethod,
                        new Expression[] { _expression.Body }),
                    _expression.Parameters);
            }
        }
    }
    #endregion






    /// <summary>
    /// Builds an inclusive range test, lower &lt;= property &lt;= upper, from two controls that are
    /// read with the same delegate. DateTimeSqlRange.MinValue, int.MinValue and "" mark an unset
    /// bound.
    /// </summary>
    class RangeFilter2<T, TProperty, TControl>
        where TProperty : IComparable
        where TControl : Control
    {


        private readonly TControl _control1;
        private readonly TControl _control2;
        private readonly Expression<Func<T, TProperty>> _expression;
        private readonly Func<TControl, TProperty> _controlProperty;
        /// <summary>
        /// Replacement bounds for empty string inputs; they default to "".
        /// </summary>
        private readonly string minValue = "";
        private readonly string maxValue = "";

        /// <summary>
        /// Constructor for between type
        /// <para>Name:within</para>
        /// </summary>
        /// <param name="control1">Minimum Value Filter Control</param>
        /// <param name="control2">Maximum Filter Controls</param>
        /// <param name="expression">Filter field</param>
        /// <param name="customControlProperty">Filter value</param>
        /// <param name="minValueReplace">Value used when the minimum filter control gives an empty string</param>
        /// <param name="maxValueReplace">Value used when the maximum filter control gives an empty string</param>
        public RangeFilter2(
            TControl control1,
            TControl control2,
            Expression<Func<T, TProperty>> expression,
        Func<TControl, TProperty> customControlProperty,
            string minValueReplace = "",
            string maxValueReplace = "")
        {
            _control1 = control1;
            _control2 = control2;
            _expression = expression;
            _controlProperty = customControlProperty;
            minValue = minValueReplace;
            maxValue = maxValueReplace;
        }

        /// <summary>
        /// Between type filtering
        /// </summary>
        public Expression<Func<T, bool>> Predicate
        {

            get
            {
                var val1 = (IComparable)_controlProperty(_control1);
                var val2 = (IComparable)_controlProperty(_control2);
                // When both bounds are unset, there is no filter and null is returned.
                if (val1 is DateTime && (DateTime)val1 == DateTimeSqlRange.MinValue && val2 is DateTime && (DateTime)val2 == DateTimeSqlRange.MinValue
                    || val1 is int && (int)val1 == int.MinValue && (int)val2 == int.MinValue
                    || val1 is string && (string)val1 == "" && (string)val2 == "")
                {
                    return null;
                }
                else
                {
                    if (val1 is DateTime)
                    {
                        var dateTime = (DateTime)val1;
                        if (dateTime == DateTimeSqlRange.MinValue)
                        {
                            // An unset lower date is moved one second past
                            // DateTimeSqlRange.MinValue. An unset lower int stays at int.MinValue,
                            // which already admits every value.
                            val1 = DateTimeSqlRange.MinValue.AddSeconds(1);
                        }
                    }
                    if (val1 is string)
                    {
                        if (string.IsNullOrEmpty((string)val1))
                        {
                            val1 = minValue;
                        }
                    }
                    if (val2 is DateTime)
                    {
                        var dateTime = (DateTime)val2;
                        if (dateTime == DateTimeSqlRange.MinValue)
                        {
                            // An unset upper bound is widened to the type's maximum, so the range
                            // is open above.
                            val2 = DateTime.MaxValue;
                        }
                    }
                    if ((val2 as int?) == int.MinValue) val2 = int.MaxValue;
                    if (val2 is string)
                    {
                        if (string.IsNullOrEmpty((string)val2))
                        {
                            // With the default "" as the upper replacement, the check
                            // upper.CompareTo(prop) >= 0 passes only for values that sort no later
                            // than "". Callers therefore pass maxValueReplace to leave the upper
                            // end open.
                            val2 = maxValue;
                        }
                    }

                    // The result is x => lower.CompareTo(x.Prop) <= 0 && upper.CompareTo(x.Prop)
                    // >= 0. Example: bounds 10 and 20 with property 15 give -1 <= 0 and 1 >= 0, so
                    // it matches; property 25 fails the upper test.
                    var methodCompareTo = typeof(TProperty).GetMethod("CompareTo", new[] { typeof(TProperty) });
                    return Expression.Lambda<Func<T, bool>>(
                      Expression.AndAlso(
                          Expression.LessThanOrEqual(
                            Expression.Call(
                                Expression.Constant(val1),
                                methodCompareTo,
                                _expression.Body)
                               , Expression.Constant(0)
                              ),
                          Expression.GreaterThanOrEqual(
                            Expression.Call(
                                Expression.Constant(val2),
                                methodCompareTo,
                                _expression.Body)
                                 , Expression.Constant(0))
                       ),
                      _expression.Parameters);
                }

            }
        }

    }
}
