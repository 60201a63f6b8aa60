/*
 * Transfer form of a billing CPT code. It is either built empty or copied field by field from the
 * BillingCptCode domain entity, and it exposes a display string that joins the name and the code.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.CptCodes
{
    [Serializable]
    public class CptCodeDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string AlternateNames { get; set; }
        public decimal Price { get; set; }
        public string Comments { get; set; }
        public int? Pos { get; set; }
        public int? Tos { get; set; }
        /// <summary>
        /// Rebuilt on each read. Name "Lipid panel" and Code "80061" give "Lipid panel (80061)",
        /// and a null name or code becomes empty text in the result.
        /// </summary>
        public string NameFormatted => Name + " (" + Code + ")";

        public CptCodeDTO() { }

        /// <summary>
        /// Copies every field, including the inherited Id and Active. A null entity throws
        /// NullReferenceException on the first read.
        /// </summary>
        public CptCodeDTO(BillingCptCode billingCptCode)
        {
            this.Id = billingCptCode.Id;
            this.Code = billingCptCode.Code;
            this.Name = billingCptCode.Name;
            this.ShortName = billingCptCode.ShortName;
            this.AlternateNames = billingCptCode.AlternateNames;
            this.Price = billingCptCode.Price;
            this.Comments = billingCptCode.Comments;
            this.Pos = billingCptCode.Pos;
            this.Tos = billingCptCode.Tos;
            this.Active = billingCptCode.Active;
        }
    }
}
