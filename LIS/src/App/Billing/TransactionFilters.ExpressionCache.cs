/*
 * Holds a shared delegate field that merges two predicate expressions over vwTransactions into
 * one, plus a two-value filter mode enum.
 */
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace App.Billing {
    internal partial class TransactionFilters : GridForm {
        private static class ExpressionCache {
            /// <summary>
            /// Static with no initializer, so it is null until assigned and is shared by every
            /// TransactionFilters instance.
            /// </summary>
            public static System.Func<System.Linq.Expressions.Expression<System.Func<vwTransactions, bool>>, System.Linq.Expressions.Expression<System.Func<vwTransactions, bool>>, System.Linq.Expressions.Expression<System.Func<vwTransactions, bool>>> CombineFilters;
        }
        internal enum FilterMode {
            All = 0,
            Any = 1,
        }
    }
}
