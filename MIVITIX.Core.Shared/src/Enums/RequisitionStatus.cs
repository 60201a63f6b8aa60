using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Status of a requisition.
    /// </summary>
    [Flags]
    public enum RequisitionStatus
    {
        None = 0,
        Active = 1 << 0,
        All = Active | Approved | Cancel | Cancelled | CheckedIn | Collected | Complete | Completed | Confirmed | CorrectionResults | Created | Done | Draft | Inactive | New | NotCollected | NotDefined | NotStarted | Open | Pending | PendingFinalization | Printed | Received | Registered | Requisition | Verified,
        AllStatusType = Active | Approved | Cancel | Cancelled | CheckedIn | Collected | Complete | Completed | Confirmed | CorrectionResults | Created | Done | Draft | Inactive | New | NotCollected | NotDefined | NotStarted | Open | Pending | PendingFinalization | Printed | Received | Registered | Requisition | Verified,
        Approved = 1 << 1,
        Cancel = 1 << 2,
        Canceled = Cancelled,
        Cancelled = 1 << 3,
        CheckedIn = 1 << 4,
        Collected = 1 << 5,
        Complete = 1 << 6,
        Completed = 1 << 7,
        Confirmed = 1 << 8,
        CorrectionResults = 1 << 9,
        Created = 1 << 10,
        Done = 1 << 11,
        Draft = 1 << 12,
        Inactive = 1 << 13,
        New = 1 << 14,
        NotCollected = 1 << 15,
        NotDefined = 1 << 16,
        NotStarted = 1 << 17,
        Open = 1 << 18,
        Pending = 1 << 19,
        PendingFinalization = 1 << 20,
        Printed = 1 << 21,
        Received = 1 << 22,
        Registered = 1 << 23,
        Requisition = 1 << 24,
        Verified = 1 << 25
    }
}
