/*
 * Full test configuration with its related records held as domain entity objects rather than ids:
 * scalar settings, nullable foreign keys paired with the entity they point to, and one typed list
 * per relation. It is the object-graph counterpart of TestDTOEntity, adding ActiveStatus, a
 * ReferenceLab string, child and parent billing rules and pricing rules, and lacking CptCodes. The
 * constructor applies the same starting values as TestDTOEntity and also creates the two billing
 * rule lists. Each id sits beside its object and nothing in the class keeps the two in agreement,
 * so whoever fills one must fill or clear the other.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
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
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestMasterFileDTO : LISDTO
    {
        /// <summary>
        /// Four lists start empty: ClientsThatUseItCommonly, ChildBillingRules, ParentBillingRules
        /// and ChildReflexiveOrders; the rest, including QCControls, Children and PricingRules, are
        /// null until assigned.
        /// </summary>
        public TestMasterFileDTO()
        {
            // ResultScale starts at -1, not 0; the class itself attaches no meaning to that value.
            ResultScale = -1;
            // Right-to-left chained assignment leaves all three flags false.
            DoNotPrintOnRequisitions = ResearchOnly = FrequencyLimitations = false;
            // The turnaround times and Schedule begin as new instances, so reading their members
            // on a fresh object does not hit null.
            StatTurnAroundTime = new LongTimeSpan();
            RoutineTurnAroundTime = new LongTimeSpan();
            Schedule = new TimeRange();
            ClientsThatUseItCommonly = new List<Client>();
            ChildBillingRules = new List<BillingRule>();
            ParentBillingRules = new List<BillingRule>();
            ChildReflexiveOrders = new List<ReflexiveOrder>();
        }

        #region Scalars

        public string Code { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string AbbreviatedName { get; set; }

        public string AlternateNames { get; set; }

        public TestType Type { get; set; }

        public ResultType ResultType { get; set; }

        public BodyFluidType BodyFluidType { get; set; }

        public RatioFormula RatioFormula { get; set; }

        public decimal Cost { get; set; }

        public int ResultScale { get; set; }

        public bool DoNotPrintOnRequisitions { get; set; }

        public bool FrequencyLimitations { get; set; }

        public bool ResearchOnly { get; set; }

        public string AbnReason { get; set; }

        public TimeRange Schedule { get; set; }

        public LongTimeSpan StatTurnAroundTime { get; set; }

        public LongTimeSpan RoutineTurnAroundTime { get; set; }

        public string RVS { get; set; }

        public string SpecimenRequirements { get; set; }

        public string Methodology { get; set; }

        public string ResultReportComments { get; set; }

        public string BillingComments { get; set; }

        public string WorksheetComments { get; set; }

        public string ClinicalSignificance { get; set; }

        public string DetectionWindow { get; set; }

        public string OrderEntryAlert { get; set; }

        public ToxicologyType ToxicologyType { get; set; }

        public int Sort { get; set; }

        public int WorksheetSort { get; set; }

        /// <summary>
        /// ActiveStatus is a string kept alongside the Active flag inherited from LISDTO; nothing
        /// in this class derives one from the other.
        /// </summary>
        public string ActiveStatus { get; set; }

        public decimal Price { get; set; }

        #endregion Scalars

        #region Complexes

        public int? WorksheetId { get; set; }

        /// <summary>
        /// Worksheet, Location, LOINCCode and TestGroup are virtual so a derived type can override
        /// them; Department and TestCategory are not.
        /// </summary>
        public virtual Worksheet Worksheet { get; set; }

        public int? LocationId { get; set; }

        public virtual Location Location { get; set; }

        public int? LaboratoryId { get; set; }

        /// <summary>
        /// The laboratory is kept as LaboratoryId plus a ReferenceLab name string, not as an entity
        /// object like the other keys.
        /// </summary>
        public string ReferenceLab { get; set; }

        public int? DepartmentId { get; set; }

        public Department Department { get; set; }

        public int? LOINCCodeId { get; set; }

        public virtual LoincCode LOINCCode { get; set; }

        public int? TestGroupId { get; set; }

        public virtual TestGroup TestGroup { get; set; }

        public int? TestCategoryId { get; set; }

        public TestCategory TestCategory { get; set; }

        public List<M2MQCControlTest> QCControls { get; set; }

        public List<TestInstrument> Instruments { get; set; }

        public List<Client> ClientsThatUseItCommonly { get; set; }

        public List<BillingRule> ChildBillingRules { get; set; }

        public List<BillingRule> ParentBillingRules { get; set; }

        public List<ReflexiveOrder> ChildReflexiveOrders { get; set; }

        public List<ClinicalRangeNumeric> ClinicalRangesNumeric { get; set; }

        public List<ClinicalRangeTiter> ClinicalRangesTiter { get; set; }

        public List<ClinicalRangeAlpha> ClinicalRangesAlpha { get; set; }

        public List<ClinicalRangeAlphaMicro> ClinicalRangesAlphaMicro { get; set; }

        public List<ClinicalRangeMicro> ClinicalRangesMicro { get; set; }

        public List<ClinicalRangeOpen> ClinicalRangesOpen { get; set; }

        public List<ClinicalRangeSpecificCut> ClinicalRangesSpecicificCuts { get; set; }

        /// <summary>
        /// Children holds M2MTestTest objects, where TestDTOEntity keeps TestTestDTO rows under the
        /// same member name.
        /// </summary>
        public List<M2MTestTest> Children { get; set; }

        public List<CancellationRule> CancellationRules { get; set; }

        public List<Client> ConfidentialClients { get; set; }

        public List<TestReferenceLab> TestReferenceLabConfig { get; set; }

        public List<Question> Questions { get; set; }

        public List<OrganismGroup> OrganismGroups { get; set; }

        public List<AntibioticGroup> AntibioticGroups { get; set; }

        public List<Finding> Findings { get; set; }

        public List<CultureQuantity> CultureQuantities { get; set; }

        public List<Source> Sources { get; set; }

        public List<Procedure> AllowedProcedures { get; set; }

        public List<UnreportableResult> UnreportableResults { get; set; }

        public List<DeltaCheck> DeltaChecks { get; set; }

        /// <summary>
        /// PricingRules, like the two billing rule lists, exists only in this class and not in
        /// TestDTOEntity.
        /// </summary>
        public List<PricingRule> PricingRules { get; set; }

        public List<ReflexRule> ReflexRules { get; set; }

        /// <summary>
        /// Medications and ConfirmatoryMedications share the Medication type, so only the list a
        /// record sits in tells them apart.
        /// </summary>
        public List<Medication> Medications { get; set; }

        public List<Medication> ConfirmatoryMedications { get; set; }

        public List<PathologyPrefix> PathologyPrefixes { get; set; }

        #endregion Complexes

        /// <summary>
        /// Same label as TestDTOEntity: "Name - Code", or Name alone when Code is null or empty.
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(Code) ? Name : Name + " - " + Code;
        }
    }
}
