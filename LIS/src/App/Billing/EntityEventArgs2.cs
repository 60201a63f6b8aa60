/*
 * Event data that carries an entity id as a nullable int, which the constructor guarantees holds a
 * value.
 */
namespace App.Billing
{
    using System;

    internal class EntityEventArgs2 : EventArgs
    {
        private readonly Nullable<int> entity;

        public EntityEventArgs2(Nullable<int> entity)
        {
            var value = entity;
            if (!value.HasValue)
            {
                // A null id is rejected here, so the Entity property never returns null to
                // handlers.
                throw new ArgumentNullException();
            }
            this.entity = new Nullable<int>(value.GetValueOrDefault());
        }

        public Nullable<int> Entity
        {
            get
            {
                return entity;
            }
        }
    }
}
