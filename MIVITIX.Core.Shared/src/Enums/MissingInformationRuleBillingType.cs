 /*
  * Insurance is 0, so Any equals Client | Patient (3), and HasFlag(Insurance) is always true.
  */
 using System;

namespace MIVITIX.Core.Shared.Enums
{
    
    [Flags]
    public enum MissingInformationRuleBillingType
    {
        Insurance = 0,
        Client = 1,
        Patient = 2,
        Any = Insurance | Client |Patient,
        Ignore = 1 << 2
    }
}
