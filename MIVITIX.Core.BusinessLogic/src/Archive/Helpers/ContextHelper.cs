/*
 * Provides Entity Framework state and value helpers for an IUnitOfWork. Every method casts the
 * unit of work to EfUnitOfWork with "as", so only that implementation works; any other makes the
 * cast yield null and the call throw.
 */
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    using Domain.Data;
    using System;

    [Obsolete("This wont be used anymore.")]
    public static class ContextHelper
    {
        public static EntityState GetState<T>(this IUnitOfWork self, T entity) where T : LISEntity
        {
            return (self as EfUnitOfWork).Entry<T>(entity).State;
        }

        public static void SetState<T>(this IUnitOfWork self, T entity, EntityState state) where T : LISEntity
        {
            (self as EfUnitOfWork).Entry<T>(entity).State = state;
        }

        /// <summary>
        /// Returns a copy of the entity's current property values. If the entity is untracked, it
        /// is first attached or added so that its values can be read.
        /// </summary>
        public static DbPropertyValues GetCurrentValueClone<T>(this IUnitOfWork self, T entity) where T : LISEntity
        {
            EfUnitOfWork dbContext = (self as EfUnitOfWork);

            if (dbContext.Entry(entity).State == EntityState.Detached)
            {
                // An Id above zero is treated as an existing row and attached in Unchanged state.
                // Zero or below is added as new.
                if (entity.Id > 0)
                {
                    // Attaching fails in EF when another instance with the same key is already
                    // tracked. A matching local instance is therefore passed to Release first.
                    var v = dbContext.GetSet<T>().Local.FirstOrDefault(t => t.Id == entity.Id);

                    if (v != null)
                    {
                        dbContext.Release<T>(v);
                    }

                    dbContext.GetSet<T>().Attach(entity);
                }
                else
                {
                    dbContext.GetSet<T>().Add(entity);
                }
            }

            // Clone gives a snapshot, so later edits to the entity do not change the returned
            // values.
            return dbContext.Entry(entity)
                            .CurrentValues
                            .Clone();
        }

        /// <summary>
        /// Copies the given values onto the entity. An untracked entity is first marked Added, so
        /// saving will insert it rather than update an existing row.
        /// </summary>
        public static void SetValue<T>(this IUnitOfWork self, T entity, DbPropertyValues value) where T : LISEntity
        {
            EfUnitOfWork dbContext = (self as EfUnitOfWork);

            if (dbContext.Entry(entity).State == EntityState.Detached)
            {
                dbContext.Entry(entity).State = EntityState.Added;
            }

            dbContext.Entry(entity)
                     .CurrentValues
                     .SetValues(value);
        }
    }
}
