/*
 * Pairs a condition over a row of type T and a value of type TProperty with an error message
 * string.
 */
using System;

namespace LIS.Controls.DevExpressControls.GridEntity
{
    public class ColumnValidator<T, TProperty>
    {
        public ColumnValidator(Func<T, TProperty, bool> condition, string errorMessage)
        {
            Condition = condition;
            ErrorMessage = errorMessage;
        }

        public Func<T, TProperty, bool> Condition { get; set; }
        public string ErrorMessage { get; set; }
    }
}
