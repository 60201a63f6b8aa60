/*
 * Event arguments that carry the LISDTO elements about to be moved, plus a Cancel flag that
 * handlers can set.
 */
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;

namespace LIS.Express.Core.ExpressFormRelation.Engines
{
    public class MovingRelationEventArgs : EventArgs
    {
        public IList<LISDTO> ToMove;
        public MovingRelationEventArgs(IList<LISDTO> toMove)
        {
            ToMove = toMove;
        }

        #region Appeared
        /// <summary>
        /// Starts as false, and only the Cancel setter changes it.
        /// </summary>
        private bool cancel;

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        #endregion
    }
}
