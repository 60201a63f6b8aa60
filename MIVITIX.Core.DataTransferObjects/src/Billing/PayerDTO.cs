/*
 * Carries a billing payer's identity, contact and address ids, provider details and flags,
 * together with the payer's required-info settings and the ids of its bill types. The entity
 * constructor copies the scalar fields one by one, flattens the BillTypes navigation into a list
 * of ids and wraps the RequiredInfo entity in a RequiredInfoDTO. The caller therefore gets an
 * object that holds no entity references.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using MIVITIX.Core.Domain.Data.Entities.Billing;

    public class PayerDTO : LISDTO
    {
        public string Code { get; set; }
        public string ClearingHouseCode { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string AlternateNames { get; set; }
        public string Address { get; set; }
        public int? CountryId { get; set; }
        public int? StateId { get; set; }
        public int? CityId { get; set; }
        public int? ZipCodeId { get; set; }
        public string ZipCodeExtra { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string ProviderId { get; set; }
        public string ProviderPlan { get; set; }
        public bool AcceptAssingment { get; set; }
        public bool ABNCheck { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// Never null after the entity constructor, even when the payer has no required-info row;
        /// null after the parameterless one.
        /// </summary>
        public RequiredInfoDTO RequiredInfo { get; set; }

        /// <summary>
        /// Holds ids only, in the enumeration order of the entity's bill types.
        /// </summary>
        public List<int> BillTypes { get; set; }

        public PayerDTO()
        {
        }

        public PayerDTO(BillingPayer billingPayer)
        {
            this.Id = billingPayer.Id;
            this.Code = billingPayer.Code;
            this.ClearingHouseCode = billingPayer.ClearingHouseCode;
            this.Name = billingPayer.Name;
            this.ShortName = billingPayer.ShortName;
            this.AlternateNames = billingPayer.AlternateNames;
            this.Address = billingPayer.Address;
            this.CountryId = billingPayer.CountryId;
            this.StateId = billingPayer.StateId;
            this.CityId = billingPayer.CityId;
            this.ZipCodeId = billingPayer.ZipCodeId;
            this.ZipCodeExtra = billingPayer.ZipCodeExtra;
            this.Phone = billingPayer.Phone;
            this.Mobile = billingPayer.Mobile;
            this.Fax = billingPayer.Fax;
            this.ProviderId = billingPayer.ProviderId;
            this.ProviderPlan = billingPayer.ProviderPlan;
            this.AcceptAssingment = billingPayer.AcceptAssingment;
            this.ABNCheck = billingPayer.ABNCheck;
            this.Comments = billingPayer.Comments;
            this.Active = billingPayer.Active;
            // billingPayer.BillTypes must be non-null here or Select throws; an empty collection
            // yields an empty list.
            this.BillTypes = billingPayer.BillTypes.Select(x => x.Id).ToList();
            // A missing RequiredInfo is replaced by a newly constructed entity, so the DTO gets a
            // RequiredInfoDTO built from that entity's default values instead of null.
            this.RequiredInfo = new RequiredInfoDTO(billingPayer.RequiredInfo ?? new RequiredInfo());
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string FullDescription { get; set; }
    }
}
