namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    using MIVITIX.Core.DataTransferObjects.Common.Medications;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// The state of the additional options tab on the requisition screen, covering employment, auto
    /// accident, life stage, collection site and medications.
    /// </summary>
    [Serializable]
    public class RequisitionAdditionalOptionsTabDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets a value indicating whether all Medications/Test are checked.
        /// </summary>
        public bool AllMedicationsTestsChecked { get; set; }

        /// <summary>
        /// Gets or sets EmployeeId.
        /// </summary>
        public int? EmployeeId { get; set; }

        /// <summary>
        /// Gets or sets NonLabEmployeeName.
        /// </summary>
        public string NonLabEmployeeName { get; set; }

        /// <summary>
        /// Gets or sets EmployerId.
        /// </summary>
        public int? EmployerId { get; set; }

        /// <summary>
        /// Gets or sets AttorneyId.
        /// </summary>
        public int? AttorneyId { get; set; }

        /// <summary>
        /// Gets or sets RequisitionTypeId.
        /// </summary>
        public int? RequisitionTypeId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether  the case is for Workman's Compensation.
        /// </summary>
        public bool RelatedEmployment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether  the case is for Auto Insurance.
        /// </summary>
        public bool RelatedAuto { get; set; }

        /// <summary>
        /// Gets or sets AUTO Accident date.
        /// </summary>
        public DateTime? AccidentDate { get; set; }

        /// <summary>
        /// Gets or sets AccidentStateId.
        /// </summary>
        public int? AccidentStateId { get; set; }

        /// <summary>
        /// Gets or sets LifeStages.
        /// </summary>
        public IList<int> LifeStages { get; set; }

        /// <summary>
        /// Gets or sets Collection Sites.
        /// </summary>
        public IList<int> CollectionSites { get; set; }

        /// <summary>
        /// Gets or sets Medications.
        /// </summary>
        public IList<RequisitionMedicationDTO> Medications { get; set; }
    }
}
