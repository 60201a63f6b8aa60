/*
 * Links an optional scheduler to an optional reference laboratory; nullable ids back both virtual
 * navigations, so either may be absent.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    public class HL7Configuration : LISEntity
    {
        public int? SchedulerId { get; set; }
        public virtual Scheduler Scheduler { get; set; }

        public int? ReferenceLaboratoryId { get; set; }
        public virtual ReferenceLaboratory ReferenceLaboratory { get; set; }
    }
}
