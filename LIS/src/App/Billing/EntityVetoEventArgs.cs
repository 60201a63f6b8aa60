/*
 * VetoEventArgs with a writable Entity, constrained to LISEntity, so a handler can see which
 * entity it may veto through Cancel.
 */
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    internal class EntityVetoEventArgs<TEntity> : VetoEventArgs where TEntity : LISEntity
    {
        private TEntity _entity;

        public EntityVetoEventArgs()
        {
        }

        public TEntity Entity
        {
            get => _entity;
            set => _entity = value;
        }
    }
}
