/*
 * Holds one row of a patient's requisition history with a RequisitionStatus, pre-joined test and
 * physician strings and the code of a linked order. Nothing is computed.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History
{
    public class PatientRequisitionHistoryDTO : LISDTO
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public string TestNames { get; set; }
        public string RequisitionPhysicians { get; set; }
        public DateTime? CollectionDate { get; set; }
        public RequisitionStatus Status { get; set; }
        public int PatientId { get; set; }
        public int? RelatedEntryId { get; set; }
        public string OrderCode { get; set; }
    }
}
