/*
 * Defines one accepted text result for a test, with a flag, an effective date, reference range
 * text and a report comment. Result is limited to 30 characters, and unlike the QC lot ranges,
 * Flag is not nullable here.
 */
using System;
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges
{
    public class ClinicalRangeAlpha : LISEntity
    {
        [MaxLength(30)]
        public string Result { get; set; }

        public ResultFlagAlpha Flag { get; set; }
        public DateTime EffectiveDate { get; set; }

        [MaxLength(3000)]
        public string ReferenceRange { get; set; }

        public int TestId { get; set; }
        public virtual Test Test { get; set; }
        public string ReportComment { get; set; }
    }
}
