/*
 * Links a test to a CPT code with a quantity. It can be built empty or from the domain link, in
 * which case code, name, price and the code's active state come from the linked CPT code. Equality
 * is decided by the test and CPT code pair alone.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.CptCodes
{
    public class M2MBillingCptCodeTestDTO : LISDTO
    {
        public int TestId { get; set; }
        public int BillingCptCodeId { get; set; }
        public int Quantity { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public bool CptCodeActive { get; set; }

        public M2MBillingCptCodeTestDTO() { }

        /// <summary>
        /// Needs both the link and its CptCode navigation to be non-null, or the first read throws.
        /// Price is the CPT code's own price, not a link-specific amount.
        /// </summary>
        public M2MBillingCptCodeTestDTO(M2MBillingCptCodeTest m2MBillingCptCodeTest)
        {
            this.Id = m2MBillingCptCodeTest.Id;
            this.Code = m2MBillingCptCodeTest.CptCode.Code;
            this.Name = m2MBillingCptCodeTest.CptCode.Name;
            this.Price = m2MBillingCptCodeTest.CptCode.Price;
            this.TestId = m2MBillingCptCodeTest.TestId;
            this.BillingCptCodeId = m2MBillingCptCodeTest.BillingCptCodeId;
            this.Quantity = m2MBillingCptCodeTest.Quantity;
            this.Active = m2MBillingCptCodeTest.Active;
            // Kept apart from Active: Active is the link's flag, while this one is the CPT code's
            // flag, so a live link to an inactive code shows true and false.
            this.CptCodeActive = m2MBillingCptCodeTest.CptCode.Active;
        }

        /// <summary>
        /// Id, Quantity and the copied fields are ignored, so a changed quantity or price for the
        /// same test and code pair still compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is M2MBillingCptCodeTestDTO objS)
                return this.TestId == objS.TestId && this.BillingCptCodeId == objS.BillingCptCodeId;

            return false;
        }
    }
}
