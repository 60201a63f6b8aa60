/*
 * Event arguments that report which LISDTO elements were moved.
 */
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;

namespace LIS.Express.Core.ExpressFormRelation.Engines
{
    public class MoveRelationEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly fixes only the reference, so handlers can still change the list's contents.
        /// </summary>
        public readonly IList<LISDTO> ElementsMoved;

        public MoveRelationEventArgs(IList<LISDTO> elementsMoved)
        {
            ElementsMoved = elementsMoved;
        }
    }
}
