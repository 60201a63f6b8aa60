using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Services.Documents
{
    /// <summary>
    /// Two document entities are the same document when they carry the same Id, so a Union over an
    /// order's linked documents adds only documents not linked yet.
    /// </summary>
    public class DocumentEqualityComparer : IEqualityComparer<Document>
    {
        public bool Equals(Document x, Document y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.Id == y.Id;
        }

        public int GetHashCode(Document obj)
        {
            return obj?.Id.GetHashCode() ?? 0;
        }
    }
}
