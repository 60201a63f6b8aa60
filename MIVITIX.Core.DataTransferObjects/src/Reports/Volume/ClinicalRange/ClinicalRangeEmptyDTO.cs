/*
 * Fills IClinicalRangeResult for a test that has no range. Range, unit, gender and cutoff are
 * empty, while the code, the type names and an Amount of 1 are still exposed.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    public class ClinicalRangeEmptyDTO : TestVolumeAllDTO, IClinicalRangeResult
    {
        /// <summary>
        /// There is no ToUpper call here, so an unnamed ResultType value comes through as null
        /// instead of throwing.
        /// </summary>
        public string ResultTypeFormatted => Enum.GetName(typeof(ResultType), ResultType);
        public string TestCode => Code;
        public string TestTypeFormatted => Enum.GetName(typeof(TestType), TestType).ToUpper();
        public string MeasuringUnitName => String.Empty;
        public string ClinicalRange => string.Empty;
        public string GenderFormmatted => string.Empty;
        public string CutOffFormatted => string.Empty;
        public int Amount => 1;
    }
}
