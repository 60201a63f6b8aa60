/*
 * Describes a bill type: how bills of this type are formatted and submitted, the interchange and
 * application identifiers used when sending them, a set of boolean billing options, and optional
 * links to required-info settings and a clearing house. It holds no logic of its own. Payers and
 * TravelFees are navigation collections, and Payers pairs with BillingPayer.BillTypes, each side
 * holding a collection of the other.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Data.Entities.Billing
{
    public class BillingBillType : LISEntity, ICoded
    {
        /// <summary>
        /// This Code pattern is wider than on most billing entities: besides letters, digits, dot,
        /// underscore and hyphen it allows space, plus, ampersand, asterisk and slash, up to 50
        /// characters.
        /// </summary>
        [Required]
        [MaxLength(50)]
        [RegularExpression(@"^[0-9a-zA-Z +&*/._-]+$", ErrorMessage = "Code: Use (-), (_), (.), (&), (*), (/), (+), space, letters and numbers only please")]
        public string Code { get; set; }

        [Required]
        [MaxLength(50)]
        public string Name { get; set; }
        public string Description { get; set; }

        public string Comments { get; set; }

        public BillingPaymentLevel PaymentLevel { get; set; }

        public BillingFormat Format { get; set; }

        public bool PaymentReceipt { get; set; }

        public BillingClaimIndicator ClaimIndicator { get; set; }

        [MaxLength(50)]
        public string TOS { get; set; }

        [MaxLength(50)]
        public string POS { get; set; }

        [MaxLength(50)]
        public string ProviderId { get; set; }

        [MaxLength(50)]
        public string SubmitterId { get; set; }

        /// <summary>
        /// These four identifiers are capped at 15 characters, the same limit as the matching
        /// fields on BillingClearingHouse.
        /// </summary>
        [MaxLength(15)]
        public string InterchangeSenderId { get; set; }

        [MaxLength(15)]
        public string InterchangeReceiverId { get; set; }

        [MaxLength(15)]
        public string ApplicationReceiverCode { get; set; }

        [MaxLength(15)]
        public string ApplicationSenderCode { get; set; }

        public bool MultiplePayer { get; set; }

        public bool UseCPTCode { get; set; }

        public bool GenerateWaver { get; set; }

        public bool BillFinalsOnly { get; set; }

        public bool PrintSignature { get; set; }

        public bool MedicalNecessity { get; set; }

        public bool HCFA { get; set; }

        // An in-house bill type (the lab bills it itself); 010's billing summary lists only these.
        public bool Inhouse { get; set; }

        public bool AllPayers { get; set; }

        /// <summary>
        /// Both foreign keys are nullable, so a bill type can exist with no required-info settings
        /// and no clearing house.
        /// </summary>
        public int? RequiredInfoId { get; set; }

        public virtual RequiredInfo RequiredInfo { get; set; }

        public int? ClearingHouseId { get; set; }

        public virtual BillingClearingHouse ClearingHouse { get; set; }

        /// <summary>
        /// Payers is the other side of BillingPayer.BillTypes.
        /// </summary>
        public virtual ICollection<BillingPayer> Payers { get; set; }

        public virtual ICollection<BillingTravelFee> TravelFees { get; set; }
    }
}
