namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.ComplexTypes;
    using MIVITIX.Core.Domain.Data.Interfaces;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;

    /// <summary>
    ///     BillType
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillType : LISEntity, ICoded
    {
        /// <summary>
        /// Every new bill type starts with a non-null RequiredInfo, so callers can set its flags
        /// without checking for null first.
        /// </summary>
        public BillType()
        {
            // RequiredInfo comes from the ComplexTypes namespace and has no key of its own.
            // Leaving it null on a new entity would break reads of its members.
            this.RequiredInfo = new BillingRequiredInfo();
        }
        
        /// <summary>
        ///     Gets or sets the code.
        /// </summary>
        /// <value>
        ///     The code.
        /// </value>
        [MaxLength(50)]
        public string Code { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        [MaxLength(50)]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the description.
        /// </summary>
        /// <value>
        ///     The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets the format.
        /// </summary>
        /// <value>
        ///     The format.
        /// </value>
        [MaxLength(50)]
        public string Format { get; set; }

        /// <summary>
        /// Gets or sets the tos.
        /// </summary>
        /// <value>
        /// The tos.
        /// </value>
        [MaxLength(50)]
        public string TOS { get; set; }

        /// <summary>
        /// Gets or sets the pos.
        /// </summary>
        /// <value>
        /// The pos.
        /// </value>
        [MaxLength(50)]
        public string POS { get; set; }

        /// <summary>
        /// Gets or sets the payment_ posting_ level.
        /// </summary>
        /// <value>
        /// The payment_ posting_ level.
        /// </value>
        [MaxLength(50)]
        public string Payment_Posting_Level { get; set; }

        /// <summary>
        /// Gets or sets the provider identifier.
        /// </summary>
        /// <value>
        /// The provider identifier.
        /// </value>
        [MaxLength(50)]
        public string ProviderId { get; set; }

        /// <summary>
        /// Gets or sets the submitter identifier.
        /// </summary>
        /// <value>
        /// The submitter identifier.
        /// </value>
        [MaxLength(50)]
        public string SubmitterId { get; set; }

        /// <summary>
        /// Gets or sets the claim_ indicator.
        /// </summary>
        /// <value>
        /// Other Non-Federal Programs = 11,
        /// Preferred Provider Organizations = 12,
        /// Point of Service = 13,
        /// Exclusive Provider Organization = 14,
        /// Indemnity Insurance = 15,
        /// Health Maintenance Organization (HMO) Medicare Risk = 16,
        /// Dental Maintenance Organization = 17,
        /// Automobile Medical = "AM",
        /// Blue Cross/Blue Shield = "BL",
        /// Champus = "CH",
        /// Commercial Insurance Co = "CI",
        /// Disability = "DS",
        /// Health Maintenance Organization = "HM",
        /// Liability Medical = "LM",
        /// Medicare = "MD",
        /// Medicare Part A = "MA",
        /// Medicare Part B = "MB",
        /// Medicaid = "MC",
        /// Other Federal Program = "OF",
        /// Title V = "TV",
        /// Veteran Administration Plan = "VA",
        /// Worker’s Compensation Health Claim = "WC",
        /// Federal Employees Program = "FI",
        /// Mutually Defined = "ZZ"
        /// </value>
        public string Claim_Indicator { get; set; }

        /// <summary>
        /// Each read builds a new list, so callers may change the result without affecting other
        /// callers or later reads.
        /// </summary>
        public static List<string> ClaimIndicatorsThatRequiresDateOfInjury
        {
            // These codes match the WC and AM keys in ClaimIndicators and in the Claim_Indicator
            // list above. A claim with either indicator is expected to carry a date of injury.
            // Both lists must use the same spelling of each code.
            get { return new List<string> { "WC", "AM" }; }
        }

        /// <summary>
        /// Gets or sets the type of the insurance.
        /// </summary>
        /// <value>
        /// The type of the insurance.
        /// </value>
        [MaxLength(50)]
        public string Insurance_Type { get; set; }

        /// <summary>
        /// This is a plain flag with no rules of its own in this class. Its name is kept as it
        /// stands.
        /// </summary>
        public bool HCFA { get; set; }

        public bool Payment_Receipt { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// Marks a bill type that allows more than one payer. See the Payers collection below.
        /// </summary>
        public bool Multiple_Payor { get; set; }

        /// <summary>
        /// Use_CPT_Code and Use_RVS_Code are separate flags. Nothing here stops both being true, or
        /// both false.
        /// </summary>
        public bool Use_CPT_Code { get; set; }

        public bool Use_RVS_Code { get; set; }

        public bool Generate_Waver { get; set; }

        /// <summary>
        /// Flag name kept as stored, spelling included. Renaming it would change the mapped column.
        /// </summary>
        public bool Bill_Finalls_Only { get; set; }

        public bool Print_Signature { get; set; }

        public bool Electronic_Billing { get; set; }

        /// <summary>
        /// Marks a bill type that requires medical necessity.
        /// </summary>
        public bool MedicalNecessity { get; set; }

        /// <summary>
        /// Set to a new instance in the constructor. If a caller assigns null later, that is not
        /// guarded.
        /// </summary>
        public BillingRequiredInfo RequiredInfo { get; set; }

        /// <summary>
        ///     Gets or sets the travel fee.
        /// </summary>
        /// <value>
        ///     The travel fee expirimental.
        /// </value>
        [MaxLength(50)]
        public string Travel_Fee { get; set; }

        /// <summary>
        ///     Gets or sets the pricing rules.
        /// </summary>
        /// <value>
        ///     The pricing rules.
        /// </value>
        public virtual ICollection<PricingRule> PricingRules { get; set; }

        /// <summary>
        /// Gets or sets the payers.
        /// </summary>
        /// <value>
        /// The payers.
        /// </value>
        public virtual ICollection<Payer> Payers { get; set; }

        /// <summary>
        /// Gets or sets the clearing house identifier.
        /// </summary>
        /// <value>
        /// The clearing house identifier.
        /// </value>
        public int? ClearingHouseId { get; set; }

        /// <summary>
        /// Gets or sets the clearing house.
        /// </summary>
        /// <value>
        /// The clearing house.
        /// </value>
        public virtual ClearingHouse ClearingHouse { get; set; }


        /// <summary>
        /// Gets or sets the interchange sender identifier.
        /// </summary>
        /// <value>
        /// The interchange sender identifier.
        /// </value>
        [MaxLength(15)]
        public string InterchangeSenderId { get; set; }


        /// <summary>
        /// Gets or sets the interchange receiver identifier.
        /// </summary>
        /// <value>
        /// The interchange receiver identifier.
        /// </value>
        [MaxLength(15)]
        public string InterchangeReceiverId { get; set; }


        /// <summary>
        /// Gets or sets the application receiver code.
        /// </summary>
        /// <value>
        /// The application receiver code.
        /// </value>
        [MaxLength(15)]
        public string ApplicationReceiverCode { get; set; }


        /// <summary>
        /// Gets or sets the application sender code.
        /// </summary>
        /// <value>
        /// The application sender code.
        /// </value>
        [MaxLength(15)]
        public string ApplicationSenderCode { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Shows only the name, so two bill types that share a name but have different codes
            // look the same. A null Name gives null here.
            return Name;
        }
    }

    /// <summary>
    /// Read-only map from claim indicator code to its display name. Each new instance copies the
    /// same fixed set of 24 entries.
    /// </summary>
    public class ClaimIndicators : global::System.Collections.ObjectModel.ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Keys must stay unique, or the initializer throws ArgumentException at construction. The
        /// codes must also match the list documented on Claim_Indicator.
        /// </summary>
        public ClaimIndicators() : base(new Dictionary<string, string>()
        {
           {"11","Other Non-Federal Programs"},
            {"12","Preferred Provider Organizations"},
            {"13","Point of Service"},
            {"14","Exclusive Provider Organization"},
            {"15","Indemnity Insurance"},
            {"16","Health Maintenance Organization (HMO) Medicare Risk"},
            {"17","Dental Maintenance Organization"},
            {"AM","Automobile Medical"},
            {"BL","Blue Cross/Blue Shield"},
            {"CH","Champus"},
            {"CI","Commercial Insurance Co"},
            {"DS","Disability"},
            {"HM","Health Maintenance Organization"},
            {"LM","Liability Medical"},
            {"MD","Medicare"},
            {"MA","Medicare Part A"},
            {"MB","Medicare Part B"},
            {"MC","Medicaid"},
            {"OF","Other Federal Program"},
            {"TV","Title V"},
            {"VA","Veteran Administration Plan"},
            {"WC","Worker’s Compensation Health Claim"},
            {"FI","Federal Employees Program"},
            {"ZZ","Mutually Defined"}
        })
        { }
    }
}
