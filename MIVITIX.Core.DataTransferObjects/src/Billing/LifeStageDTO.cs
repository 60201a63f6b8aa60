/*
 * Maps a billing life stage into a range-based DTO. The stage's lower and upper bounds, given as
 * year, month and day parts, fill the Init and Final members inherited from RangeDTO. The
 * descriptive fields and the gender restriction are copied alongside them.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Utils;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing {

    public class LifeStageDTO : RangeDTO {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ExtendedDescription { get; set; }
        public Gender Gender { get; set; }
        public string Comments { get; set; }

        #region Constructors

        public LifeStageDTO() { }

        /// <summary>
        /// Copies the six bound parts one to one without normalizing or checking them. For example,
        /// an entity with InitYear 0 and FinalYear 2 arrives here unchanged, and range checks
        /// remain the job of RangeDTO's consumers.
        /// </summary>
        public LifeStageDTO(BillingLifeStage billingLifeStage) {
            this.Id = billingLifeStage.Id;
            this.Code = billingLifeStage.Code;
            this.Name = billingLifeStage.Name;
            this.Description = billingLifeStage.Description;
            this.ExtendedDescription = billingLifeStage.ExtendedDescription;
            this.Gender = billingLifeStage.Gender;
            this.Comments = billingLifeStage.Comments;
            this.InitYear = billingLifeStage.InitYear;
            this.InitMonth = billingLifeStage.InitMonth;
            this.InitDay = billingLifeStage.InitDay;
            this.FinalYear = billingLifeStage.FinalYear;
            this.FinalMonth = billingLifeStage.FinalMonth;
            this.FinalDay = billingLifeStage.FinalDay;
            this.Active = billingLifeStage.Active;
        }

        #endregion Constructors
    }
}
