using System;

namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// The values run in sequence, so a combined value can equal a single member. For example,
    /// Requisition | Order = 3 is the same as Patient.
    /// </summary>
    [Flags]
    public enum LogType
    {
        None = 0,
        Requisition = 1,
        Order = 2,
        Patient = 3,
        Results = 4,
        StandingOrder = 5,
        MicrobiologyResults = 6,
        Test = 7,
        ModifierRule = 8,
        PermittedDxRule = 9,
        PriceRule = 10,
        BillingRule = 11,
        PanelBillingRule = 12,
        Transaction = 13,
    }
}
