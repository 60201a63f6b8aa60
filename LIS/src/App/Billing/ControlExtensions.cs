/*
 * Extension helpers for WinForms and editor controls. The three SetMaxLength overloads and
 * CheckMaxLength share one flow: SplitPropertyPath turns a lambda body such as x.Address.City into
 * property names, and each name is resolved by reflection, starting at TEntity and moving down the
 * chain. The last property's MaxLengthAttribute then sets the control's limit, or 100 when the
 * attribute is absent. The other methods walk the Parent chain to the nearest Form or UserControl,
 * store nullable decimals in a NumericUpDown by treating empty text as null, select grid rows by
 * index, and move controls into and out of a search mode.
 */
using System;
using System.Linq;

namespace App.Billing
{
    internal static class ControlExtensions
    {
        /// <summary>
        /// Any failure while resolving the path is logged and rethrown as InvalidOperationException
        /// with a resource message. For example, an unknown name makes GetProperty return null, and
        /// reading PropertyType then throws. The control is only changed after resolution succeeds.
        /// </summary>
        internal static void SetMaxLength<TEntity>(this System.Windows.Forms.TextBoxBase control, System.Linq.Expressions.Expression<System.Func<TEntity, string>> propertyExpression) where TEntity : MIVITIX.Core.Domain.Data.Entities.LISEntity
        {
            object[] maxLengthAttributes;
            try
            {
                var fieldNames = SplitPropertyPath(propertyExpression.Body.ToString());
                var type = typeof(TEntity);
                System.Reflection.PropertyInfo propertyInfo = null;
                // Each name is resolved on the previous property's type, so for x.Address.City the
                // loop ends holding the City property of Address's type.
                foreach (var name in fieldNames)
                {
                    propertyInfo = type.GetProperty(name);
                    type = propertyInfo.PropertyType;
                }
                // Inherited attributes are included, and only the first MaxLengthAttribute found
                // is used.
                maxLengthAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.MaxLengthAttribute), true);
            }
            catch (System.Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                throw new InvalidOperationException(ResourceStrings.GetString2(12859));
            }

            // Without the attribute, the limit falls back to 100 characters.
            control.MaxLength = maxLengthAttributes.Length != 0 ? ((System.ComponentModel.DataAnnotations.MaxLengthAttribute)maxLengthAttributes[0]).Length : 100;
        }
        /// <summary>
        /// Same resolution as the TextBoxBase overload, but the limit goes to the editor's
        /// Properties.MaxLength.
        /// </summary>
        internal static void SetMaxLength<TEntity>(this LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit control, System.Linq.Expressions.Expression<System.Func<TEntity, string>> propertyExpression) where TEntity : MIVITIX.Core.Domain.Data.Entities.LISEntity
        {
            object[] maxLengthAttributes;
            try
            {
                var fieldNames = SplitPropertyPath(propertyExpression.Body.ToString());
                var type = typeof(TEntity);
                System.Reflection.PropertyInfo propertyInfo = null;
                foreach (var name in fieldNames)
                {
                    propertyInfo = type.GetProperty(name);
                    type = propertyInfo.PropertyType;
                }
                maxLengthAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.MaxLengthAttribute), true);
            }
            catch (System.Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                throw new InvalidOperationException(ResourceStrings.GetString2(12859));
            }

            control.Properties.MaxLength = maxLengthAttributes.Length != 0 ? ((System.ComponentModel.DataAnnotations.MaxLengthAttribute)maxLengthAttributes[0]).Length : 100;
        }
        /// <summary>
        /// MemoEdit version of the same flow, also writing Properties.MaxLength.
        /// </summary>
        internal static void SetMaxLength<TEntity>(this DevExpress.XtraEditors.MemoEdit control, System.Linq.Expressions.Expression<System.Func<TEntity, string>> propertyExpression) where TEntity : MIVITIX.Core.Domain.Data.Entities.LISEntity
        {
            object[] maxLengthAttributes;
            try
            {
                var fieldNames = SplitPropertyPath(propertyExpression.Body.ToString());
                var type = typeof(TEntity);
                System.Reflection.PropertyInfo propertyInfo = null;
                foreach (var name in fieldNames)
                {
                    propertyInfo = type.GetProperty(name);
                    type = propertyInfo.PropertyType;
                }
                maxLengthAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.MaxLengthAttribute), true);
            }
            catch (System.Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                throw new InvalidOperationException(ResourceStrings.GetString2(12859));
            }

            control.Properties.MaxLength = maxLengthAttributes.Length != 0 ? ((System.ComponentModel.DataAnnotations.MaxLengthAttribute)maxLengthAttributes[0]).Length : 100;
        }

        /// <summary>
        /// Only checks that the property path resolves, throwing InvalidOperationException if it
        /// does not. The attributes are read, but the control is left unchanged and nothing is
        /// logged.
        /// </summary>
        internal static void CheckMaxLength<TEntity>(this LIS.Express.Controls.ExpressCommentPanel control, System.Linq.Expressions.Expression<System.Func<TEntity, string>> propertyExpression) where TEntity : MIVITIX.Core.Domain.Data.Entities.LISEntity
        {
            try
            {
                var fieldNames = SplitPropertyPath(propertyExpression.Body.ToString());
                var type = typeof(TEntity);
                System.Reflection.PropertyInfo propertyInfo = null;
                foreach (var name in fieldNames)
                {
                    propertyInfo = type.GetProperty(name);
                    type = propertyInfo.PropertyType;
                }
                var maxLengthAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.MaxLengthAttribute), true);
            }
            catch (System.Exception)
            {
                throw new InvalidOperationException(ResourceStrings.GetString2(12859));
            }
        }

        /// <summary>
        /// Splits the body's text on dots and drops the leading parameter name, so "x.Name" gives
        /// ["Name"]. A body of two or fewer characters, or one with no dot, throws
        /// InvalidOperationException.
        /// </summary>
        internal static string[] SplitPropertyPath(string expressionBody)
        {
            if (expressionBody.Length > 2)
            {
                var strFieldNames = expressionBody.Split('.');
                if (strFieldNames.Length < 2)
                {
                    throw new InvalidOperationException(ResourceStrings.GetString2(12962));
                }
                return (SkipFirstSegment(strFieldNames));
            }
            throw new InvalidOperationException(ResourceStrings.GetString2(12962));
        }

        /// <summary>
        /// Copies every element except the first into a new array of length n-1, so a one-element
        /// array gives an empty array. SplitPropertyPath only calls it with at least two elements.
        /// </summary>
        internal static string[] SkipFirstSegment(string[] segments)
        {
            var remainingSegments = new string[segments.Length - 1];
            for (var i = 0; i < remainingSegments.Length; i++)
            {
                remainingSegments[i] = segments[i + 1];
            }

            return remainingSegments;
        }

        /// <summary>
        /// The control itself is checked first, then each Parent in turn. Returns null when the
        /// chain holds no Form, for example for a control not yet placed on one.
        /// </summary>
        internal static System.Windows.Forms.Form FindParentForm(this System.Windows.Forms.Control control)
        {
            for (var current = control; current != null; current = current.Parent)
            {
                if (current is System.Windows.Forms.Form)
                {
                    return current as System.Windows.Forms.Form;
                }
            }
            return null;
        }

        /// <summary>
        /// Same walk as FindParentForm, stopping at the first UserControl, which may be the control
        /// itself.
        /// </summary>
        internal static System.Windows.Forms.UserControl FindParentUserControl(this System.Windows.Forms.Control control)
        {
            for (var current = control; current != null; current = current.Parent)
            {
                if (current is System.Windows.Forms.UserControl)
                {
                    return current as System.Windows.Forms.UserControl;
                }
            }
            return null;
        }

        /// <summary>
        /// Null is stored as Value zero with cleared text, which GetNullableValue reads back as
        /// null. Setting Value throws if the value is outside Minimum..Maximum, including zero for
        /// null when Minimum is above zero.
        /// </summary>
        internal static void SetNullableValue(this System.Windows.Forms.NumericUpDown upDown, decimal? value)
        {
            if ((!value.HasValue))
            {
                upDown.Value = decimal.Zero;
                upDown.ResetText();
                return;
            }
            upDown.Value = value.Value;
            upDown.Text = (value.Value.ToString());
        }

        internal static decimal? GetNullableValue(this System.Windows.Forms.NumericUpDown upDown)
        {
            // Empty text means no value, whatever Value holds.
            if ((string.IsNullOrEmpty(upDown.Text))) { return null; } return upDown.Value;
        }

        internal static void ClearValue(this System.Windows.Forms.NumericUpDown upDown)
        {
            ControlExtensions.SetNullableValue(upDown, null); return;
        }

        /// <summary>
        /// Indexes at or past Rows.Count are skipped. Rows that are already selected stay selected,
        /// because nothing is deselected first.
        /// </summary>
        internal static void SelectRows(this System.Windows.Forms.DataGridView grid, System.Collections.Generic.List<int> rowIndexes)
        {
            foreach (var index in rowIndexes.Where(rowIndex => rowIndex < grid.Rows.Count))
            {
                grid.Rows[index].Selected = true;
            }
        }
        /// <summary>
        /// A control that implements ISearchModeToggle and is not IgnoredOnSearch enters its own
        /// search mode. Every other control, including an ignored toggle, is disabled.
        /// </summary>
        internal static void EnterSearchMode(this System.Windows.Forms.Control control)
        {
            var toggle = control as ISearchModeToggle;
            if (toggle != null && !toggle.IgnoredOnSearch) { toggle.ToSearchMode(); }
            else
            {
                control.Enabled = false;
            }
        }

        /// <summary>
        /// Every control is re-enabled, even one that was disabled before EnterSearchMode; toggles
        /// that take part then cancel search mode.
        /// </summary>
        internal static void ExitSearchMode(this System.Windows.Forms.Control control)
        {
            control.Enabled = true;
            var toggle = control as ISearchModeToggle;
            if (toggle != null && !toggle.IgnoredOnSearch) { toggle.CancelSearchMode(); }
        }
    }
}
