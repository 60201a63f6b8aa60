/*
 * Event data that hands subscribers the list of LISDTO elements that were moved.
 */
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;

namespace LIS.Express.Controls.ExpressFullRelation
{
    public class MoveElemetsEventArgs : EventArgs
    {
        public readonly IList<LISDTO> ElementsMoved;
        public MoveElemetsEventArgs(IList<LISDTO> elementsMoved)
        {
            // Stores the caller's list itself; readonly blocks reassignment, not edits to the
            // list.
            ElementsMoved = elementsMoved;
        }
    }
}
