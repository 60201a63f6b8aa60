/*
 * Carries one billed-entity adjustment (reason code, group code, amount) as flat properties and
 * converts it to and from the archive entities. Three constructors fill it: from a stored
 * adjustment, reading code text and description through its ReasonCode navigation; from an
 * AdjustmentCode plus ids; or from an on-hold record. CreateAdjustment and CreateAdjustmentOnHold
 * turn the flat values back into entities. An on-hold round trip carries no transaction manager or
 * amount.
 */
#region

using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.Archive;

#endregion

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public class BilledEntityAdjustmentViewModel : LISDTO
    {
        public int? TransactionManagerId { get; set; }
        public int BilledEntityId { get; set; }
        public int ReasonCodeId { get; set; }
        public string GroupCode { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonDescription { get; set; }
        public decimal Amount { get; set; }

        /// <summary>
        /// remark.ReasonCode must be loaded and non-null, since its Code and Description are read
        /// directly and a null navigation throws here.
        /// </summary>
        public BilledEntityAdjustmentViewModel(BilledEntityAdjustment remark)
        {
            TransactionManagerId = remark.TransactionManagerId;
            BilledEntityId = remark.BilledEntityId;
            ReasonCodeId = remark.ReasonCodeId;
            GroupCode = remark.GroupCode;
            ReasonCode = remark.ReasonCode.Code;
            ReasonDescription = remark.ReasonCode.Description;
            Amount = remark.Amount;
        }

        public BilledEntityAdjustmentViewModel(
            int transactionManagerId, int billedEntityId, AdjustmentCode code, string groupCode, decimal amount)
        {
            TransactionManagerId = transactionManagerId;
            BilledEntityId = billedEntityId;
            GroupCode = groupCode;
            ReasonCodeId = code.Id;
            ReasonCode = code.Code;
            ReasonDescription = code.Description;
            Amount = amount;
        }

        /// <summary>
        /// The on-hold record supplies no transaction manager or amount, so TransactionManagerId
        /// stays null and Amount stays 0.
        /// </summary>
        public BilledEntityAdjustmentViewModel(BilledEntityAdjustmentOnHold adjustmentOnHold)
        {
            BilledEntityId = adjustmentOnHold.BilledEntityId;
            ReasonCodeId = adjustmentOnHold.ReasonCodeId;
            GroupCode = adjustmentOnHold.GroupCode;
            ReasonCode = adjustmentOnHold.ReasonCode;
            ReasonDescription = adjustmentOnHold.ReasonDescription;
        }

        public BilledEntityAdjustment CreateAdjustment()
        {
            // A ReasonCodeId of zero or less means there is no code id to link, so a new
            // AdjustmentCode is built from the code text with a placeholder description. Otherwise
            // the id is linked and the ReasonCode navigation is left unset. Example: ReasonCodeId
            // 0 and ReasonCode "CO45" give an adjustment whose new code is "CO45" with "Missing
            // Description".
            return ReasonCodeId <= 0
                ? new BilledEntityAdjustment
                {
                    TransactionManagerId = TransactionManagerId,
                    BilledEntityId = BilledEntityId,
                    ReasonCode = new AdjustmentCode
                    {
                        Code = ReasonCode,
                        Description = "Missing Description"
                    },
                    GroupCode = GroupCode,
                    Amount = Amount
                }
                : new BilledEntityAdjustment
                {
                    TransactionManagerId = TransactionManagerId,
                    BilledEntityId = BilledEntityId,
                    ReasonCodeId = ReasonCodeId,
                    GroupCode = GroupCode,
                    Amount = Amount
                };
        }

        /// <summary>
        /// Keeps the code text and description so a later constructor call can restore them, but
        /// drops TransactionManagerId and Amount.
        /// </summary>
        public BilledEntityAdjustmentOnHold CreateAdjustmentOnHold()
        {
            return new BilledEntityAdjustmentOnHold
            {
                BilledEntityId = BilledEntityId,
                ReasonCodeId = ReasonCodeId,
                GroupCode = GroupCode,
                ReasonCode = ReasonCode,
                ReasonDescription = ReasonDescription
            };
        }
    }
}
