/*
 * Gathers filters for one entity type through fluent calls that each return the same builder.
 * Builders and FieldNames stay parallel: every filter added appends one entry to each, so
 * FieldNames[i] labels Builders[i]. Expression and Arguments are extra state that callers set or
 * extend. The builder only stores these items; combining the filters happens elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.Domain.Data.Entities;
using LIS.Utils.DateTimes;

namespace App.Billing
{
    internal class QueryBuilder<TEntity>
      where TEntity : LISEntity
    {
        private List<IFilterControl<TEntity>> builders;

        private List<String> fieldNames;

        private Expression expression;

        private List<Object> argumenst;

        public QueryBuilder()
        {
            Builders = new List<IFilterControl<TEntity>>();
            FieldNames = new List<String>();
            Arguments = new List<Object>();
        }

        public List<IFilterControl<TEntity>> Builders
        {
            get { return builders; }
            private set { builders = value; }
        }

        public List<String> FieldNames
        {
            get { return fieldNames; }
            private set { fieldNames = value; }
        }

        public Expression Expression
        {
            get { return expression; }
            set { expression = value; }
        }

        public List<Object> Arguments
        {
            get { return argumenst; }
            set { argumenst = value; }
        }

        /// <summary>
        /// Always creates the filter with ignoreEmpty and directComparison left false. An empty
        /// control value therefore still produces an equality predicate.
        /// </summary>
        public QueryBuilder<TEntity> AddControlFilter<TValue, TControl>(Expression<Func<TEntity, TValue>> selector, TControl control, Func<TControl, TValue> valueSelector, String fieldName)
            where TControl : Control
        {
            var builder = new ControlFilter4<TEntity, TValue, TControl>(selector, control, valueSelector);

            Builders.Add(builder);
            FieldNames.Add(fieldName);

            return this;
        }

        public QueryBuilder<TEntity> AddValueFilter<TValue>(Expression<Func<TEntity, TValue>> selector, TValue value, String fieldName)
        {
            // Wraps a fixed value in a new, unparented Control whose reader ignores the control.
            // The value captured here is the one every later Filter read returns.
            return AddControlFilter<TValue, Control>(selector, new Control(), control => value, fieldName);
        }

        /// <summary>
        /// Appends to the current list; AddRange throws ArgumentNullException if arguments is null.
        /// </summary>
        public QueryBuilder<TEntity> AddArguments(IEnumerable<Object> arguments)
        {
            Arguments.AddRange(arguments);
            return this;
        }
    }
}
