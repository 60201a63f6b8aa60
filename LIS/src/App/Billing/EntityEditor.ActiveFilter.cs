namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.Core.DataTransferObjects;

    internal partial class EntityEditor<TEntity, TDto>
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// One step of the duplicate check (ResolveDuplicateEntity): narrows the query by the
            /// filter's current expression. A null expression means the field adds no condition
            /// (see ControlFilter4.Filter), so the query is passed on unchanged.
            /// </summary>
            internal IQueryable<TEntity> ApplyFilter(IQueryable<TEntity> query, IFilterControl<TEntity> filter)
            {
                var predicate = filter.Filter;
                return predicate == null ? query : query.Where(predicate);
            }

            /// <summary>
            /// Default control filters that take part in the save check are the active ones.
            /// </summary>
            internal bool IsActiveEntry(KeyValuePair<Control, FieldRule<TEntity>> entry)
            {
                return entry.Value.Active;
            }
        }
    }
}
