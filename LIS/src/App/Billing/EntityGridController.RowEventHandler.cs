/*
 * Declares the row event delegate, whose payload is a ColumnDescriptor rather than an EventArgs
 * type.
 */
using System;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, IDisposable, IGridController<TDTO>
        where TEntity : LISDTO
        where TDTO : LISDTO
    {
        public delegate void RowEventHandler(object sender, ColumnDescriptor args);
    }
}
