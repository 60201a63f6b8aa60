/*
 * Flat form of a test's full configuration in which each related record is referenced by integer
 * id instead of by object: scalar settings, nullable foreign keys and one List<int> per relation.
 * It mirrors most of TestMasterFileDTO, except that Children holds TestTestDTO link rows, CptCodes
 * is added, and ActiveStatus, ReferenceLab and the billing and pricing rule lists are absent. The
 * constructor sets the values a new instance starts with, and ToString builds a display label from
 * Name and Code.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestDTOEntity : LISDTO
    {
        /// <summary>
        /// Only ClientsThatUseItCommonly and ChildReflexiveOrders get empty lists; every other list
        /// property, Children included, stays null until a caller assigns it, so code reading them
        /// must check for null.
        /// </summary>
        public TestDTOEntity()
        {
            // ResultScale starts at -1 rather than the int default of 0; nothing in this class
            // gives that value a meaning or checks its range.
            ResultScale = -1;
            // Chained assignment runs right to left, setting all three flags to false, the same as
            // their bool defaults.
            DoNotPrintOnRequisitions = ResearchOnly = FrequencyLimitations = false;
            // The two turnaround times and Schedule start as fresh objects rather than null, so a
            // new instance can be read without null checks on them.
            StatTurnAroundTime = new LongTimeSpan();
            RoutineTurnAroundTime = new LongTimeSpan();
            Schedule = new TimeRange();
            ClientsThatUseItCommonly = new List<int>();
            ChildReflexiveOrders = new List<int>();
        }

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

        public decimal Price { get; set; }

        public int? WorksheetId { get; set; }

        public int? LocationId { get; set; }

        public int? LaboratoryId { get; set; }

        public int? DepartmentId { get; set; }

        public int? LOINCCodeId { get; set; }

        public int? TestGroupId { get; set; }

        public int? TestCategoryId { get; set; }

        public List<int> QCControls { get; set; }

        public List<int> Instruments { get; set; }

        public List<int> ClientsThatUseItCommonly { get; set; }

        public List<int> ChildReflexiveOrders { get; set; }

        public List<int> ClinicalRangesNumeric { get; set; }

        public List<int> ClinicalRangesTiter { get; set; }

        public List<int> ClinicalRangesAlpha { get; set; }

        public List<int> ClinicalRangesAlphaMicro { get; set; }

        public List<int> ClinicalRangesMicro { get; set; }

        public List<int> ClinicalRangesOpen { get; set; }

        public List<int> ClinicalRangesSpecicificCuts { get; set; }

        /// <summary>
        /// Unlike the other relations, children are kept as TestTestDTO rows, each carrying owner
        /// and child ids, an optional parent id and an ordinal.
        /// </summary>
        public List<TestTestDTO> Children { get; set; }

        public List<int> CancellationRules { get; set; }

        public List<int> ConfidentialClients { get; set; }

        public List<int> TestReferenceLabConfig { get; set; }

        public List<int> Questions { get; set; }

        public List<int> OrganismGroups { get; set; }

        public List<int> AntibioticGroups { get; set; }

        public List<int> Findings { get; set; }

        public List<int> CultureQuantities { get; set; }

        public List<int> Sources { get; set; }

        public List<int> AllowedProcedures { get; set; }

        public List<int> UnreportableResults { get; set; }

        public List<int> DeltaChecks { get; set; }

        public List<int> ReflexRules { get; set; }

        public List<int> Medications { get; set; }

        public List<int> ConfirmatoryMedications { get; set; }

        public List<int> PathologyPrefixes { get; set; }

        public List<int> CptCodes { get; set; }

        /// <summary>
        /// Returns Name alone when Code is null or empty, otherwise "Name - Code": Name "Glucose"
        /// with Code "GLU" gives "Glucose - GLU", and a null Name with Code "GLU" gives " - GLU".
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(Code) ? Name : Name + " - " + Code;
        }
    }
}
