/*
 * Defines a payer: its identity and alternate names, a postal address built from optional country,
 * state, city and zip code rows, contact numbers, provider details and two flags, plus links to
 * bill types, order tests and requisition tests. It holds no logic; every rule is a data
 * annotation applied by whatever validator runs over the entity.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Billing
{
    public class BillingPayer : LISEntity, ICoded
    {
        [Required]
        [MaxLength(50)]
        [RegularExpression(@"^[0-9a-zA-Z +&*/._-]+$", ErrorMessage = "Code: Use (-), (_), (.), (&), (*), (/), (+), space, letters and numbers only please")]
        public string Code { get; set; }

        /// <summary>
        /// A required plain string, not a foreign key, so nothing here keeps it matching the Code
        /// of any BillingClearingHouse.
        /// </summary>
        [Required]
        [MaxLength(50)]
        public string ClearingHouseCode { get; set; }

        [Required]
        [MaxLength(100)]
        public string Name { get; set; }

        [Required]
        [MaxLength(50)]
        public string ShortName { get; set; }

        [MaxLength(3000)]
        public string AlternateNames { get; set; }

        [MaxLength(250)]
        public string Address { get; set; }

        /// <summary>
        /// Each address part is a nullable id with its navigation property, so any subset of
        /// country, state, city and zip code may be set.
        /// </summary>
        public int? CountryId { get; set; }
        public virtual Country Country { get; set; }

        public int? StateId { get; set; }
        public virtual State State { get; set; }

        public int? CityId { get; set; }
        public virtual City City { get; set; }

        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }

        /// <summary>
        /// Holds up to 4 extra zip code characters beside the linked ZipCode row.
        /// </summary>
        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }

        /// <summary>
        /// Phone, Mobile and Fax each take exactly 10 digits: 5551234567 passes, 555-123-4567
        /// fails. The pattern passes null or empty values, so these fields stay optional.
        /// </summary>
        [MaxLength(10)]
        [RegularExpression(@"^[0-9]{10}$", ErrorMessage = "Phone: Use only 10 numeric characters")]
        public string Phone { get; set; }

        [MaxLength(10)]
        [RegularExpression(@"^[0-9]{10}$", ErrorMessage = "Mobile: Use only 10 numeric characters")]
        public string Mobile { get; set; }

        [MaxLength(10)]
        [RegularExpression(@"^[0-9]{10}$", ErrorMessage = "Fax: Use only 10 numeric characters")]
        public string Fax { get; set; }

        [MaxLength(50)]
        public string ProviderId { get; set; }

        [MaxLength(50)]
        public string ProviderPlan { get; set; }

        public bool AcceptAssingment { get; set; }

        public bool ABNCheck { get; set; }

        public string Comments { get; set; }

        public string OrderEntryAlert { get; set; }

        public int? RequiredInfoId { get; set; }

        public virtual RequiredInfo RequiredInfo { get; set; }

        /// <summary>
        /// The other side of BillingBillType.Payers.
        /// </summary>
        public virtual ICollection<BillingBillType> BillTypes { get; set; }

        public virtual ICollection<M2MOrderTest> OrderTests { get; set; }

        public virtual ICollection<RequisitionTest> RequisitionTests { get; set; }
    }
}
