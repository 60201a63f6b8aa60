using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Archive.Repository
{
    /// <summary>
    /// Class that provides RepositoryHelpers
    /// </summary>
    public static class RepositoryHelpers
    {
        /// <summary>
        /// This extension method does not exist in IRepository
        /// and is especially intented to filter queries
        /// in a highly modular way.
        /// <para>
        /// Extension does implicit casting on IEnumerable so you are not
        /// restricted to pass arrays of filtes.
        /// </para>
        /// </summary>
        /// <typeparam name="T">IubclassOfLISObject</typeparam>
        /// <param name="query">typical IQueryable</param>
        /// <param name="filters">typical Expression</param>
        /// <returns></returns>
        [Obsolete("This wont be used anymore.")]
        public static IQueryable<T> Where<T>(this IQueryable<T> query, IEnumerable<Expression<Func<T, bool>>> filters)
        {
            // Filters are chained with Where one after another, so together they act as a logical
            // AND. An empty sequence returns the query unchanged.
            foreach (var filter in filters)
            {
                // Null entries are skipped, which lets callers pass optional filters without
                // checking them first.
                if (filter != null)
                {
                    query = query.Where(filter);
                }
            }
            return query;
        }
    }
}
