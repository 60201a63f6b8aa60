/*
 * Report rule for one required client, with inclusion flags per test kind and for final-only and
 * pending results. It also holds a report type, a SendInAdvance count, attention text, and lists
 * of tests, destinations, units and physicians. An optional scheduler, missing-information
 * settings and custom report hang off it by nullable ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Rules;

public class ReportRule : LISEntity, ICoded
{
    /// <summary>
    /// Stamps CreationDate with the current UTC time, so a rule built in code has a creation time
    /// without the caller setting one, though a caller may still overwrite it.
    /// </summary>
    public ReportRule()
    {
        CreationDate = DateTime.UtcNow;
    }
    // Criteria
    [MaxLength(100)]
    public string Code { get; set; }
    [MaxLength(250)]
    public string Name { get; set; }
    /// <summary>
    /// These flags are bool?, so each has three states: true, false and unset (null), which is not
    /// the same as false.
    /// </summary>
    public bool? IsFinalOnly { get; set; }
    public bool? IsIncludePending { get; set; }
    public bool? IncludeStandardTests { get; set; }
    public bool? IncludeToxicologyTests { get; set; }
    public bool? IncludeMicrobiologyTests { get; set; }
    public bool? IncludePathologyTests { get; set; }
    /// <summary>
    /// Unlike the flags above, this is a plain bool and defaults to false.
    /// </summary>
    public bool UseTestsSelectedJustForFilteringOrders { get; set; }
    public ReportTypeEnum ReportType { get; set; }
    /// <summary>
    /// SendInAdvance is a plain int with no unit or range given, and defaults to 0.
    /// </summary>
    public int SendInAdvance { get; set; }
    public string Attention { get; set; }
    public string AttentionComment { get; set; }

    // Client is mandatory
    public int ClientId { get; set; }
    public virtual Client Client { get; set; }
    
    // Tests may be zero, one or more
    public virtual ICollection<Test> Tests { get; set; }
    public virtual ICollection<Destination> Destinations { get; set; }
    public virtual ICollection<Unit> Units { get; set; }
    public virtual ICollection<Physician> Physicians { get; set; }

    // Scheduler
    public int? SchedulerId { get; set; }
    public virtual Scheduler Scheduler { get; set; }

    /// <summary>
    /// CreationDate is never null, while LastNotificationDate stays null until something sets it.
    /// </summary>
    public DateTime CreationDate { get; set; }
    public DateTime? LastNotificationDate { get; set; }
    public int? MissingInformationSettingsId { get; set; }
    public virtual MissingInformationRuleSettings MissingInformationSettings { get; set; }
    public int? CustomReportId { get; set; }
    public virtual CustomReport CustomReport { get; set; }
    public bool IncludeLabResultsDocuments { get; set; }
}
