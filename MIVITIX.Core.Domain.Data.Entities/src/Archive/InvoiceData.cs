namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using global::System;


    /// <summary>
    /// InvoiceData
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InvoiceData : LISEntity
    {
        /// <summary>
        /// A new charge begins as NotProcessed, not as the enum's default value. Rows read from
        /// storage keep their stored status. UnitCount is not set here, so a new charge starts with
        /// 0 units, unlike BillingRuleCptCode, which starts at 1. The charge can point at a test,
        /// procedure, additional fee, travel fee, organism or other test, each through its own
        /// nullable key. It holds up to four diagnoses and four modifiers in fixed numbered slots,
        /// and they may be empty.
        /// </summary>
        public InvoiceData()
        {
            // If this line is dropped, a new charge starts at whatever the enum defines as zero,
            // and code that picks unprocessed charges would miss it.
            Status = BillChargeStatus.NotProcessed;
        }

        /// <summary>
        /// Gets or sets the test identifier.
        /// </summary>
        /// <value>
        /// The test identifier.
        /// </value>
        public int? TestId { get; set; }
        /// <summary>
        /// Gets or sets the test.
        /// </summary>
        /// <value>
        /// The test.
        /// </value>
        public virtual Test Test { get; set; }

        /// <summary>
        /// Gets or sets the procedure identifier.
        /// </summary>
        /// <value>
        /// The procedure identifier.
        /// </value>
        public int? ProcedureId { get; set; }
       
        /// <summary>
        /// Gets or sets the procedure.
        /// </summary>
        /// <value>
        /// The procedure.
        /// </value>
        public virtual Procedure Procedure { get; set; }

        /// <summary>
        /// Gets or sets the aditional fee identifier.
        /// </summary>
        /// <value>
        /// The aditional fee identifier.
        /// </value>
        public int? AditionalFeeId { get; set; }
        
        /// <summary>
        /// Gets or sets the aditional fee.
        /// </summary>
        /// <value>
        /// The aditional fee.
        /// </value>
        public virtual AditionalFee AditionalFee { get; set; }

        /// <summary>
        /// Gets or sets the travel fee identifier.
        /// </summary>
        /// <value>
        /// The travel fee identifier.
        /// </value>
        public int? TravelFeeId { get; set; }
        
        /// <summary>
        /// Gets or sets the travel fee.
        /// </summary>
        /// <value>
        /// The travel fee.
        /// </value>
        public virtual TravelFee TravelFee { get; set; }

        /// <summary>
        /// Gets or sets the Organisms identifier.
        /// </summary>
        /// <value>
        /// The Organisms identifier.
        /// </value>
        public int? OrganismId { get; set; }
        
        /// <summary>
        /// Gets or sets the Organism.
        /// </summary>
        /// <value>
        /// The Organism.
        /// </value>
        public virtual Organism Organism { get; set; }


        /// <summary>
        /// Gets or sets the sensitivity Organism identifier.
        /// </summary>
        /// <value>
        /// The sensitivity Organism identifier.
        /// </value>
        public int? SensitivityOrganismId { get; set; }
        
        /// <summary>
        /// Gets or sets the sensitivity organims.
        /// </summary>
        /// <value>
        /// The sensitivity organims.
        /// </value>
        public virtual Organism SensitivityOrganism { get; set; }

        /// <summary>
        /// Gets or sets the other test identifier.
        /// </summary>
        /// <value>
        /// The other test identifier.
        /// </value>
        public int? OtherTestId { get; set; }
        
        /// <summary>
        /// Gets or sets the other test.
        /// </summary>
        /// <value>
        /// The other test.
        /// </value>
        public virtual Test OtherTest { get; set; }

        /// <summary>
        /// Gets or sets the test billing rule identifier.
        /// </summary>
        /// <value>
        /// The test billing rule identifier.
        /// </value>
        public int? TestBillingRuleId { get; set; }
        /// <summary>
        /// Gets or sets the test billing rule.
        /// </summary>
        /// <value>
        /// The test billing rule.
        /// </value>
        public virtual TestBillingRule TestBillingRule { get; set; }

        /// <summary>
        /// Gets or sets the cpt code identifier.
        /// </summary>
        /// <value>
        /// The cpt code identifier.
        /// </value>
        public int? CptCodeId { get; set; }
        /// <summary>
        /// Gets or sets the cpt code.
        /// </summary>
        /// <value>
        /// The cpt code.
        /// </value>
        public virtual CptCode CptCode { get; set; }

        /// <summary>
        /// Gets or sets the order identifier.
        /// </summary>
        /// <value>
        /// The order identifier.
        /// </value>
        public int OrderId { get; set; }
        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        public virtual Order Order { get; set; }

        /// <summary>
        /// Gets or sets the single price.
        /// </summary>
        /// <value>
        /// The single price.
        /// </value>
        public decimal SinglePrice { get; set; }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>
        /// The price.
        /// </value>
        public decimal Price { get; set; }

        /// <summary>
        /// Gets or sets the real price.
        /// </summary>
        /// <value>
        /// The real price.
        /// </value>
        public decimal RealPrice { get; set; }

        /// <summary>
        /// Gets or sets the rebilled paid.
        /// </summary>
        /// <value>
        /// The rebilled paid.
        /// </value>
        public decimal RebilledPaid { get; set; }

        /// <summary>
        /// Gets or sets the unit count.
        /// </summary>
        /// <value>
        /// The unit count.
        /// </value>
        public int UnitCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is rebilling.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is rebilling; otherwise, <c>false</c>.
        /// </value>
        public bool IsRebilling { get; set; }

        /// <summary>
        /// Gets or sets the place of service.
        /// </summary>
        /// <value>
        /// The place of service.
        /// </value>
        public string PlaceOfService { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public int Number { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is native price.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is native price; otherwise, <c>false</c>.
        /// </value>
        public bool IsNativePrice { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public BillChargeStatus Status { get; set; }


        /// <summary>
        /// Gets or sets the diagnosis1 identifier.
        /// </summary>
        /// <value>
        /// The diagnosis1 identifier.
        /// </value>
        public int? Diagnosis1Id { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis1.
        /// </summary>
        /// <value>
        /// The diagnosis1.
        /// </value>
        public virtual Diagnosis Diagnosis1 { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis2 identifier.
        /// </summary>
        /// <value>
        /// The diagnosis2 identifier.
        /// </value>
        public int? Diagnosis2Id { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis2.
        /// </summary>
        /// <value>
        /// The diagnosis2.
        /// </value>
        public virtual Diagnosis Diagnosis2 { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis3 identifier.
        /// </summary>
        /// <value>
        /// The diagnosis3 identifier.
        /// </value>
        public int? Diagnosis3Id { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis3.
        /// </summary>
        /// <value>
        /// The diagnosis3.
        /// </value>
        public virtual Diagnosis Diagnosis3 { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis4 identifier.
        /// </summary>
        /// <value>
        /// The diagnosis4 identifier.
        /// </value>
        public int? Diagnosis4Id { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis4.
        /// </summary>
        /// <value>
        /// The diagnosis4.
        /// </value>
        public virtual Diagnosis Diagnosis4 { get; set; }

        /// <summary>
        /// Gets or sets the modifier1 identifier.
        /// </summary>
        /// <value>
        /// The modifier1 identifier.
        /// </value>
        public int? Modifier1Id { get; set; }

        /// <summary>
        /// Gets or sets the modifier1.
        /// </summary>
        /// <value>
        /// The modifier1.
        /// </value>
        public virtual LabModifier Modifier1 { get; set; }

        /// <summary>
        /// Gets or sets the modifier2 identifier.
        /// </summary>
        /// <value>
        /// The modifier2 identifier.
        /// </value>
        public int? Modifier2Id { get; set; }

        /// <summary>
        /// Gets or sets the modifier2.
        /// </summary>
        /// <value>
        /// The modifier2.
        /// </value>
        public virtual LabModifier Modifier2 { get; set; }

        /// <summary>
        /// Gets or sets the modifier3 identifier.
        /// </summary>
        /// <value>
        /// The modifier3 identifier.
        /// </value>
        public int? Modifier3Id { get; set; }

        /// <summary>
        /// Gets or sets the modifier3.
        /// </summary>
        /// <value>
        /// The modifier3.
        /// </value>
        public virtual LabModifier Modifier3 { get; set; }

        /// <summary>
        /// Gets or sets the modifier4 identifier.
        /// </summary>
        /// <value>
        /// The modifier4 identifier.
        /// </value>
        public int? Modifier4Id { get; set; }

        /// <summary>
        /// Gets or sets the modifier4.
        /// </summary>
        /// <value>
        /// The modifier4.
        /// </value>
        public virtual LabModifier Modifier4 { get; set; }
    }
}
