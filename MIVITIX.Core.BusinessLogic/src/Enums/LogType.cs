/*
 * Log categories with values 1 through 6 in declaration order. Zero has no name, so an unset
 * LogType matches no member.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Enums
{
    [Flags]
    public enum LogType
    {
        Requisition = 1,
        Order = 2,
        Patient = 3,
        Results = 4,
        StandingOrder = 5,
        MicrobiologyResults = 6
    }
}
