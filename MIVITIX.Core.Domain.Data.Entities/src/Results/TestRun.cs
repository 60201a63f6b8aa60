/*
 * One run of an order test. It stores result, special result, symbol, flag, report-as,
 * verification and cutoff strings, the time the result was entered, an optional instrument and
 * delta check, and result comments. Several runs may share a ParentId and are told apart by
 * RunNumber, with an IsTheOne flag on each run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace MIVITIX.Core.Domain.Data.Entities.Results;

public class TestRun : LISEntity
{
    /// <summary>
    /// A new run starts at RunNumber 1. Any other number must be set by the caller after
    /// construction.
    /// </summary>
    public TestRun()
    {
        RunNumber = 1;
    }

    public int ParentId { get; set; }
    public virtual M2MOrderTest Parent { get; set; }
    public bool IsTheOne { get; set; }
    public int RunNumber { get; set; }

    [MaxLength(500)]
    public string Result { get; set; }
    [MaxLength(500)]
    public string SpecialResult { get; set; }

    [MaxLength(100)]
    public string Symbol { get; set; }

    /// <summary>
    /// ResultEnteredDate is nullable, so a run can exist before any result is entered.
    /// </summary>
    public DateTime? ResultEnteredDate { get; set; }

    public string Comments { get; set; }
    public int? InstrumentId { get; set; }
    public virtual Instrument Instrument { get; set; }

    public int? DeltaCheckId { get; set; }

    /// <summary>
    /// DeltaCheck is not virtual, unlike the other navigation properties in this class.
    /// </summary>
    public DeltaCheck DeltaCheck { get; set; }
    public virtual ICollection<TestRunResultComment> ResultComments { get; set; }
    [MaxLength(100)]
    public string Flag { get; set; }
    [MaxLength(200)]
    public string ReportAs { get; set; }
    [MaxLength(50)]
    public string ToxicologyVerificationValue { get; set; }
    [MaxLength(50)]
    public string Cutoff { get; set; }
}
