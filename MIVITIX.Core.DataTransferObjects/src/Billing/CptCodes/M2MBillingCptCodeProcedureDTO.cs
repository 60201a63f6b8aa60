/*
 * Links a procedure to a CPT code with a quantity. It can be built empty or from the domain link,
 * in which case code, name and price come from the linked CPT code. Equality is decided by the
 * procedure and CPT code pair alone.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.CptCodes
{
    public class M2MBillingCptCodeProcedureDTO : LISDTO
    {
        public int ProcedureId { get; set; }
        public int BillingCptCodeId { get; set; }
        public int Quantity { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }

        public M2MBillingCptCodeProcedureDTO() { }

        /// <summary>
        /// Needs both the link and its CptCode navigation to be non-null, or the first read throws.
        /// Price is the CPT code's own price rather than an amount stored on the link, and Active
        /// is the link's own flag.
        /// </summary>
        public M2MBillingCptCodeProcedureDTO(M2MBillingCptCodeProcedure m2MBillingCptCodeProcedure)
        {
            this.Id = m2MBillingCptCodeProcedure.Id;
            this.Code = m2MBillingCptCodeProcedure.CptCode.Code;
            this.Name = m2MBillingCptCodeProcedure.CptCode.Name;
            this.Price = m2MBillingCptCodeProcedure.CptCode.Price;
            this.ProcedureId = m2MBillingCptCodeProcedure.ProcedureId;
            this.BillingCptCodeId = m2MBillingCptCodeProcedure.BillingCptCodeId;
            this.Quantity = m2MBillingCptCodeProcedure.Quantity;
            this.Active = m2MBillingCptCodeProcedure.Active;
        }

        /// <summary>
        /// Id, Quantity and the copied CPT code fields are ignored, so the same pair with a changed
        /// quantity still compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is M2MBillingCptCodeProcedureDTO objS)
                return this.ProcedureId == objS.ProcedureId && this.BillingCptCodeId == objS.BillingCptCodeId;

            return false;
        }
    }
}
