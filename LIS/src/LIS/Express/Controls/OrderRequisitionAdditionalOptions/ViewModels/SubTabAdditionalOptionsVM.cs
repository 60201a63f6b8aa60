/*
 * Holds the additional options of an order requisition: life stages, medications, employee,
 * employer, attorney, requisition type and accident details. It has no logic, and each nullable id
 * may stay unset.
 */
using System;
using System.Collections.Generic;

namespace LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels
{
    public class SubTabAdditionalOptionsVM
    {
        public IEnumerable<int> LifeStages { get; set; }
        public bool AllMedicationsTestsChecked { get; set; }
        public IEnumerable<SubTabAdditionalOptionsMedicationVM> Medications { get; set; }

        public bool NonLabEmployee { get; set; }
        public int? EmployeeId { get; set; }
        public string NonLabEmployeeName { get; set; }

        public int? EmployerId { get; set; }

        public int? AttorneyId { get; set; }

        public int? RequisitionTypeId { get; set; }

        /// <summary>
        /// These flags, the accident date, the claim case and the state id together describe the
        /// related-accident details.
        /// </summary>
        public bool RelatedEmployment { get; set; }
        public bool RelatedAuto { get; set; }
        public DateTime? AccidentDate { get; set; }
        public string ClaimCase { get; set; }
        public int? AccidentStateId { get; set; }
    }
}
