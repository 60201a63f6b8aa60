using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Domain.Data.Interfaces
{
    /// <summary>
    /// A record that cases can be linked to.
    /// </summary>
    public interface ICase
    {
        ICollection<Case> Cases { get; set; }
    }
}
