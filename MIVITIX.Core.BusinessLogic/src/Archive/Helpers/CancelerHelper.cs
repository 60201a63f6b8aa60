/*
 * Snapshots entity property values and later rolls back an edit of a child collection: entities
 * tracked as Added that are not in the old collection are deleted, old entities tracked as Deleted
 * go back to Unchanged, and each old entity gets its snapshot values written back. SetContext must
 * come before InitClone, because snapshots are read through the stored unit of work.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.")]
    public class CancelerHelper<T> where T : LISEntity
    {
        /// <summary>
        /// Snapshots in the order they were added; entry i is written back to the i-th element of
        /// the old collection passed to Cancel.
        /// </summary>
        private readonly List<DbPropertyValues> _cloneCollection = new List<DbPropertyValues>();

        private IUnitOfWork _context;

        public void InitClone<TValue>(IEnumerable<TValue> cloneCollection)
            where TValue : LISEntity
        {
            foreach (var item in cloneCollection)
            {
                _cloneCollection.Add(ContextHelper.GetCurrentValueClone(_context, item));
            }
        }

        public void Add(DbPropertyValues value)
        {
            _cloneCollection.Add(value);
        }

        public void SetContext(IUnitOfWork context)
        {
            _context = context;
        }
       
        /// <remarks>
        /// Ojo, el orden es importante, ya que este método revierte el contenido de los items de la colección a como estaban antes de la edición.
        /// </remarks>
        public void Cancel(ICollection<T> collection, ICollection<T> oldCollection)
        {
            foreach (var item in collection)
            {
                if (ContextHelper.GetState(_context, item) == EntityState.Added && !oldCollection.Contains(item))
                {
                    _context.Delete(item);
                }
            }

            // Pairing is by position, so with fewer snapshots than old items the list indexer
            // throws ArgumentOutOfRangeException partway through.
            for (var i = 0; i < oldCollection.Count; i++)
            {
                var item = oldCollection.ElementAt(i);
                if (ContextHelper.GetState(_context, item) == EntityState.Deleted)
                {
                    ContextHelper.SetState(_context, item, EntityState.Unchanged);
                }

                ContextHelper.SetValue(_context, item, _cloneCollection[i]);
            }
        }

        public void Clear() {
            _cloneCollection.Clear();
        }
    }
}
