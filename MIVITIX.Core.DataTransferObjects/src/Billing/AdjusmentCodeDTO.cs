/*
 * Carries a billing adjustment code between its entity and callers. The parameterless constructor
 * lets serializers or callers fill the properties themselves. The entity constructor copies the
 * fields one by one, including Id and Active, which are set on the base type.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing {

    public class AdjusmentCodeDTO : LISDTO {
        public string Code { get; set; }
        public string Description { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? LastModified { get; set; }
        public DateTime? Stop { get; set; }
        public string Notes { get; set; }
        public string Comments { get; set; }

        #region Constructors

        public AdjusmentCodeDTO() { }

        /// <summary>
        /// Copies each value as is, so Start, Stop and LastModified stay null whenever the entity's
        /// are null. Passing a null entity throws NullReferenceException on the first read.
        /// </summary>
        public AdjusmentCodeDTO(BillingAdjusmentCode billingAdjusmentCode) {
            this.Id = billingAdjusmentCode.Id;
            this.Code = billingAdjusmentCode.Code;
            this.Description = billingAdjusmentCode.Description;
            this.Start = billingAdjusmentCode.Start;
            this.LastModified = billingAdjusmentCode.LastModified;
            this.Stop = billingAdjusmentCode.Stop;
            this.Notes = billingAdjusmentCode.Notes;
            this.Comments = billingAdjusmentCode.Comments;
            this.Active = billingAdjusmentCode.Active;
        }

        #endregion Constructors
    }
}
