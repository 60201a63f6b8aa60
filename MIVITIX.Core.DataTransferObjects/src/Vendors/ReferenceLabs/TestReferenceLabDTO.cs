/*
 * Maps an internal test to a reference lab, with separate order and result codes and names,
 * requisition type, required amount, specimen, LOINC and location ids, billing defaults and a
 * send-out schedule.
 */
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class TestReferenceLabDTO : LISDTO
    {
        public int TestId { get; set; }
        public int ReferenceLaboratoryId { get; set; }
        public string OrderTestCode { get; set; }
        public string ResultTestCode { get; set; }
        public string OrderTestName { get; set; }
        public string ResultTestName { get; set; }
        public string OrderShortTestName { get; set; }
        public string ReportTestName { get; set; }
        public RequisitionTypeCode RequisitionTypeCode { get; set; }
        public RequisitionTypeDescription RequisitionTypeDescription { get; set; }
        public float RequiredAmount { get; set; }
        /// <summary>
        /// Priorities are held in one string rather than a list.
        /// </summary>
        public string AvailableOrderPriorities { get; set; }
        public int? SpecimenTypeId { get; set; }
        public int? OrderLOINCCodeId { get; set; }
        public int? ResultLOINCCodeId { get; set; }
        public int? LocationId { get; set; }
        public string ResultMask { get; set; }
        public TestBillingType DefaultBillingType { get; set; }
        public bool IsSendOutSchedule { get; set; }
        public string SendOutSchedule { get; set; }
        public bool HasComments { get; set; }

        /// <summary>
        /// Order and result CPT lists are kept apart, each row with its own quantity; neither list
        /// is initialised here.
        /// </summary>
        public List<M2MTestRefLabOrderBillingCptCodeDTO> OrderCPTCodes { get; set; }
        public List<M2MTestRefLabResultBillingCptCodeDTO> ResultCPTCodes { get; set; }

        /// <summary>
        /// Holds alternate specimen ids as plain integers.
        /// </summary>
        public List<int> AlternateSpecimen { get; set; }
    }
}
