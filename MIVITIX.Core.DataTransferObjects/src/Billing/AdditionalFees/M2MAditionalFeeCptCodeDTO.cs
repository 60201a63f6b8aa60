/*
 * Represents one CPT code attached to an additional fee, with its quantity. The entity constructor
 * copies the link ids, quantity and active flag, and takes code and name from the linked CptCode;
 * Price is not assigned there.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees
{
    public class M2MAditionalFeeCptCodeDTO : LISDTO
    {
        public int BillingAditionalFeeId { get; set; }
        public int BillingCptCodeId { get; set; }
        public int Quantity { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }

        public M2MAditionalFeeCptCodeDTO()
        {
        }

        public M2MAditionalFeeCptCodeDTO(M2MBillingAditionalFeeCptCode m2MBillingAditionalFeeCptCode)
        {
            Id = m2MBillingAditionalFeeCptCode.Id;
            // Null-conditional access, so a null CptCode navigation yields null Code and Name
            // instead of throwing.
            Code = m2MBillingAditionalFeeCptCode.CptCode?.Code;
            Name = m2MBillingAditionalFeeCptCode.CptCode?.Name;
            BillingAditionalFeeId = m2MBillingAditionalFeeCptCode.BillingAditionalFeeId;
            BillingCptCodeId = m2MBillingAditionalFeeCptCode.BillingCptCodeId;
            Quantity = m2MBillingAditionalFeeCptCode.Quantity;
            Active = m2MBillingAditionalFeeCptCode.Active;
        }
    }
}
