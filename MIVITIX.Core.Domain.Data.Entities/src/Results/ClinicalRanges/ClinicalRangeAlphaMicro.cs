/*
 * Defines a microbiology text result for a test, shaped like the plain alpha range but with an
 * ExcludeFromReports switch, and pairs it with a comparer that matches ranges by Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges
{
    public class ClinicalRangeAlphaMicro : LISEntity
    {
        [MaxLength(30)]
        public string Result { get; set; }

        public ResultFlagAlpha Flag { get; set; }
        public DateTime EffectiveDate { get; set; }
        public bool ExcludeFromReports { get; set; }

        [MaxLength(3000)]
        public string ReferenceRange { get; set; }
        public string ReportComment { get; set; }

        public int TestId { get; set; }
        public virtual Test Test { get; set; }
    }

    /// <summary>
    /// Equality and hash both use Result only, case-sensitively, so two ranges with equal text but
    /// different flags count as duplicates; Result must be non-null for hashing.
    /// </summary>
    public class AlphaMicroComparer : IEqualityComparer<ClinicalRangeAlphaMicro>
    {
        public bool Equals(ClinicalRangeAlphaMicro x, ClinicalRangeAlphaMicro y)
        {
            return x.Result == y.Result;
        }

        public int GetHashCode(ClinicalRangeAlphaMicro cr)
        {
            return cr.Result.GetHashCode();
        }
    }
}
