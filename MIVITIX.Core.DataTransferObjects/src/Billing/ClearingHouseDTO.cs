/*
 * Transfers a clearing house record: its code, name, the four interchange and application
 * identifiers, and a secret key. The entity constructor copies each value straight across,
 * together with Id and Active.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.DataTransferObjects.Billing {

    public class ClearingHouseDTO : LISDTO {
        public string Code { get; set; }
        public string Name { get; set; }
        public string InterchangeSenderId { get; set; }
        public string InterchangeReceiverId { get; set; }
        public string ApplicationReceiverCode { get; set; }
        public string ApplicationSenderCode { get; set; }
        /// <summary>
        /// Copied verbatim from the entity by the constructor, so any place this DTO is serialized
        /// or logged carries the same value.
        /// </summary>
        public string SecretKey { get; set; }

        #region Constructors

        public ClearingHouseDTO() { }

        /// <summary>
        /// A plain one-to-one copy with no transformation. A null argument throws on the first
        /// member access.
        /// </summary>
        public ClearingHouseDTO(BillingClearingHouse billingClearingHouse) {
            this.Id = billingClearingHouse.Id;
            this.Code = billingClearingHouse.Code;
            this.Name = billingClearingHouse.Name;
            this.InterchangeSenderId = billingClearingHouse.InterchangeSenderId;
            this.InterchangeReceiverId = billingClearingHouse.InterchangeReceiverId;
            this.ApplicationReceiverCode = billingClearingHouse.ApplicationReceiverCode;
            this.ApplicationSenderCode = billingClearingHouse.ApplicationSenderCode;
            this.SecretKey = billingClearingHouse.SecretKey;
            this.Active = billingClearingHouse.Active;
        }

        #endregion Constructors
    }
}
