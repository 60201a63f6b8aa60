/*
 * Carries a travel fee master record with its code, name, description, type and a reduced CPT
 * code, and offers a "Name (Code)" label.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.TravelFees
{
    using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;

    public class TravelFeeDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public BillingTravelFeeType Type { get; set; }

        public CptCodeDTO CptCode { get; set; }

        /// <summary>
        /// For example, name "Fee" with code "F1" gives "Fee (F1)".
        /// </summary>
        public string NameFormatted => this.Name + " (" + this.Code + ")";

        public TravelFeeDTO()
        {
        }

        public TravelFeeDTO(BillingTravelFee billingTravelFee)
        {
            this.Id = billingTravelFee.Id;
            this.Code = billingTravelFee.Code;
            this.Name = billingTravelFee.Name;
            this.Description = billingTravelFee.Description;
            this.Type = billingTravelFee.Type;
            // Copies only the Id, Active and Price of the CPT code, so other CptCodeDTO members
            // keep their defaults; the entity's CptCode must be non-null.
            this.CptCode = new CptCodeDTO
            {
                Id = billingTravelFee.CptCode.Id,
                Active = billingTravelFee.CptCode.Active,
                Price = billingTravelFee.CptCode.Price
            };
            this.Active = billingTravelFee.Active;
        }
    }
}
