namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.Locations;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;

    /// <summary>
    ///     BillingInformation
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillingInformation : LISEntity
    {
        /// <summary>
        ///     Gets or sets the patient identifier.
        /// </summary>
        /// <value>
        ///     The patient identifier.
        /// </value>
        public int PatientId { get; set; }
        /// <summary>
        ///     Gets or sets the patient.
        /// </summary>
        /// <value>
        ///     The patient.
        /// </value>
        public virtual Patient Patient { get; set; }

        /// <summary>
        ///     Gets or sets the order bills.
        /// </summary>
        /// <value>
        ///     The order bills.
        /// </value>
        public virtual ICollection<M2MOrderBilling> OrderBillings { get; set; }

        /// <summary>
        ///     Gets or sets the requisition bills.
        /// </summary>
        /// <value>
        ///     The requisition bills.
        /// </value>
        public virtual ICollection<RequisitionBilling> RequisitionBillings { get; set; }

        /// <summary>
        ///     Gets or sets the bill type identifier.
        /// </summary>
        /// <value>
        ///     The bill type identifier.
        /// </value>
        public int? BillTypeId { get; set; }
        /// <summary>
        ///     Gets or sets the type of the bill.
        /// </summary>
        /// <value>
        ///     The type of the bill.
        /// </value>
        public virtual BillType BillType { get; set; }

        /// <summary>
        ///     Gets or sets the payer identifier.
        /// </summary>
        /// <value>
        ///     The payer identifier.
        /// </value>
        public int? PayerId { get; set; }
        /// <summary>
        ///     Gets or sets the payer.
        /// </summary>
        /// <value>
        ///     The payer.
        /// </value>
        public virtual Payer Payer { get; set; }

        /// <summary>
        ///     Gets or sets the insurance identifier.
        /// </summary>
        /// <value>
        ///     The insurance identifier.
        /// </value>
        [MaxLength(50)]
        public string InsuranceId { get; set; }

        /// <summary>
        ///     Gets or sets the insurance plan.
        /// </summary>
        /// <value>
        ///     The insurance plan.
        /// </value>
        [MaxLength(50)]
        public string InsurancePlan { get; set; }

        /// <summary>
        ///     Gets or sets the instance group identifier.
        /// </summary>
        /// <value>
        ///     The instance group identifier.
        /// </value>
        [MaxLength(50)]
        public string InstanceGroupId { get; set; }

        /// <summary>
        ///     Gets or sets the aditional options.
        /// </summary>
        /// <value>
        ///     The aditional options.
        /// </value>
        [MaxLength(100)]
        public string AditionalOptions { get; set; }

        /// <summary>
        ///     Gets or sets the copayment amount.
        /// </summary>
        /// <value>
        ///     The copayment amount.
        /// </value>
        public decimal CopaymentAmount { get; set; }

        /// <summary>
        ///     Gets or sets the last name of the insured.
        /// </summary>
        /// <value>
        ///     The last name of the insured.
        /// </value>
        [MaxLength(50)]
        public string InsuredLastName { get; set; }

        /// <summary>
        ///     Gets or sets the first name of the insured.
        /// </summary>
        /// <value>
        ///     The first name of the insured.
        /// </value>
        [MaxLength(50)]
        public string InsuredFirstName { get; set; }

        /// <summary>
        ///     Gets or sets the middle name of the insured.
        /// </summary>
        /// <value>
        ///     The middle name of the insured.
        /// </value>
        [MaxLength(50)]
        public string InsuredMiddleName { get; set; }

        /// <summary>
        ///     Gets or sets the insured address.
        /// </summary>
        /// <value>
        ///     The insured address.
        /// </value>
        [MaxLength(250)]
        public string InsuredAddress { get; set; }

        /// <summary>
        ///     Gets or sets the insured gender.
        /// </summary>
        /// <value>
        ///     The insured gender.
        /// </value>
        [MaxLength(50)]
        public string InsuredGender { get; set; }

        /// <summary>
        ///     Gets or sets the insured country identifier.
        /// </summary>
        /// <value>
        ///     The insured country identifier.
        /// </value>
        public int? InsuredCountryId { get; set; }
        /// <summary>
        ///     Gets or sets the insured country.
        /// </summary>
        /// <value>
        ///     The insured country.
        /// </value>
        public virtual Country InsuredCountry { get; set; }

        /// <summary>
        ///     Gets or sets the insured state identifier.
        /// </summary>
        /// <value>
        ///     The insured state identifier.
        /// </value>
        public int? InsuredStateId { get; set; }
        /// <summary>
        ///     Gets or sets the insured state.
        /// </summary>
        /// <value>
        ///     The insured state.
        /// </value>
        public virtual State InsuredState { get; set; }

        /// <summary>
        ///     Gets or sets the insured city identifier.
        /// </summary>
        /// <value>
        ///     The insured city identifier.
        /// </value>
        public int? InsuredCityId { get; set; }
        /// <summary>
        ///     Gets or sets the insured city.
        /// </summary>
        /// <value>
        ///     The insured city.
        /// </value>
        public virtual City InsuredCity { get; set; }

        /// <summary>
        ///     Gets or sets the insured zip code identifier.
        /// </summary>
        /// <value>
        ///     The insured zip code identifier.
        /// </value>
        public int? InsuredZipCodeId { get; set; }
        /// <summary>
        ///     Gets or sets the insured zip code.
        /// </summary>
        /// <value>
        ///     The insured zip code.
        /// </value>
        public virtual ZipCode InsuredZipCode { get; set; }

        /// <summary>
        ///     Gets or sets the insured zip code extra.
        /// </summary>
        /// <value>
        ///     The insured zip code extra.
        /// </value>
        [MaxLength(4)]
        public string InsuredZipCodeExtra { get; set; }

        /// <summary>
        ///     Gets or sets the insured birth date.
        /// </summary>
        /// <value>
        ///     The insured birth date.
        /// </value>
        public DateTime? InsuredBirthDate { get; set; }

        /// <summary>
        ///     Gets or sets the insured relationship.
        /// </summary>
        /// <value>
        ///     The insured relationship.
        /// </value>
        [MaxLength(50)]
        public string InsuredRelationship { get; set; }

        /// <summary>
        ///     Gets or sets the insured phone.
        /// </summary>
        /// <value>
        ///     The insured phone.
        /// </value>
        [MaxLength(21)]
        public string InsuredPhone { get; set; }

        /// <summary>
        ///     Gets or sets the start date.
        /// </summary>
        /// <value>
        ///     The start date.
        /// </value>
        public DateTime? StarDate { get; set; }

        /// <summary>
        ///     Gets or sets the end date.
        /// </summary>
        /// <value>
        ///     The end date.
        /// </value>
        public DateTime? EndDate { get; set; }

        /// <summary>
        ///     Gets or sets the billing order.
        /// </summary>
        /// <value>
        ///     The billing order.
        /// </value>
        public int BillingOrder { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [insured different than patient].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [insured different than patient]; otherwise, <c>false</c>.
        /// </value>
        public bool InsuredDifferentThanPatient { get; set; }
    }
}
