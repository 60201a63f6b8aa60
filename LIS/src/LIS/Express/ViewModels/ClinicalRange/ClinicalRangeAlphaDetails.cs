/*
 * Holds the full view of one alpha clinical range: the result text with its flag, effective date,
 * test, reference range and report comment.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeAlphaDetails : LISDTO
    {
        public string Result { get; set; }
        public int TestId { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string ReferenceRange { get; set; }
        public string ReportComment { get; set; }
    }
}
