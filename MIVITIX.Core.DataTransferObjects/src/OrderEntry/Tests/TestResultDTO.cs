/*
 * Result-side view of a test: result type, code, name, ratio formula, sort keys, scale, level and
 * worksheet, together with its clinical ranges, delta checks, unreportable results and ratio
 * formulas as DTO lists, plus id lists for medications, culture quantities and organisms. The
 * constructor creates each DTO list empty so callers can add to or iterate them at once, while the
 * three id lists are left null.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestResultDTO : LISDTO
    {
        /// <summary>
        /// Ten lists are created here; Medications, CultureQuantities and Organisms are not, so
        /// they must be null-checked or assigned before use.
        /// </summary>
        public TestResultDTO()
        {
            ClinicalRangesNumeric = new List<ClinicalRangeNumericDTO>();
            ClinicalRangesAlpha = new List<ClinicalRangeAlphaDTO>();
            ClinicalRangesAlphaMicro = new List<ClinicalRangeAlphaMicroDTO>();
            ClinicalRangesOpen = new List<ClinicalRangeOpenDTO>();
            ClinicalRangesSpecificCutOff = new List<ClinicalRangeSpecificCutOffDTO>();
            ClinicalRangesTiter = new List<ClinicalRangeTiterDTO>();
            ClinicalRangesMicro = new List<ClinicalRangeMicroDTO>();
            DeltaChecks = new List<DeltaCheckDTO>();
            UnreportableResults = new List<UnreportableResultDTO>();
            RatioFormulas = new List<RatioFormulaDTO>();
        }

        public ResultType ResultType { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public RatioFormula RatioFormula { get; set; }

        public int GroupSort { get; set; }

        public int Sort { get; set; }

        /// <summary>
        /// ResultScale has no constructor default here, so it starts at 0, unlike the -1 set by
        /// TestDTOEntity and TestMasterFileDTO.
        /// </summary>
        public int ResultScale { get; set; }

        public List<ClinicalRangeAlphaDTO> ClinicalRangesAlpha { get; set; }

        public List<ClinicalRangeAlphaMicroDTO> ClinicalRangesAlphaMicro { get; set; }

        public List<ClinicalRangeNumericDTO> ClinicalRangesNumeric { get; set; }

        public List<ClinicalRangeOpenDTO> ClinicalRangesOpen { get; set; }

        public List<ClinicalRangeSpecificCutOffDTO> ClinicalRangesSpecificCutOff { get; set; }

        public List<ClinicalRangeTiterDTO> ClinicalRangesTiter { get; set; }

        public List<UnreportableResultDTO> UnreportableResults { get; set; }

        public List<DeltaCheckDTO> DeltaChecks { get; set; }

        public List<RatioFormulaDTO> RatioFormulas { get; set; }
        /// <summary>
        /// WorkSheetId is a plain int, so an unset worksheet reads as 0 rather than null as in
        /// TestDTOEntity.
        /// </summary>
        public int WorkSheetId { get; set; }

        public int Level { get; set; }

        public List<int> Medications { get; set; }

        public List<int> CultureQuantities { get; set; }

        public List<int> Organisms { get; set; }

        public List<ClinicalRangeMicroDTO> ClinicalRangesMicro { get; set; }
    }
}
