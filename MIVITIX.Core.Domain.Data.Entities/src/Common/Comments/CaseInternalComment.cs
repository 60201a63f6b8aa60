/*
 * Attaches an internal comment, with every field from LISInternalComments, to exactly one Case
 * through the required CaseId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class CaseInternalComment : LISInternalComments
    {
        public int CaseId { get; set; }

        public virtual Case Case { get; set; }
    }
}
