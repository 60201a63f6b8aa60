using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using System.Linq.Expressions;
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class RepositoryHelpers
    {
        /// <summary>
        /// Null filters are skipped; the rest are ANDed in order, and an empty list returns the
        /// query unchanged.
        /// </summary>
        public static IQueryable<T> Where<T>(this IQueryable<T> query, IEnumerable<Expression<Func<T, bool>>> filters) where T : LISEntity
        {
            foreach (Expression<Func<T, bool>> filter in filters)
            {
                if (filter != null)
                    query = query.Where(filter);
            }
            return query;
        }

        /// <summary>
        /// The condition for this extentions is the object 
        /// returned is enabled for any lis transaction.
        /// </summary>
        public static IQueryable<T> GetActives<T>(this IRepository<T> repository) where T : LISEntity
        {
            // The filter stays in the IQueryable, so Entity Framework can translate it to the
            // database query.
            return repository.GetAll().Where(m => m.Active);
        }

        /// <summary>
        /// The condition for this extentions is the object 
        /// returned is disabled for any lis transaction.
        /// </summary>
        public static IQueryable<T> GetInactives<T>(this IRepository<T> repository) where T : LISEntity
        {
            return repository.GetAll().Where(m => !m.Active);
        }
    }
}
