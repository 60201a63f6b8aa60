/*
 * Defines a laboratory test as a billable item. It holds codes and names, result type and scale,
 * price and cost, turnaround times, schedule and report and worksheet texts. It also links to a
 * worksheet, location, reference lab, department, LOINC code, group and category. Its collections
 * attach clinical ranges, billing and reflex rules, child tests, clients, microbiology settings
 * and medications. The constructor sets numeric and boolean defaults, builds the time values and
 * creates four collections, and ToString builds a display label from Name and Code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using Humanizer;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests
{
    public class Test : BillableItem, ICoded
    {
        /// <summary>
        /// Cost and the inherited Price both start at zero through one local. ResultScale starts at
        /// -1 instead of the Int32 default of 0.
        /// </summary>
        public Test()
        {
            Decimal cost;
            cost = default(Decimal);
            Cost = cost;
            Price = cost;
            ResultScale = -1;
            // The chained assignment runs right to left: ResearchOnly becomes false, then flag
            // takes that value, then FrequencyLimitations does. DoNotPrintOnRequisitions is then
            // copied from flag, so all three start false.
            Boolean flag;
            FrequencyLimitations = flag = ResearchOnly = false;
            DoNotPrintOnRequisitions = flag;

            // The two turnaround times and Schedule get fresh instances. Only
            // ClientsThatUseItCommonly, ChildBillingRules, ParentBillingRules and
            // ChildReflexiveOrders are created as empty collections, and the others stay unset
            // until assigned.
            StatTurnAroundTime = new LongTimeSpan();
            RoutineTurnAroundTime = new LongTimeSpan();
            Schedule = new TimeRange();
            ClientsThatUseItCommonly = new List<Client>();
            ChildBillingRules = new Collection<BillingRule>();
            ParentBillingRules = new Collection<BillingRule>();
            ChildReflexiveOrders = new Collection<ReflexiveOrder>();
        }

        /// <summary>
        /// Code is capped at 25 characters and Name at 100, and ToString reads both.
        /// </summary>
        [MaxLength(25)] public String Code { get; set; }
        [MaxLength(100)] public String Name { get; set; }
        [MaxLength(50)] public String ShortName { get; set; }

        [MaxLength(25)] public String AbbreviatedName { get; set; }
        /// <summary>
        /// AlternateNames is one string of up to 3000 characters, not a collection.
        /// </summary>
        [MaxLength(3000)] public String AlternateNames { get; set; }
        public TestType Type { get; set; }
        public ResultType ResultType { get; set; }
        public BodyFluidType BodyFluidType { get; set; }
        public RatioFormula RatioFormula { get; set; }

        public Decimal Cost { get; set; }
        public Int32 ResultScale { get; set; }
        public Boolean DoNotPrintOnRequisitions { get; set; }
        public Boolean FrequencyLimitations { get; set; }
        public Boolean ResearchOnly { get; set; }

        public String AbnReason { get; set; }
        public TimeRange Schedule { get; set; }
        public LongTimeSpan StatTurnAroundTime { get; set; }
        public LongTimeSpan RoutineTurnAroundTime { get; set; }
        [MaxLength(20)] public String RVS { get; set; }
        public String SpecimenRequirements { get; set; }
        public String Methodology { get; set; }
        public String ResultReportComments { get; set; }
        public String ResultReportPlainTextComments { get; set; }

        public String BillingComments { get; set; }
        public String WorksheetComments { get; set; }
        public String ClinicalSignificance { get; set; }

        [MaxLength(200)] public String DetectionWindow { get; set; }

        public String OrderEntryAlert { get; set; }
        public ToxicologyType ToxicologyType { get; set; }
        public Int32 Sort { get; set; }
        public Int32 WorksheetSort { get; set; }

        /// <summary>
        /// Every lookup link here uses a nullable id, so a test may lack a worksheet, location,
        /// reference lab, department, LOINC code, group or category.
        /// </summary>
        public Int32? WorksheetId { get; set; }
        public virtual Worksheet Worksheet { get; set; }

        public Int32? LocationId { get; set; }
        public virtual Location Location { get; set; }

        /// <summary>
        /// The id for the ReferenceLab navigation is named LaboratoryId, not ReferenceLabId.
        /// </summary>
        public Int32? LaboratoryId { get; set; }
        public virtual ReferenceLaboratory ReferenceLab { get; set; }

        public Int32? DepartmentId { get; set; }
        public virtual Department Department { get; set; }

        public Int32? LOINCCodeId { get; set; }
        public virtual LoincCode LOINCCode { get; set; }

        public Int32? TestGroupId { get; set; }
        public virtual TestGroup TestGroup { get; set; }

        public Int32? TestCategoryId { get; set; }
        public virtual TestCategory TestCategory { get; set; }

        public virtual ICollection<M2MQCControlTest> QCControls { get; set; }
        public virtual ICollection<TestInstrument> Instruments { get; set; }
        /// <summary>
        /// ClientsThatUseItCommonly, ConfidentialClients and ResultEntryClients are three separate
        /// Client collections. A client in one is not implied to be in another.
        /// </summary>
        public virtual ICollection<Client> ClientsThatUseItCommonly { get; set; }
        public virtual ICollection<BillingRule> ChildBillingRules { get; set; }
        public virtual ICollection<BillingRule> ParentBillingRules { get; set; }
        public virtual ICollection<ReflexiveOrder> ChildReflexiveOrders { get; set; }

        // Results ranges
        public virtual ICollection<ClinicalRangeNumeric> ClinicalRangesNumeric { get; set; }
        public virtual ICollection<ClinicalRangeTiter> ClinicalRangesTiter { get; set; }
        public virtual ICollection<ClinicalRangeAlpha> ClinicalRangesAlpha { get; set; }
        public virtual ICollection<ClinicalRangeAlphaMicro> ClinicalRangesAlphaMicro { get; set; }
        public virtual ICollection<ClinicalRangeMicro> ClinicalRangesMicro { get; set; }
        public virtual ICollection<ClinicalRangeOpen> ClinicalRangesOpen { get; set; }
        public virtual ICollection<ClinicalRangeSpecificCut> ClinicalRangesSpecicificCuts { get; set; }

        /// <summary>
        /// Children holds M2MTestTest link rows, not Test objects, so each child comes with its
        /// ordinal number and optional parent.
        /// </summary>
        public virtual ICollection<M2MTestTest> Children { get; set; }
        public virtual ICollection<CancellationRule> CancellationRules { get; set; }
        public virtual ICollection<Client> ConfidentialClients { get; set; }
        public virtual ICollection<TestReferenceLab> TestReferenceLabConfig { get; set; }
        public virtual ICollection<Question> Questions { get; set; }

        public virtual ICollection<OrganismGroup> OrganismGroups { get; set; }
        public virtual ICollection<AntibioticGroup> AntibioticGroups { get; set; }
        public virtual ICollection<Finding> Findings { get; set; }
        public virtual ICollection<CultureQuantity> CultureQuantities { get; set; }
        public virtual ICollection<Source> Sources { get; set; }
        public virtual ICollection<Procedure> AllowedProcedures { get; set; }
        public virtual ICollection<UnreportableResult> UnreportableResults { get; set; }
        public virtual ICollection<Results.DeltaCheck> DeltaChecks { get; set; }

        public virtual ICollection<PricingRule> PricingRules { get; set; }
        public virtual ICollection<ReflexRule> ReflexRules { get; set; }

        public virtual ICollection<Medication> Medications { get; set; }
        /// <summary>
        /// Medications and ConfirmatoryMedications are two independent Medication collections.
        /// </summary>
        public virtual ICollection<Medication> ConfirmatoryMedications { get; set; }

        public virtual ICollection<PathologyPrefix> PathologyPrefixes { get; set; }
        public virtual ICollection<M2MBillingCptCodeTest> CptCodes { get; set; }

        public virtual ICollection<Client> ResultEntryClients { get; set; }
        public virtual ICollection<ToxicologyTestClass> ToxicologyTestClasses { get; set; }

        /// <summary>
        /// Returns Name alone when Code is null or empty, and otherwise joins Name and Code with a
        /// dash. For example, Name Glucose with Code GLU gives "Glucose - GLU". A null Name with a
        /// code yields just the dash and the code, and a null Name with no code returns null.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Code))
            {
                return Name;
            }

            return $"{Name} - {Code}";
        }
    }
}
