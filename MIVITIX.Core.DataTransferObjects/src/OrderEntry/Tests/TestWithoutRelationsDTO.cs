/*
 * A test's own scalar settings and nullable foreign keys with no related-record lists except
 * CptCodes, which holds M2MBillingCptCodeTestDTO entries. Time values use LongTimeSpanDTO and
 * TimeRangeDTO rather than the types used by TestDTOEntity and TestMasterFileDTO. The EntityName
 * attribute supplies the singular and plural names "Test" and "Tests".
 */
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    [EntityName(Many = "Tests", One = "Test")]
    public class TestWithoutRelationsDTO : LISDTO
    {
        /// <summary>
        /// ResultScale starts at -1 and the time fields get fresh DTOs; FrequencyLimitations and
        /// ResearchOnly are not members here, and CptCodes stays null.
        /// </summary>
        public TestWithoutRelationsDTO()
        {
            ResultScale = -1;
            DoNotPrintOnRequisitions = false;
            StatTurnAroundTime = new LongTimeSpanDTO();
            RoutineTurnAroundTime = new LongTimeSpanDTO();
            Schedule = new TimeRangeDTO();
        }

        public string AbbreviatedName { get; set; }

        public string ActiveStatus { get; set; }

        public string AlternateNames { get; set; }

        public BodyFluidType BodyFluidType { get; set; }

        public string Code { get; set; }

        public decimal Cost { get; set; }

        public List<M2MBillingCptCodeTestDTO> CptCodes { get; set; }

        public int? DepartmentId { get; set; }

        public string DetectionWindow { get; set; }

        public bool DoNotPrintOnRequisitions { get; set; }

        /// <summary>
        /// HasComments is a stored flag; nothing in this class sets it from any comment text.
        /// </summary>
        public bool HasComments { get; set; }

        public int? LocationId { get; set; }

        public int? LOINCCodeId { get; set; }

        public string Name { get; set; }

        public decimal Price { get; set; }

        public RatioFormula RatioFormula { get; set; }

        public string ReferenceLab { get; set; }

        public int? ReferenceLabId { get; set; }

        public int ResultScale { get; set; }

        public ResultType ResultType { get; set; }

        public LongTimeSpanDTO RoutineTurnAroundTime { get; set; }

        public string RVS { get; set; }

        public TimeRangeDTO Schedule { get; set; }

        public string ShortName { get; set; }

        public int Sort { get; set; }

        public LongTimeSpanDTO StatTurnAroundTime { get; set; }

        public int? TestCategoryId { get; set; }

        public int? TestGroupId { get; set; }

        public ToxicologyType ToxicologyType { get; set; }

        public TestType Type { get; set; }

        public int? WorksheetId { get; set; }

        public int WorksheetSort { get; set; }

        /// <summary>
        /// Same label rule: Name alone for a null or empty Code, else "Name - Code".
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(Code) ? Name : Name + " - " + Code;
        }
    }
}
