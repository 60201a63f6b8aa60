/*
 * A coded payer with a clearing-house code, names, phone, fax, provider data, billing switches and
 * free-text comments. Its address is split into optional links to Country, State, City and
 * ZipCode. It also holds collections of Destinations, PricingRules and BillTypes, plus a
 * BillingRequiredInfo held in RequiredInfo. MaxLength caps the strings: for example, ZipCodeExtra
 * allows 4 characters, Phone 21 and AlternateNames 3000.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class Payer : LISEntity, ICoded
    {
        /// <summary>
        /// Creating RequiredInfo here means a new payer never starts with it null, so code that
        /// reads its members needs no null check.
        /// </summary>
        public Payer()
        {
            this.RequiredInfo = new BillingRequiredInfo();
        }
        [MaxLength(50)]
        public string Code { get; set; }
        [MaxLength(50)]
        public string ClearingHouseCode { get; set; }
        [MaxLength(100)]
        public string Name { get; set; }
        [MaxLength(50)]
        public string ShortName { get; set; }
        [MaxLength(3000)]
        public string AlternateNames { get; set; }
        [MaxLength(250)]
        public string Address { get; set; }

        public int? CountryId { get; set; }
        public virtual Country Country { get; set; }

        public int? StateId { get; set; }
        public virtual State State { get; set; }

        public int? CityId { get; set; }
        public virtual City City { get; set; }

        public int? ZipCodeId { get; set; }
        public virtual ZipCode ZipCode { get; set; }

        [MaxLength(4)]
        public string ZipCodeExtra { get; set; }
        [MaxLength(21)]
        public string Phone { get; set; }
        [MaxLength(50)]
        public string Fax { get; set; }
        [MaxLength(50)]
        public string ProviderId { get; set; }
        [MaxLength(50)]
        public string ProviderPlan { get; set; }
        public bool AcceptAssingment { get; set; }
        public string Comments { get; set; }
        public bool ABNCheck { get; set; }
        public virtual ICollection<Destination> Destinations { get; set; }
        public BillingRequiredInfo RequiredInfo { get; set; }
        public virtual ICollection<PricingRule> PricingRules { get; set; }
        public virtual ICollection<BillType> BillTypes { get; set; }

        /// <summary>
        /// The display text is Name alone, so this returns null when Name is unset.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
