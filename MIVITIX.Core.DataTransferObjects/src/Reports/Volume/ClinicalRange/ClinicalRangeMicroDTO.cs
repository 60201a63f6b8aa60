/*
 * Describes a microbiology range row: its micro flag, an optional organism count threshold, and
 * lists of organism names and culture quantities. Range, unit, gender and cutoff text are empty.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    public class ClinicalRangeMicroDTO : TestVolumeAllDTO, IClinicalRangeResult
    {
        public int? MoreThanOrganisms { get; set; }
        public ResultFlagMicro Flag { get; set; }
        /// <summary>
        /// Both lists are virtual, so a derived type can override their getters and setters.
        /// </summary>
        public virtual IList<string> Organisms { get; set; }
        public virtual IList<string> CultureQuantities { get; set; }
        public string ResultTypeFormatted => Enum.GetName(typeof(ResultType), ResultType);
        public string TestCode => Code;
        /// <summary>
        /// Throws NullReferenceException if TestType has no named member, because ToUpper is called
        /// on the null name.
        /// </summary>
        public string TestTypeFormatted => Enum.GetName(typeof(TestType), TestType).ToUpper();
        public string MeasuringUnitName => String.Empty;
        public string ClinicalRange => string.Empty;
        public string GenderFormmatted => string.Empty;
        public string CutOffFormatted => string.Empty;
        public int Amount => 1;
    }
}
