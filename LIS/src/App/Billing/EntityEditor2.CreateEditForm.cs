using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
    {
        /// <summary>
        /// State of ConfirmAndLoadAsync: the search predicate, the ids of the records it matches and the edit form
        /// that shows them.
        /// </summary>
        private sealed class FilterClosure
        {
            public EntityEditor2<TEntity, TModel, TListItem> Owner;
            public Expression<Func<TEntity, bool>> Predicate;

            /// <summary>
            /// Reads the matching records through their own basic operation service, disposed when the read ends.
            /// </summary>
            internal List<int> GetMatchingIds()
            {
                using (var service = Owner.providerService.CreateBasicOperationService<TEntity>())
                {
                    return service.GetAll().Where(Predicate).Select(entity => entity.Id).ToList();
                }
            }

            /// <summary>
            /// Without a loadItems delegate the matches are shown in a new edit form of the same kind as this
            /// editor's form.
            /// </summary>
            internal Task<EntityEditForm> CreateEditFormAsync(List<int> ids)
            {
                return Task.FromResult((EntityEditForm)Activator.CreateInstance(Owner.context.GetType()));
            }
        }
    }
}
