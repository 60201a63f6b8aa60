namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.Locations;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;

    /// <summary>
    /// InvoiceOrder
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InvoiceOrder : InvoiceBase
    {
        /// <summary>
        /// Both billed entity lists start empty, so a new order invoice can take charges without a
        /// null check. The base constructor also runs first and sets the collection level and
        /// transaction managers.
        /// </summary>
        public InvoiceOrder()
        {
            // These are normal billed entities.
            BilledEntities = new List<BilledEntity>();
            // These entities are billed free as a discount. They are kept apart from
            // BilledEntities, so totals over one list leave out the other.
            BilledEntitiesFree = new List<BilledEntityFree>();
        }
        /// <summary>
        /// Gets or sets the order billed entities.
        /// </summary>
        /// <value>The order billed entities.</value>
        public virtual ICollection<BilledEntity> BilledEntities { get; set; }


        /// <summary>
        /// Gets or sets the free discount order billed entities.
        /// </summary>
        /// <value>The order billed entities.</value>
        public virtual ICollection<BilledEntityFree> BilledEntitiesFree { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether this invoice is exported.
        /// </summary>
        /// <value><c>true</c> if exported; otherwise, <c>false</c>.</value>
        public bool Exported { get; set; }







        /// <summary>
        /// Gets or sets the billing information identifier.
        /// </summary>
        /// <value>The billing information identifier.</value>
        public int? BillingInformationId { get; set; }
        /// <summary>
        /// Gets or sets the billing information.
        /// </summary>
        /// <value>The billing information.</value>
        public virtual BillingInformation BillingInformation { get; set; }


        /// <summary>
        /// Gets or sets the insurance identifier.
        /// </summary>
        /// <value>The insurance identifier.</value>
        [MaxLength(50)]
        public string InsuranceId { get; set; }

        /// <summary>
        /// Gets or sets the insurance plan.
        /// </summary>
        /// <value>The insurance plan.</value>
        [MaxLength(50)]
        public string InsurancePlan { get; set; }

        /// <summary>
        /// Gets or sets the insurance group identifier.
        /// </summary>
        /// <value>The insurance group identifier.</value>
        [MaxLength(50)]
        public string InsuranceGroupId { get; set; }

        /// <summary>
        /// Gets or sets the insured gender.
        /// </summary>
        /// <value>The insured gender.</value>
        [MaxLength(50)]
        public string InsuredGender { get; set; }

        /// <summary>
        /// Gets or sets the first name of the insured.
        /// </summary>
        /// <value>
        /// The first name of the insured.
        /// </value>
        [MaxLength(50)]
        public string InsuredFirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name of the insured.
        /// </summary>
        /// <value>
        /// The last name of the insured.
        /// </value>
        [MaxLength(50)]
        public string InsuredLastName { get; set; }

        /// <summary>
        /// Gets or sets the middle name of the insured.
        /// </summary>
        /// <value>
        /// The middle name of the insured.
        /// </value>
        [MaxLength(50)]
        public string InsuredMiddleName { get; set; }

        /// <summary>
        /// Gets or sets the insured address.
        /// </summary>
        /// <value>The insured address.</value>
        [MaxLength(250)]
        public string InsuredAddress { get; set; }

        /// <summary>
        /// Gets or sets the insured zip code identifier.
        /// </summary>
        /// <value>
        /// The insured zip code identifier.
        /// </value>
        public int? InsuredZipCodeId { get; set; }
        /// <summary>
        /// Gets or sets the insured zip code.
        /// </summary>
        /// <value>
        /// The insured zip code.
        /// </value>
        public virtual ZipCode InsuredZipCode { get; set; }

        /// <summary>
        /// Gets or sets the insured zip code extra.
        /// </summary>
        /// <value>
        /// The insured zip code extra.
        /// </value>
        [MaxLength(4)]
        public string InsuredZipCodeExtra { get; set; }

        /// <summary>
        /// Gets or sets the insured city identifier.
        /// </summary>
        /// <value>
        /// The insured city identifier.
        /// </value>
        public int? InsuredCityId { get; set; }
        /// <summary>
        /// Gets or sets the insured city.
        /// </summary>
        /// <value>
        /// The insured city.
        /// </value>
        public virtual City InsuredCity { get; set; }

        /// <summary>
        /// Gets or sets the insured state identifier.
        /// </summary>
        /// <value>
        /// The insured state identifier.
        /// </value>
        public int? InsuredStateId { get; set; }
        /// <summary>
        /// Gets or sets the insured state.
        /// </summary>
        /// <value>
        /// The insured state.
        /// </value>
        public virtual State InsuredState { get; set; }

        /// <summary>
        /// Gets or sets the insured country identifier.
        /// </summary>
        /// <value>
        /// The insured country identifier.
        /// </value>
        public int? InsuredCountryId { get; set; }
        /// <summary>
        /// Gets or sets the insured country.
        /// </summary>
        /// <value>
        /// The insured country.
        /// </value>
        public virtual Country InsuredCountry { get; set; }

        /// <summary>
        /// Gets or sets the insured birth date.
        /// </summary>
        /// <value>
        /// The insured birth date.
        /// </value>
        public DateTime? InsuredBirthDate { get; set; }

        /// <summary>
        /// Gets or sets the insured relationship.
        /// </summary>
        /// <value>The insured relationship.</value>
        [MaxLength(50)]
        public string InsuredRelationship { get; set; }

        /// <summary>
        /// Gets or sets the insured phone.
        /// </summary>
        /// <value>The insured phone.</value>
        [MaxLength(21)]
        public string InsuredPhone { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether is insured is different from patient
        /// </summary>
        public bool InsuredDifferentThanPatient { get; set; }





        /// <summary>
        /// Gets or sets the primary physician.
        /// </summary>
        /// <value>
        /// The primary physician.
        /// </value>
        public virtual Physician PrimaryPhysician { get; set; }
        /// <summary>
        /// Gets or sets the primary physician identifier.
        /// </summary>
        /// <value>
        /// The primary physician identifier.
        /// </value>
        public int? PrimaryPhysicianId { get; set; }

        /// <summary>
        /// Gets or sets the collection date.
        /// </summary>
        /// <value>
        /// The collection date.
        /// </value>
        public DateTime? CollectionDate { get; set; }
    }
}
