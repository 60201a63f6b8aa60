/*
 * Turns the current value of one WinForms control into a LINQ filter expression over an entity,
 * plus a readable caption such as "Name = value". The constructor pairs the control with a
 * selector lambda that names the entity member and a reader function that pulls the typed value
 * out of the control. Each read of Predicate or Label calls the reader again, so both reflect the
 * control's state at that moment. Both return null when the value counts as unset, which callers
 * can treat as "no filter", though each uses its own tests.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.Patient;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities;
using RestSharp.Extensions;

namespace App.Billing
{
    /// <summary>
    /// TEntity is the queried entity type, TControlPropertyType is both the selected member's type
    /// and the type the reader returns, and TControlType is the concrete control the reader
    /// accepts.
    /// </summary>
    internal class ControlValueFilter<TEntity, TControlPropertyType, TControlType>
        where TEntity : LISEntity
        where TControlType : Control
    {
        private readonly TControlType _control;

        /// <summary>
        /// Its Body becomes the left operand of every comparison BuildPredicate makes, and its
        /// Parameters become the parameters of the resulting lambda.
        /// </summary>
        private readonly
            Expression<System.Func<TEntity,
                TControlPropertyType>>
            _expression;

        /// <summary>
        /// Called on every Predicate or Label read, not once at construction.
        /// </summary>
        private readonly Func<TControlType, TControlPropertyType> _func;

        public ControlValueFilter(TControlType control,
            Expression<System.Func<TEntity, TControlPropertyType>> expression,
            Func<TControlType, TControlPropertyType> func)
        {
            _control = control;
            _expression = expression;
            _func = func;
        }

        public Expression<System.Func<TEntity, bool>> Predicate
        {
            // A new expression is built on every get, so callers should read it after the user has
            // finished editing the control.
            get { return BuildPredicate(_func(_control), _expression); }
        }

        public Func<string> Label
        {
            get
            {
                var value = _func(_control);
                var _valueDsiplay = value != null
                    ? value.ToString()
                    : string.Empty;
                var checkBox = _control as CheckBox;

                // Returns null when the value is null, an empty string, an indeterminate CheckBox,
                // -1 from a ComboBox, or below a NumericUpDown's Minimum. For example, with
                // Minimum 1 and value 0, int.Parse gives 0, 1 > 0 holds, and no caption is
                // produced.
                if ((value == null || typeof(TControlPropertyType).Name == typeof(string).Name && value.Equals("")
                                   || checkBox != null && checkBox.CheckState == CheckState.Indeterminate
                                   || typeof(TControlPropertyType).FullName.Contains("System.Nullable") &&
                                   null == value) || (_control is System.Windows.Forms.ComboBox &&
                                                      value.Equals(-1) || (_control is NumericUpDown &&
                                                                           (_control as NumericUpDown).Minimum >
                                                                           int.Parse(value.ToString()))))
                {
                    return null;
                }

                // The member name taken from the selector is matched against the literal names
                // "Country", "City", "StateID" and "Zip" below.
                var exp = StringHelpers.GetLambdaName(_expression);
                var propName = StringHelpers.GetPropertyDisplayName<TEntity>(exp);

                // For the address control, the display text for those four members comes from the
                // control's own selected-text getters. Any other member name keeps the value's
                // ToString text.
                if (_control as ExpressAddressControl != null)
                {
                    var custctrl = _control as ExpressAddressControl;

                    if (exp ==
                        "Country")
                    {
                        _valueDsiplay = custctrl.GetCountrySeletedText();
                    }

                    if (exp == "City")
                    {
                        _valueDsiplay = custctrl.GetCitySelectedText();
                    }

                    if (exp ==
                        "StateID")
                    {
                        _valueDsiplay = custctrl.GetStateSelectedText();
                    }

                    if (exp == "Zip")
                    {
                        _valueDsiplay = custctrl.GetZipCodeSeletedText();
                    }
                }
                else if (_control is ComboBox)
                {
                    _valueDsiplay =
                        (_control.Text);
                }
                else
                {
                    if (_control as ExpressBirthDateAge != null)
                    {
                        // The null check above ensures value exists; it is printed with the
                        // current culture's short date format.
                        _valueDsiplay = ((object) value as DateTime?).Value.ToShortDateString();
                    }
                }

                // For example, a display name "Status" and display text "Open" give "Status =
                // Open".
                var filterText = string.Format("{0} = {1}", propName, _valueDsiplay);
                // The caption is fixed when Label is read; later edits to the control do not
                // change what this delegate returns.
                return () => filterText;
            }
        }


        /// <summary>
        /// Rejects unset values first, then chooses one comparison from the value's runtime type
        /// and the member type, tried in order. It returns null when the value is rejected or when
        /// no branch matches.
        /// </summary>
        public Expression<System.Func<TEntity, bool>> BuildPredicate(object value,
            Expression<System.Func<TEntity, TControlPropertyType>> expression)
        {
            if (!GetIsValueValid(value))
            {
                return null;
            }
            else
            {
                Expression body;
                DateTime dateTimeParsed;
                // A typed string from any non-ComboBox control becomes a null-guarded substring
                // test on the trimmed text. For example, " ab " becomes member != null And
                // member.Contains("ab").
                if (typeof(TControlPropertyType) == typeof(string) && !(_control is System.Windows.Forms.ComboBox))
                {
                    string text = (value as string)?.Trim() ?? string.Empty;
                    body = Expression.And(
                        Expression.NotEqual(expression.Body, Expression.Constant(null)),
                        Expression.Call(expression.Body, typeof(String).GetMethod("Contains"),
                            Expression.Constant(text)));
                }
                else
                {
                    // For a DateTime? member, the value's text is parsed and compared with
                    // member.Value.Date. The stored time of day is therefore dropped, so any
                    // stored time on the matching day equals a parsed value at midnight.
                    if (typeof(TControlPropertyType) == typeof(DateTime?)
                        && DateTime.TryParse(value.ToString(), out dateTimeParsed))
                    {
                        body = Expression.Equal(
                            Expression.Property(Expression.Property(expression.Body, "Value"), "Date"),
                            Expression.Constant(dateTimeParsed));
                    }
                    else if (value.GetType().IsGenericType
                             && value.GetType().GetGenericTypeDefinition() == typeof(Nullable<>)
                             && value.GetType().GetGenericArguments().Contains(typeof(TControlPropertyType)))
                    {
                        body = Expression.Equal(
                            Expression.Property(expression.Body, "Date"),
                            Expression.Constant(value));
                    }
                    else if (typeof(TControlPropertyType).IsGenericType
                             && typeof(TControlPropertyType).GetGenericTypeDefinition() ==
                             typeof(Nullable<>)
                             && typeof(TControlPropertyType).GetGenericArguments()
                                 .Contains(value.GetType()))
                    {
                        body = Expression.Equal(
                            expression.Body,
                            Expression.Constant(value, typeof(TControlPropertyType)));
                    }
                    else if (value.GetType().IsEnum)
                    {
                        // For a [Flags] enum this builds (value & member) == member, which holds
                        // when every bit set in the member is also set in value. For example, with
                        // value 6, member 2 gives 2 == 2 (match), while member 8 gives 0 != 8 (no
                        // match).
                        if (value.ToString() == "And Flags" &&
                            value.GetType().GetAttribute<System.FlagsAttribute>() != null)
                        {
                            int valueAsInt = (int) value;
                            UnaryExpression property =
                                Expression.Convert(expression.Body, typeof(int));
                            body = Expression.Equal(Expression.And(
                                    Expression.Constant(valueAsInt),
                                    property),
                                property);
                        }
                        else if (value.ToString() == "ALL" || (int) value == -1)
                        {
                            return null;
                        }
                        else
                        {
                            body = Expression.Equal(expression.Body,
                                Expression.Constant(value));
                        }
                    }
                    else if (value is string && typeof(TControlPropertyType) == typeof(string))
                    {
                        string text = ((string) value).Trim();
                        body = Expression.Equal(expression.Body, Expression.Constant(text));
                    }
                    else if (value is string
                             && typeof(TControlPropertyType) == typeof(DateTime)
                             && DateTime.TryParse(value.ToString(), out dateTimeParsed))
                    {
                        body = Expression.Equal(expression.Body, Expression.Constant(dateTimeParsed));
                    }
                    else if (value.GetType() == typeof(TControlPropertyType))
                    {
                        body = Expression.Equal(expression.Body, Expression.Constant(value));
                    }
                    else
                    {
                        return null;
                    }
                }

                // The original parameters are reused so the parameter references inside
                // expression.Body stay bound in the new lambda.
                return Expression.Lambda<Func<TEntity, bool>>(body, expression.Parameters);
            }
        }

        /// <summary>
        /// Returns false when the control's current value should contribute no filter. The tests
        /// run in order and stop at the first rejection.
        /// </summary>
        bool GetIsValueValid(object value)
        {
            var fullname = typeof(TControlPropertyType).FullName;
            if (fullname != null)
            {
                if (fullname.Contains("System.Nullable") && null == value)
                {
                    return false;
                }
            }

            if (null == value)
            {
                return false;
            }

            if (typeof(TControlPropertyType) == typeof(string))
            {
                if (value.Equals(string.Empty))
                {
                    return false;
                }
            }

            CheckBox chck = _control as CheckBox;
            if (chck != null)
            {
                // An unchecked box is rejected as well as an indeterminate one, so a CheckBox can
                // only ever filter for its checked value.
                if (chck.CheckState == CheckState.Indeterminate || chck.CheckState == CheckState.Unchecked ||
                    value.Equals(-1))
                {
                    return false;
                }
            }

            DevExpress.XtraEditors.CheckEdit chckdev = _control as DevExpress.XtraEditors.CheckEdit;
            if (chckdev != null)
            {
                if (chckdev.CheckState == CheckState.Indeterminate || chckdev.CheckState == CheckState.Unchecked ||
                    value.Equals(-1))
                {
                    return false;
                }
            }


            if (_control is System.Windows.Forms.ComboBox)
            {
                if (value.Equals(-1) || value.ToString() == "ALL")
                {
                    return false;
                }
            }

            // The value's text is parsed as an int and compared with Minimum. A value below
            // Minimum means the spinner is unset.
            if (_control is NumericUpDown)
            {
                if ((_control as NumericUpDown).Minimum >
                    int.Parse(value != null ? value.ToString() : null))
                {
                    return false;
                }
            }

            var _radioControl = _control as RadioButton;
            if (_radioControl != null)
            {
                // An unchecked radio button contributes no filter. For enum members, any value
                // below zero is also treated as unset.
                if (!_radioControl.Checked || value.Equals((-1)))
                {
                    return false;
                }

                if (typeof(TControlPropertyType).IsEnum)
                {
                    if ((int) value < 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
