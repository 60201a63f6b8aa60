/*
 * A call generated from one Order under one CallRule. It holds the contact's name, phone and a
 * hash of up to 3000 characters, the order tests whose results are to be called, comments, and
 * optional CallTime and LockTime, with the class marked ILockable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

public class Call : LISEntity, ILockable
{
    [MaxLength(100)]
    public string ContactName { get; set; }
    [MaxLength(50)]
    public string ContactPhone { get; set; }
    [MaxLength(3000)]
    public string ContactHash { get; set; }

    // Call rule
    public virtual CallRule CallRule { get; set; }
    public int CallRuleId { get; set; }

    // The order it is generated from
    public virtual Order Order { get; set; }
    public int OrderId { get; set; }
    public virtual ICollection<M2MOrderTest> ResultsToCall { get; set; }
    public DateTime? CallTime { get; set; }
    [MaxLength(3000)]
    public string Comments { get; set; }
    public DateTime? LockTime { get; set; }
}
