/*
 * Carries a recurring schedule definition, copied field by field from a Scheduler entity. It holds
 * a SchedulerType, a start date, an integer end type with an optional end date and After value, a
 * Repeat value and an optional notification value. The weekday flags, the First through Last flags
 * and the thirty-one flags C1 to C31 are all nullable booleans. Null therefore stays distinct from
 * false, and the constructor keeps whichever one the entity holds.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Common;

public class SchedulerDTO : LISDTO
{
    public SchedulerDTO()
    {
    }

    /// <summary>
    /// Every property declared below is assigned exactly once here. A property added to the entity
    /// or to this class needs its own matching line, because this constructor copies each value
    /// explicitly.
    /// </summary>
    public SchedulerDTO(Domain.Data.Entities.Common.Scheduler scheduler
    )
    {
        // Id and Active are inherited from LISDTO; every other assignment targets a property
        // declared after this constructor.
        Id = scheduler.Id;
        Active = scheduler.Active;
        Type = scheduler.Type;
        StartDate = scheduler.StartDate;
        EndType = scheduler.EndType;
        Repeat = scheduler.Repeat;
        BeforeNotificationValue = scheduler.BeforeNotificationValue;
        EndDate = scheduler.EndDate;
        After = scheduler.After;
        IsMinute = scheduler.IsMinute;
        Sunday = scheduler.Sunday;
        Monday = scheduler.Monday;
        Tuesday = scheduler.Tuesday;
        Wednesday = scheduler.Wednesday;
        Thursday = scheduler.Thursday;
        Friday = scheduler.Friday;
        Saturday = scheduler.Saturday;
        First = scheduler.First;
        Second = scheduler.Second;
        Third = scheduler.Third;
        Fourth = scheduler.Fourth;
        Last = scheduler.Last;
        C1 = scheduler.C1;
        C2 = scheduler.C2;
        C3 = scheduler.C3;
        C4 = scheduler.C4;
        C5 = scheduler.C5;
        C6 = scheduler.C6;
        C7 = scheduler.C7;
        C8 = scheduler.C8;
        C9 = scheduler.C9;
        C10 = scheduler.C10;
        C11 = scheduler.C11;
        C12 = scheduler.C12;
        C13 = scheduler.C13;
        C14 = scheduler.C14;
        C15 = scheduler.C15;
        C16 = scheduler.C16;
        C17 = scheduler.C17;
        C18 = scheduler.C18;
        C19 = scheduler.C19;
        C20 = scheduler.C20;
        C21 = scheduler.C21;
        C22 = scheduler.C22;
        C23 = scheduler.C23;
        C24 = scheduler.C24;
        C25 = scheduler.C25;
        C26 = scheduler.C26;
        C27 = scheduler.C27;
        C28 = scheduler.C28;
        C29 = scheduler.C29;
        C30 = scheduler.C30;
        C31 = scheduler.C31;
    }
    public SchedulerType Type { get; set; }
    public DateTime StartDate { get; set; }
    /// <summary>
    /// EndType is a raw int with no enum constraining it here. EndDate and After are both copied
    /// whatever EndType holds.
    /// </summary>
    public int EndType { get; set; }
    public int Repeat { get; set; }
    /// <summary>
    /// Nullable, so it stays null when the entity holds no value.
    /// </summary>
    public int? BeforeNotificationValue { get; set; }
    public DateTime? EndDate { get; set; }
    public int? After { get; set; }
    public bool? IsMinute { get; set; }
    /// <summary>
    /// The seven weekday flags are nullable, so a consumer has to decide how null differs from
    /// false.
    /// </summary>
    public bool? Sunday { get; set; }
    public bool? Monday { get; set; }
    public bool? Tuesday { get; set; }
    public bool? Wednesday { get; set; }
    public bool? Thursday { get; set; }
    public bool? Friday { get; set; }
    public bool? Saturday { get; set; }
    /// <summary>
    /// First through Fourth and Last are independent nullable flags; nothing here keeps them
    /// mutually exclusive.
    /// </summary>
    public bool? First { get; set; }
    public bool? Second { get; set; }
    public bool? Third { get; set; }
    public bool? Fourth { get; set; }
    public bool? Last { get; set; }
    /// <summary>
    /// C1 through C31 are thirty-one independent nullable flags, copied one to one from the entity
    /// with no validation.
    /// </summary>
    public bool? C1 { get; set; }
    public bool? C2 { get; set; }
    public bool? C3 { get; set; }
    public bool? C4 { get; set; }
    public bool? C5 { get; set; }
    public bool? C6 { get; set; }
    public bool? C7 { get; set; }
    public bool? C8 { get; set; }
    public bool? C9 { get; set; }
    public bool? C10 { get; set; }
    public bool? C11 { get; set; }
    public bool? C12 { get; set; }
    public bool? C13 { get; set; }
    public bool? C14 { get; set; }
    public bool? C15 { get; set; }
    public bool? C16 { get; set; }
    public bool? C17 { get; set; }
    public bool? C18 { get; set; }
    public bool? C19 { get; set; }
    public bool? C20 { get; set; }
    public bool? C21 { get; set; }
    public bool? C22 { get; set; }
    public bool? C23 { get; set; }
    public bool? C24 { get; set; }
    public bool? C25 { get; set; }
    public bool? C26 { get; set; }
    public bool? C27 { get; set; }
    public bool? C28 { get; set; }
    public bool? C29 { get; set; }
    public bool? C30 { get; set; }
    public bool? C31 { get; set; }
}
