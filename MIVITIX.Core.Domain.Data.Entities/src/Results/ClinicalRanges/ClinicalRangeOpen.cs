/*
 * Holds a test range carrying only an effective date, an optional unit and a report comment, with
 * no bounds, flag or result text.
 */
using System;

using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges
{
    public class ClinicalRangeOpen : LISEntity
    {
        public DateTime EffectiveDate { get; set; }

        public int TestId { get; set; }
        public virtual Test Test { get; set; }

        public int? MeasuringUnitId { get; set; }

        public virtual MeasuringUnit MeasuringUnit { get; set; }
        public string ReportComment { get; set; }
    }
}
