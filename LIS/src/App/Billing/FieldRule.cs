/*
 * Holds settings for a single field rule; nothing here checks or enforces them.
 */
using System;
using System.Linq.Expressions;

namespace App.Billing
{
    internal class FieldRule<TEntity>
    {
        /// <summary>
        /// Stores a factory rather than a predicate, so the predicate is built only when a caller
        /// invokes it.
        /// </summary>
        public Func<Expression<Func<TEntity, Boolean>>> ExistQuery { get; set; }

        public Boolean IgnoreNull { get; set; }

        public String FielName { get; set; }

        public String OwnerMsg { get; set; }

        public Boolean AllowUpdate { get; set; }

        public Boolean Permitted { get; set; }

        public ExportFormat AccionFieldConstraint { get; set; }

        public Expression Expression { get; set; }

        public Boolean Active { get; set; }

        public Object[] Arguments { get; set; }
    }
}
