using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Interfaces
{
    /// <summary>
    /// A record that billing transactions can be linked to.
    /// </summary>
    public interface ITransactionable
    {
        ICollection<Transaction> Transactions { get; set; }
    }
}
