using System;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem>
    {
        /// <summary>
        /// Raised by DeleteItemAsync before the delete confirmation; a listener that sets Cancel on
        /// the request stops the delete.
        /// </summary>
        public event Action<EntityCancelRequestData<TModel>> Deleting;
    }
}
