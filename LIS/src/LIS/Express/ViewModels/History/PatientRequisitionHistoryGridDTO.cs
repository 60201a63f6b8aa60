/*
 * Holds one row of a patient's requisition history grid. The row carries requisition status, the
 * test and physician names as single strings, and links to the patient, a related entry and the
 * order.
 */
using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.History
{
    public class PatientRequisitionHistoryGridDTO : LISDTO
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public string TestNames { get; set; }
        public string RequisitionPhysicians { get; set; }
        /// <summary>
        /// Null when the requisition has no collection date.
        /// </summary>
        public DateTime? CollectionDate { get; set; }
        public RequisitionStatus Status { get; set; }
        public int PatientId { get; set; }
        /// <summary>
        /// Nullable, so a row can have no related entry.
        /// </summary>
        public int? RelatedEntryId { get; set; }
        public string OrderCode { get; set; }
    }
}
