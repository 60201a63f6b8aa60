/*
 * Event data pairing an entity with a Cancel flag; unlike the other entity arguments here, TEntity
 * has no constraint, and both properties stay writable after construction.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;

namespace App.Billing
{
    internal class EntityCancelEventArgs<TEntity> : EventArgs
    {
        private bool _cancel;
        private TEntity _entity;

        public EntityCancelEventArgs()
        {
        }

        public EntityCancelEventArgs(TEntity entity, bool cancel)
        {
            Entity = entity;
            Cancel = cancel;
        }

        public bool Cancel
        {
            get => _cancel;
            set => _cancel = value;
        }

        public TEntity Entity
        {
            get => _entity;
            set => _entity = value;
        }
    }

}
