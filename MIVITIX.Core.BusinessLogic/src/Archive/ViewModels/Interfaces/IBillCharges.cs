/*
 * Describes a billable item by its BillableType and BillableId, plus an optional OtherTestId. It
 * is marked Obsolete, so every use raises a compiler warning.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Interfaces;

[Obsolete("This wont be used anymore.")]
public interface IBillCharges
{
    BillableType BillableType { get; set; }
    int BillableId { get; set; }
    /// <summary>
    /// Nullable, so an implementation may leave this unset.
    /// </summary>
    int? OtherTestId { get; set; }
}
