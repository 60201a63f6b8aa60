using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// A patient merge with the orders, requisitions, standing orders and invoices it moved.
    /// </summary>
    public class PatientMergeAuditRelationDTO : PatientMergeAuditDTO
    {
        public List<PatientMergeChangeDetailEntryDTO> Relations { get; set; }
    }
}
