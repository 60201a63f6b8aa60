/*
 * Carries one billed-entity remark (reason code and group code, with no amount) as flat properties
 * and converts it to and from the archive entities. It mirrors the adjustment view model. It is
 * filled from a stored remark, from a RemarkCode plus ids, or from an on-hold record, and it
 * rebuilds either entity through CreateRemark or CreateRemarkOnHold.
 */
#region

using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.Archive;

#endregion

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public class BilledEntityRemarkViewModel : LISDTO
    {
        public int? TransactionManagerId { get; set; }
        public int BilledEntityId { get; set; }
        public int ReasonCodeId { get; set; }
        public string GroupCode { get; set; }
        public string ReasonCode { get; set; }
        public string ReasonDescription { get; set; }

        /// <summary>
        /// remark.ReasonCode must be loaded, because its Code and Description are dereferenced
        /// without a null check.
        /// </summary>
        public BilledEntityRemarkViewModel(BilledEntityRemark remark)
        {
            TransactionManagerId = remark.TransactionManagerId;
            BilledEntityId = remark.BilledEntityId;
            ReasonCodeId = remark.ReasonCodeId;
            GroupCode = remark.GroupCode;
            ReasonCode = remark.ReasonCode.Code;
            ReasonDescription = remark.ReasonCode.Description;
        }

        public BilledEntityRemarkViewModel(int transactionManagerId, int billedEntityId, RemarkCode code,
                                           string groupCode)
        {
            TransactionManagerId = transactionManagerId;
            BilledEntityId = billedEntityId;
            GroupCode = groupCode;
            ReasonCodeId = code.Id;
            ReasonCode = code.Code;
            ReasonDescription = code.Description;
        }

        /// <summary>
        /// TransactionManagerId is not part of the on-hold record, so it stays null here.
        /// </summary>
        public BilledEntityRemarkViewModel(BilledEntityRemarkOnHold remarkOnHold)
        {
            BilledEntityId = remarkOnHold.BilledEntityId;
            ReasonCodeId = remarkOnHold.ReasonCodeId;
            GroupCode = remarkOnHold.GroupCode;
            ReasonCode = remarkOnHold.ReasonCode;
            ReasonDescription = remarkOnHold.ReasonDescription;
        }

        public BilledEntityRemark CreateRemark()
        {
            // With ReasonCodeId at zero or below, a fresh RemarkCode is created from the code text
            // with a placeholder description. With a positive id, only ReasonCodeId is set and the
            // navigation stays empty.
            return ReasonCodeId <= 0
                ? new BilledEntityRemark
                {
                    TransactionManagerId = TransactionManagerId,
                    BilledEntityId = BilledEntityId,
                    ReasonCode = new RemarkCode
                    {
                        Code = ReasonCode,
                        Description = "Missing Description"
                    },
                    GroupCode = GroupCode
                }
                : new BilledEntityRemark
                {
                    TransactionManagerId = TransactionManagerId, BilledEntityId = BilledEntityId,
                    ReasonCodeId = ReasonCodeId, GroupCode = GroupCode
                };
        }

        /// <summary>
        /// The on-hold copy keeps code text and description but not TransactionManagerId.
        /// </summary>
        public BilledEntityRemarkOnHold CreateRemarkOnHold()
        {
            return new BilledEntityRemarkOnHold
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
