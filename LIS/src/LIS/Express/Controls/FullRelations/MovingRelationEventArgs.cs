/*
 * Event arguments with the LISDTO list to move and a Cancel flag that handlers can set and the
 * raiser can read back.
 */
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;

namespace LIS.Express.Controls.FullRelations
{
    public class MovingRelationEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike the readonly move payloads, this field is writable, so a handler can replace the
        /// list.
        /// </summary>
        public IList<LISDTO> ToMove;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _Cancel;

        public MovingRelationEventArgs(IList<LISDTO> toMove)
        {
            ToMove = toMove;
        }

        public bool Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }
    }
}
