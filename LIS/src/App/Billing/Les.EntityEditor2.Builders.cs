using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using LinqKit;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem>
    {
        /// <summary>
        /// State of BindTextEdits: the name and code editors, their fields and the one text filter
        /// over both.
        /// </summary>
        private sealed class BindingContext
        {
            public AdvancedTextEdit NameEditor;
            public AdvancedTextEdit CodeEditor;
            public Expression<Func<TModel, string>> NameSelectorExpression;
            public Expression<Func<TModel, string>> CodeSelectorExpression;
            public TextRangeFilter<TModel> FilterHolder;

            internal Expression<Func<TModel, bool>> GetWhereFilter() => FilterHolder.Filter;

            internal Func<string> GetNameSelector() => () => NameEditor.Text;

            internal Func<string> GetCodeSelector() => () => CodeEditor.Text;
        }

        /// <summary>
        /// A control-bound condition that applies only while ControlPredicate (when given) holds
        /// for the control.
        /// </summary>
        private class ConditionalFilterBuilder<TValue, TControl> where TControl : Control
        {
            public Func<TControl, bool> ControlPredicate;
            public TControl TargetControl;
            public ControlFilter2<TModel, TValue, TControl> ControlSelector;

            protected bool Applies => ControlPredicate == null || ControlPredicate(TargetControl);

            internal virtual Expression<Func<TModel, bool>> GetWhereFilter() => Applies ? ControlSelector.Predicate : null;
        }

        /// <summary>
        /// As ConditionalFilterBuilder, matching either the value field or the linked items; a
        /// side that yields no condition is left out.
        /// </summary>
        private sealed class ConditionalOrBuilder<TValue, TLinkedEntity, TControl> : ConditionalFilterBuilder<TValue, TControl>
            where TControl : Control
        {
            public ControlFilter<TModel, TLinkedEntity, TControl> ControlMapperField;

            internal override Expression<Func<TModel, bool>> GetWhereFilter()
            {
                if (!Applies)
                {
                    return null;
                }
                var valueFilter = ControlSelector.Predicate;
                var linkedFilter = ControlMapperField.Filter;
                if (valueFilter == null || linkedFilter == null)
                {
                    return valueFilter ?? linkedFilter;
                }
                return valueFilter.Or(linkedFilter);
            }
        }
    }
}
