/*
 * Flags that name concurrence areas. The low bits 1 to 32 are single areas that can combine. The
 * later members are multiples of 64, such as 1 << 6 = 64 and 19 << 6 = 1216.
 */
using System;

namespace MIVITIX.Core.Shared.Enums
{
    
    /// <summary>
    /// All is 2 | 4 | 8 | 16 | 32 = 62. It does not include None (1).
    /// </summary>
    [Flags]
    public enum ConcurrenceArea
    {
        None = 1,
        Standard = 2,
        Microbiology = 4,
        Toxicology = 8,
        Pathology = 16,
        Invoice = 32,
        All = Standard | Microbiology | Toxicology | Pathology | Invoice,
        /// <summary>
        /// From here each value is n &lt;&lt; 6, a multiple of 64, so none shares a bit with All
        /// (62) or None (1).
        /// </summary>
        BillInvoiceForm = 1 << 6,
        Billing = 2 << 6,
        CallBag = 3 << 6,
        FromCore = 4 << 6,
        MICRO_RESULT = 5 << 6,
        MassResultEntry = 6 << 6,
        /// <summary>
        /// ORDER is declared before Order but refers to it, so both equal 8 &lt;&lt; 6 = 512.
        /// </summary>
        ORDER = Order,
        Order = 8 << 6,
        OrderUpdate = 9 << 6,
        OrderedTest = 10 << 6,
        PathologyResultsRelease = 11 << 6,
        PhysiciansToOrders = 12 << 6,
        ResultEntry = 13 << 6,
        ResultReports = 14 << 6,
        ResultToxicology = 15 << 6,
        Results = 16 << 6,
        ToxicologySummaryResult = 17 << 6,
        Transmit = 18 << 6,
        Work = 19 << 6
    }
}
