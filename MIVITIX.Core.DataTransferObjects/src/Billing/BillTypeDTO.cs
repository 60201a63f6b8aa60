using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Billing {

    public class BillTypeDTO : LISDTO {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public BillingPaymentLevel PaymentLevel { get; set; }
        public BillingFormat Format { get; set; }
        public bool PaymentReceipt { get; set; }
        public BillingClaimIndicator ClaimIndicator { get; set; }
        public string TOS { get; set; }
        public string POS { get; set; }
        public string ProviderId { get; set; }
        public string SubmitterId { get; set; }
        public string InterchangeSenderId { get; set; }
        public string InterchangeReceiverId { get; set; }
        public string ApplicationReceiverCode { get; set; }
        public string ApplicationSenderCode { get; set; }
        public bool MultiplePayer { get; set; }
        public bool UseCPTCode { get; set; }
        public bool UseRVSCode { get; set; }
        public bool GenerateWaver { get; set; }
        public bool BillFinalsOnly { get; set; }
        public bool PrintSignature { get; set; }
        public bool ElectronicBilling { get; set; }
        public bool MedicalNecessity { get; set; }
        public bool HCFA { get; set; }
        public bool AllPayers { get; set; }
        public int? ClearingHouseId { get; set; }
        /// <summary>
        /// Built only by the entity constructor, and from a non-null source there, so it is
        /// non-null after that constructor runs.
        /// </summary>
        public RequiredInfoDTO RequiredInfo { get; set; }
        /// <summary>
        /// Holds payer Ids, not payer objects. The entity constructor leaves it null when the
        /// entity's Payers collection is null, so consumers must handle null as well as empty.
        /// </summary>
        public IEnumerable<int> Payers { get; set; }
        public IEnumerable<int> TravelFees { get; set; }

        #region Constructors

        public BillTypeDTO() { }

        /// <summary>
        /// Copies the entity field by field, then derives three members. The two Id lists come from
        /// projections of the entity's collections, and RequiredInfo is wrapped in its own DTO.
        /// </summary>
        public BillTypeDTO(BillingBillType billingBillType) {
            this.Id = billingBillType.Id;
            this.Code = billingBillType.Code;
            this.Name = billingBillType.Name;
            this.Description = billingBillType.Description;
            this.Comments = billingBillType.Comments;
            this.PaymentLevel = billingBillType.PaymentLevel;
            this.Format = billingBillType.Format;
            this.PaymentReceipt = billingBillType.PaymentReceipt;
            this.ClaimIndicator = billingBillType.ClaimIndicator;
            this.TOS = billingBillType.TOS;
            this.POS = billingBillType.POS;
            this.ProviderId = billingBillType.ProviderId;
            this.SubmitterId = billingBillType.SubmitterId;
            this.InterchangeSenderId = billingBillType.InterchangeSenderId;
            this.InterchangeReceiverId = billingBillType.InterchangeReceiverId;
            this.ApplicationReceiverCode = billingBillType.ApplicationReceiverCode;
            this.ApplicationSenderCode = billingBillType.ApplicationSenderCode;
            this.MultiplePayer = billingBillType.MultiplePayer;
            this.UseCPTCode = billingBillType.UseCPTCode;
            this.GenerateWaver = billingBillType.GenerateWaver;
            this.BillFinalsOnly = billingBillType.BillFinalsOnly;
            this.PrintSignature = billingBillType.PrintSignature;
            this.MedicalNecessity = billingBillType.MedicalNecessity;
            this.HCFA = billingBillType.HCFA;
            this.Active = billingBillType.Active;
            this.AllPayers = billingBillType.AllPayers;
            this.ClearingHouseId = billingBillType.ClearingHouseId;
            // Select is lazy, so each enumeration reads the entity's Payers collection again
            // instead of a snapshot. Later changes to that collection show up here, and the entity
            // must still be reachable when the list is enumerated.
            this.Payers = billingBillType.Payers?.Select(x => x.Id);
            this.TravelFees = billingBillType.TravelFees?.Select(x => x.Id);
            // The ?? fallback hands RequiredInfoDTO a new, default RequiredInfo when the entity
            // has none. That keeps the wrapper from ever receiving null and leaves RequiredInfo
            // set rather than null.
            RequiredInfo = new RequiredInfoDTO(billingBillType.RequiredInfo ?? new RequiredInfo());
        }

        #endregion Constructors
    }
}
