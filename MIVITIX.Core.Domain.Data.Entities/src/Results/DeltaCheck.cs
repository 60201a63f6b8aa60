/*
 * Stores a delta check for one Test. It holds a decimal DeltaValue with IsPercent and IsMore
 * flags, a day count, an effective date and an alert message in formatted and plain-text forms.
 * TestRuns point back to it through their nullable DeltaCheckId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results;

public class DeltaCheck : LISEntity
{
    public decimal DeltaValue { get; set; }

    public bool IsPercent { get; set; }

    public bool IsMore { get; set; }

    public int Days { get; set; }

    /// <summary>
    /// A bare MaxLength sets no fixed limit, so the formatted message may be as long as the store
    /// allows.
    /// </summary>
    [MaxLength]
    public string AlertMessage { get; set; }

    public string AlertMessagePlainText { get; set; }

    public int TestId { get; set; }
    public virtual Test Test { get; set; }

    public DateTime EffectiveDate { get; set; }
    public virtual ICollection<TestRun> TestRuns { get; set; }
}
