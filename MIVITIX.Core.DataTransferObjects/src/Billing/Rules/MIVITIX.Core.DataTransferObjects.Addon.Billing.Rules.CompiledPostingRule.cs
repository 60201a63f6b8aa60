using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules;

/// <summary>
/// Holds a compiled view of a posting rule:
/// - Scalar filters + IDs per filter type
/// - Actions as flags for simple enforcement
/// </summary>
public sealed class CompiledPostingRule
{
    // Scalars
    public int RuleId { get; set; }
    public string? Name { get; set; }
    public bool Active { get; set; }
    public DateTime? EffectiveDate { get; set; }

    public bool AllBillTypes { get; set; }
    public bool AllPayers { get; set; }

    // Actions
    public bool ActionTransactionOnHold { get; set; }
    public bool ActionAddToCase { get; set; }
    public bool ActionNotifyAssignedTo { get; set; }

    // Filters (IDs)
    public HashSet<int> BillTypeIds { get; set; } = new();
    public HashSet<int> PayerIds { get; set; } = new();
    /// <summary>
    /// Code filters compare case-insensitively, so "co" and "CO" count as the same adjustment code;
    /// a set also holds each code only once.
    /// </summary>
    public HashSet<string> AdjustmentCodes { get; set; } = new(StringComparer.OrdinalIgnoreCase);
    public HashSet<string> RemarkCodes { get; set; } = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Unlike the other filters this is a list, so duplicate case ids are kept and their order is
    /// preserved.
    /// </summary>
    public List<int> CaseIds { get; set; } = new();
    public HashSet<string> GroupCodes { get; set; } = new(StringComparer.OrdinalIgnoreCase);
}
