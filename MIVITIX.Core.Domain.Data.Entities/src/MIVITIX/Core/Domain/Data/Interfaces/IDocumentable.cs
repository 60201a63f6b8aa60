using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Data.Interfaces
{
    /// <summary>
    /// A record that documents can be attached to.
    /// </summary>
    public interface IDocumentable
    {
        ICollection<Document> Documents { get; set; }
    }
}
