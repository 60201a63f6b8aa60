using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Interfaces
{
    /// <summary>
    /// A record that payments on hold can be linked to.
    /// </summary>
    public interface IOnHold
    {
        ICollection<PaymentOnHold> PaymentOnHolds { get; set; }
    }
}
