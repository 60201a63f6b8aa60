/*
 * Attaches an internal comment, with every LISInternalComments field, to exactly one Document
 * through the required DocumentId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class DocumentInternalComment : LISInternalComments
    {
        public int DocumentId { get; set; }

        public virtual Document Document { get; set; }
    }
}
