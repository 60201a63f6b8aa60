/*
 * Hands event handlers a list of moved LISDTO elements as EventArgs.
 */
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;

namespace LIS.Express.Controls.FullRelations
{
    public class MoveRelationEventArgs : EventArgs
    {
        public readonly IList<LISDTO> ElementsMoved;

        public MoveRelationEventArgs(IList<LISDTO> elementsMoved)
        {
            // Set once here from the given list reference; no copy is made.
            ElementsMoved = elementsMoved;
        }
    }
}
