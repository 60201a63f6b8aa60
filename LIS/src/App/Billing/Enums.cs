/*
 * Defines the flag and state enums for the billing code.
 */
using System;

namespace App.Billing;

[Flags]
internal enum ItemStyle : uint
{
    None = 0u,
    Visible = 1u,
    Enabled = 2u,
    Editable = 4u,
    Required = 8u,
    Sortable = 16u,
    Filterable = 32u,
    Groupable = 64u,
    Resizable = 128u,
    Movable = 256u,
    Hideable = 512u,
    Exportable = 1024u,
    Printable = 2048u,
    Searchable = 4096u,
    Pinnable = 8192u,
    Summarizable = 16384u,
    /// <summary>
    /// uint.MaxValue sets all 32 bits, not just the 15 named flags, so a value built from named
    /// flags never equals All.
    /// </summary>
    All = uint.MaxValue
}

/// <summary>
/// There is no zero member, so default(AccessRight) has no name.
/// </summary>
[Flags]
internal enum AccessRight
{
    Read = 1,
    Write = 2,
    Create = 4,
    Delete = 8
}

[Flags]
internal enum ReportPart
{
    None = 0,
    Summary = 1,
    Details = 2,
    /// <summary>
    /// Totals is 3, which equals Summary (1) | Details (2), so setting Totals sets both, and
    /// HasFlag(Totals) is true only when both bits are present.
    /// </summary>
    Totals = 3,
    Charts = 4,
    Appendix = 8
}

internal enum GridMode
{
    Default = 0
}

internal enum OrderState
{
    Pending = 0,
    Active = 1,
    Closed = 2
}

/// <summary>
/// Values run 0 to 7 in rising order, so numeric comparison follows the priority order.
/// </summary>
internal enum Priority2
{
    None = 0,
    Lowest = 1,
    Low = 2,
    Normal = 3,
    High = 4,
    Urgent = 5,
    Critical = 6,
    Emergency = 7
}

internal enum Stage
{
    Created = 0,
    Opened = 1,
    Loaded = 2,
    Disposed = 3
}
