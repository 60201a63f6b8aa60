/*
 * Event argument types with the same shape as CancelEventData: a Cancel flag, false until set,
 * plus a generic subclass that carries an entity limited to LISDTO types, so code reading the flag
 * can also see which entity it applies to.
 */
using System;
using System.Data.Entity;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Shared;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraPivotGrid;

namespace App.Billing
{
    class CancelRequestData : System.EventArgs
    {
        private bool cancel;
        public CancelRequestData()
        {
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }

    /// <summary>
    /// The constraint means only LISDTO-derived types can be attached; Entity stays null unless
    /// assigned.
    /// </summary>
    class EntityCancelRequestData<TEntity> : CancelRequestData where TEntity : LISDTO
    {
        private TEntity entity;

        public EntityCancelRequestData()
        {
        }
         public TEntity Entity
        {
            get { return entity; }
            set { entity = value; }
        }
 
    }
}
