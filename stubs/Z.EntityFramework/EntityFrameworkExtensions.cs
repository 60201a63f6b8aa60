// Stand-in for Z.EntityFramework.Extensions (EF6): bulk insert, update, delete and save of a DbContext, and the
// query Update/Delete, done through EF6's own change tracker (Add/Attach/Remove) and saved at once through the
// ObjectContext, so a DbContext's own SaveChanges override (timestamps, audit) is not entered again. Unlike the
// library, the save also writes any other change pending in the same context. Only the members MIVITIX calls.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Z.BulkOperations;
using Z.EntityFramework.Extensions;

namespace Z.EntityFramework.Extensions
{
    public static class EntityFrameworkManager
    {
        /// <summary>Read generated values back into the entities after a bulk save. EF6 always does so.</summary>
        public static bool ForceSelectOutput { get; set; }
    }

    /// <summary>The library's licence check. No licence is held here, so it always refuses.</summary>
    public static class LicenseManager
    {
        public static bool ValidateLicense(out string errorMessage, ProviderType providerType)
        {
            errorMessage = "No license was added for provider " + providerType + ".";
            return false;
        }
    }

    public static class QueryBatchExtensions
    {
        /// <summary>Deletes the rows the query selects: they are loaded, removed and saved. Returns their number.</summary>
        public static int Delete<T>(this IQueryable<T> query) where T : class
        {
            var objectContext = GetObjectContext(query);
            var rows = query.ToList();

            foreach (var row in rows)
            {
                objectContext.DeleteObject(row);
            }

            SaveObjectContext(objectContext);

            return rows.Count;
        }

        /// <summary>Sets, on the rows the query selects, the members the member-init expression assigns: they are
        /// loaded, changed and saved. Returns their number.</summary>
        public static int Update<T>(this IQueryable<T> query, Expression<Func<T, T>> updateFactory) where T : class
        {
            var objectContext = GetObjectContext(query);
            var body = updateFactory.Body;

            while (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked)
            {
                body = ((UnaryExpression)body).Operand;
            }

            if (!(body is MemberInitExpression memberInit))
            {
                throw new Exception("Invalid Cast. The update expression must be of type MemberInitExpression.");
            }

            var setters = memberInit.Bindings
                .Cast<MemberAssignment>()
                .Select(binding => new
                {
                    Property = (PropertyInfo)binding.Member,
                    Value = Expression.Lambda<Func<T, object>>(Expression.Convert(binding.Expression, typeof(object)), updateFactory.Parameters).Compile()
                })
                .ToList();

            var rows = query.ToList();

            foreach (var row in rows)
            {
                foreach (var setter in setters)
                {
                    setter.Property.SetValue(row, setter.Value(row));
                }
            }

            SaveObjectContext(objectContext);

            return rows.Count;
        }

        private static void SaveObjectContext(ObjectContext objectContext)
        {
            try
            {
                objectContext.SaveChanges();
            }
            catch (OptimisticConcurrencyException ex)
            {
                throw new DbBulkOperationConcurrencyException(ex.Message, ex);
            }
        }

        /// <summary>The ObjectContext a DbSet query runs on.</summary>
        private static ObjectContext GetObjectContext<T>(IQueryable<T> query)
        {
            if (query is ObjectQuery<T> objectQuery)
            {
                return objectQuery.Context;
            }

            var internalQuery = query.GetType().GetProperty("InternalQuery", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(query);
            var innerQuery = internalQuery?.GetType().GetProperty("ObjectQuery", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(internalQuery) as ObjectQuery;

            return innerQuery?.Context ?? throw new NotSupportedException("The query does not come from an Entity Framework context.");
        }
    }
}

namespace Z.EntityFramework.Plus
{
    /// <summary>The batch Update/Delete of Z.EntityFramework.Plus are the ones in Z.EntityFramework.Extensions here.</summary>
    internal static class BatchOperations
    {
    }
}

/// <summary>Bulk operations of a DbContext. They stand in the global namespace because their callers reach them
/// without a using directive.</summary>
public static class DbContextBulkExtensions
{
    public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        context.BulkInsert(entities, null);
    }

    public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities, Action<BulkOperation<T>> options) where T : class
    {
        PrepareInsert(context, entities, options);
        Save(context);
    }

    public static Task BulkInsertAsync<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        return context.BulkInsertAsync(entities, CancellationToken.None);
    }

    public static Task BulkInsertAsync<T>(this DbContext context, IEnumerable<T> entities, CancellationToken cancellationToken) where T : class
    {
        PrepareInsert(context, entities, null);
        return SaveAsync(context, cancellationToken);
    }

    public static void BulkUpdate<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        foreach (var entity in entities)
        {
            context.Entry(entity).State = EntityState.Modified;
        }

        Save(context);
    }

    public static void BulkDelete<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        PrepareDelete(context, entities);
        Save(context);
    }

    public static Task BulkDeleteAsync<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        return context.BulkDeleteAsync(entities, CancellationToken.None);
    }

    public static Task BulkDeleteAsync<T>(this DbContext context, IEnumerable<T> entities, CancellationToken cancellationToken) where T : class
    {
        PrepareDelete(context, entities);
        return SaveAsync(context, cancellationToken);
    }

    /// <summary>Saves every pending change of the context.</summary>
    public static void BulkSaveChanges(this DbContext context)
    {
        Save(context);
    }

    public static Task BulkSaveChangesAsync(this DbContext context, CancellationToken cancellationToken)
    {
        return SaveAsync(context, cancellationToken);
    }

    private static void PrepareInsert<T>(DbContext context, IEnumerable<T> entities, Action<BulkOperation<T>> options) where T : class
    {
        var operation = new BulkOperation<T>();
        options?.Invoke(operation);

        var roots = entities.ToList();
        var tracked = new HashSet<object>(context.ChangeTracker.Entries().Select(x => x.Entity));

        context.Set<T>().AddRange(roots);

        // Add also pulls in the related entities reachable from the given ones. Those that already have a key
        // exist in the database and are not inserted again; new ones are inserted only with IncludeGraph.
        var objectContext = ((IObjectContextAdapter)context).ObjectContext;
        var rootSet = new HashSet<object>(roots);

        foreach (var entry in context.ChangeTracker.Entries().Where(x => x.State == EntityState.Added && !rootSet.Contains(x.Entity) && !tracked.Contains(x.Entity)).ToList())
        {
            if (HasKey(objectContext, entry.Entity))
            {
                entry.State = EntityState.Unchanged;
            }
            else if (!operation.IncludeGraph)
            {
                entry.State = EntityState.Detached;
            }
        }
    }

    private static bool HasKey(ObjectContext objectContext, object entity)
    {
        var keyMembers = objectContext.ObjectStateManager.GetObjectStateEntry(entity).EntitySet.ElementType.KeyMembers;

        return keyMembers.All(member =>
        {
            var value = entity.GetType().GetProperty(member.Name)?.GetValue(entity);
            return value != null && !value.Equals(value.GetType().IsValueType ? Activator.CreateInstance(value.GetType()) : null);
        });
    }

    private static void PrepareDelete<T>(DbContext context, IEnumerable<T> entities) where T : class
    {
        var set = context.Set<T>();

        foreach (var entity in entities.ToList())
        {
            if (context.Entry(entity).State == EntityState.Detached)
            {
                set.Attach(entity);
            }

            set.Remove(entity);
        }
    }

    internal static int Save(DbContext context)
    {
        try
        {
            return ((IObjectContextAdapter)context).ObjectContext.SaveChanges();
        }
        catch (OptimisticConcurrencyException ex)
        {
            throw new DbBulkOperationConcurrencyException(ex.Message, ex);
        }
    }

    private static async Task SaveAsync(DbContext context, CancellationToken cancellationToken)
    {
        try
        {
            await ((IObjectContextAdapter)context).ObjectContext.SaveChangesAsync(cancellationToken);
        }
        catch (OptimisticConcurrencyException ex)
        {
            throw new DbBulkOperationConcurrencyException(ex.Message, ex);
        }
    }
}

/// <summary>The query batch update of Z.EntityFramework.Extensions, reached without a using directive like the bulk
/// operations above. Done as QueryBatchExtensions.Update: the rows are loaded, changed and saved, so entities this
/// context already tracks see the new values too.</summary>
public static class QueryableBatchExtensions
{
    public static int UpdateFromQuery<T>(this IQueryable<T> query, Expression<Func<T, T>> updateFactory) where T : class
    {
        return QueryBatchExtensions.Update(query, updateFactory);
    }
}
