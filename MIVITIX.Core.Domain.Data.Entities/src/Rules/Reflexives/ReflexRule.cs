/*
 * Reflex rule on one required Test, with a code, name, ReflexRuleType and cascade flag. Optional
 * settings are EndAfter, MatchValue, Flag, bill type and payer. Criteria lists cover tests,
 * medications, clients, alpha ranges, microbiology matches, microbiology alpha ranges and
 * toxicology specific-cut ranges.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;

public class ReflexRule : LISEntity
{
    [MaxLength(100)]
    public string Code { get; set; }
    [MaxLength(250)]
    public string Name { get; set; }

    public ReflexRuleType Type { get; set; }
    public bool Cascade { get; set; }
    /// <summary>
    /// EndAfter, MatchValue and Flag are nullable, so any can be left unset. Flag is a plain int
    /// here, not an enum.
    /// </summary>
    public int? EndAfter { get; set; }
    public double? MatchValue { get; set; }
    public int? Flag { get; set; }

    public int TestId { get; set; }
    public virtual Test Test { get; set; }

    /// <summary>
    /// TestId is required, while BillTypeId and PayerId may be null.
    /// </summary>
    public int? BillTypeId { get; set; }
    public virtual BillType BillType { get; set; }

    public int? PayerId { get; set; }
    public virtual Payer Payer { get; set; }
    
    /// <summary>
    /// Tests is a collection kept apart from the single Test that the rule is on.
    /// </summary>
    public virtual ICollection<Test> Tests { get; set; }
    
    public virtual ICollection<Medication> Medications { get; set; }
    public virtual ICollection<Client> Clients { get; set; }
    public virtual ICollection<ClinicalRangeAlpha> AlphaMatches { get; set; }
    public virtual ICollection<ReflexMicrobiologyMatch> MicrobiologyMatches { get; set; }
    public virtual ICollection<ClinicalRangeAlphaMicro> MicrobiologyAlphaMatches { get; set; }
    public virtual ICollection<ClinicalRangeSpecificCut> ToxicologyClinicalRanges { get; set; }
}
