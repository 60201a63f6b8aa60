/*
 * Carries an additional fee with its price and CPT code links, and can be built from the
 * BillingAditionalFee entity. The entity constructor copies id, code, name, description and active
 * flag and wraps each linked CPT code in an M2MAditionalFeeCptCodeDTO; Price is not assigned there
 * and stays zero.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using System.Collections.Generic;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees
{
    public class AditionalFeeDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string Description { get; set; }
        public virtual ICollection<M2MAditionalFeeCptCodeDTO> CptCodes { get; set; }

        /// <summary>
        /// Example: Name "Draw" and Code "D1" gives "Draw (D1)"; a null part is concatenated as
        /// empty text.
        /// </summary>
        public string NameFormatted
        {
            get { return Name + " (" + Code + ")"; }
        }

        /// <summary>
        /// Leaves CptCodes null; callers using this constructor set the list themselves.
        /// </summary>
        public AditionalFeeDTO()
        {
        }

        public AditionalFeeDTO(BillingAditionalFee billingAditionalFee)
        {
            Id = billingAditionalFee.Id;
            Code = billingAditionalFee.Code;
            Name = billingAditionalFee.Name;
            Description = billingAditionalFee.Description;
            Active = billingAditionalFee.Active;
            // A fresh list is created before the loop, so CptCodes is non-null after this
            // constructor even when the entity has no CPT codes.
            CptCodes = new List<M2MAditionalFeeCptCodeDTO>();

            foreach (var c in billingAditionalFee.CptCodes)
            {
                CptCodes.Add(new M2MAditionalFeeCptCodeDTO(c));
            }
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public decimal Cost { get; set; }
        public bool IsBillable { get; set; }
        public bool IsNew { get; set; }
        public int PayerID { get; set; }
        public int ResponsiblePartyID { get; set; }
        public int TestCatalogID { get; set; }
        public int TestID { get; set; }
    }
}
