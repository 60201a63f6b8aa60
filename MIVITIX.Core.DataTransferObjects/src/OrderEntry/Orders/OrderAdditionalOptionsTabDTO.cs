/*
 * Carries the additional-options data of an order as one serializable object: answers,
 * medications, employment and auto-accident details, employer and attorney references, and lists
 * of life stage and collection site ids. It holds no logic, so each value is set and read by other
 * code.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    [Serializable]
    public class OrderAdditionalOptionsTabDTO : LISDTO
    {
        public IList<OrdersAnswerDTO> Answers { get; set; }
        public bool AllMedicationsTestsChecked { get; set; }
        public int? EmployeeId { get; set; }
        public string NonLabEmployeeName { get; set; }
        public int? EmployerId { get; set; }
        public int? AttorneyId { get; set; }
        public bool RelatedEmployment { get; set; }
        public int? RequisitionTypeId { get; set; }
        public bool RelatedAuto { get; set; }
        /// <summary>
        /// Nullable, so an order with no accident can leave it unset.
        /// </summary>
        public DateTime? AccidentDate { get; set; }
        public IList<int> LifeStages { get; set; }
        public IList<int> CollectionSites { get; set; }
        public IList<OrderMedicationDTO> Medications { get; set; }
        public string ClaimCase { get; set; }
        public int? AccidentStateId { get; set; }
    }
}
