/*
 * Generic service contract for adding, editing, querying and validating LISDTO types. It extends
 * IDisposable, so instances need disposal after use.
 */
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    /// <summary>
    /// Contains common methods used in all entity services.
    /// </summary>
    public interface IBasicOperationService<T> : IDisposable
        where T : LISDTO
    {
        bool Add(T instance);
        bool Edit(T instance);
        bool Edit(IEnumerable<T> instance);
        IQueryable<T> GetAll();
        /// <summary>
        /// Returns a bool and also hands back messages and a predicate over T, which can be passed
        /// to Where on the GetAll query.
        /// </summary>
        bool Validate(T entity, out List<string> messages, out Expression<Func<T, bool>> duplicateExpression);
        bool Validate<TProperty>(Expression<Func<T, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<T, bool>> duplicateExpression);
    }
}
