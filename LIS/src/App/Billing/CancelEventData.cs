/*
 * Event argument types that carry a Cancel flag, which stays false until something sets it; the
 * generic subclass adds an entity limited to LISDTO types.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    class CancelEventData : System.EventArgs
    {
        private bool cancel;
        public CancelEventData()
        {
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }

    class EntityCancelEventData<TEntity> : CancelEventData where TEntity : LISDTO
    {
        private TEntity entity;

        public EntityCancelEventData()
        {
        }
         /// <summary>
         /// Entity is null until assigned, because the constructor leaves the field at its default.
         /// </summary>
         public TEntity Entity
        {
            get { return entity; }
            set { entity = value; }
        }
 
    }
}
