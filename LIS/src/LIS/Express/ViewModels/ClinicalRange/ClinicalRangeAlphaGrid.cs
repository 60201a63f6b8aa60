/*
 * Holds a grid row for an alpha clinical range, showing only result, flag and effective date.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeAlphaGrid : LISDTO
    {
        public string Result { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public DateTime EffectiveDate { get; set; }
    }
}
