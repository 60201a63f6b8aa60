/*
 * Delivery package states as [Flags] bits, one power of two each, from Pending (1) to Canceling
 * (1024).
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    [Flags]
    public enum DeliveryPackageStatus
    {
        Pending = 1,
        
        UnknownFormat = 2,
        
        UnknownDestinationType = 4,
        
        Partial = 8,
        
        Sent = 16,
        
        Error = 32,
        
        UnknownContentData = 64,

        Canceled = 128,
        
        Processing = 256,

        TestsNotIncluded = 512,

        Canceling = 1024,

        /// <summary>
        /// All ORs every bit together, giving 2047 (2^11 − 1), so a mask test against All matches
        /// any status. A member added later is covered only if it is ORed in here.
        /// </summary>
        All = Pending | UnknownFormat | UnknownDestinationType | Partial | Sent | Error | UnknownContentData | Canceled | Processing | TestsNotIncluded | Canceling
        
    }
}
