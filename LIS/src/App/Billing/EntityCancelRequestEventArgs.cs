/*
 * Adds a writable Entity, constrained to LISEntity, to the Cancel flag inherited from
 * CancelRequestEventArgs.
 */
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    internal class EntityCancelRequestEventArgs<TEntity> : CancelRequestEventArgs where TEntity : LISEntity
    {
        private TEntity _entity;

        public EntityCancelRequestEventArgs()
        {
        }

        public TEntity Entity
        {
            get => _entity;
            set => _entity = value;
        }
    }
}
