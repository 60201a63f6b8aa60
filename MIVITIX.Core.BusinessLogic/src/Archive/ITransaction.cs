/*
 * Exposes a read-only decimal Amount for anything treated as a transaction.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive
{
    [Obsolete("This wont be used anymore.", false)]
    public interface ITransaction
    {
        decimal Amount { get; }
    }
}
