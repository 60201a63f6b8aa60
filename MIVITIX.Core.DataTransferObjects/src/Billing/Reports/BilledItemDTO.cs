/*
 * Describes one billed charge line. Its total is recomputed from units and unit price on each
 * read, so 2 units at 15.00 give 30.00.
 */
#region Using Directives

using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class BilledItemDTO : LISDTO
    {
        public int OwnerId { get; set; }
        public string Name { get; set; }
        public int UnitCount { get; set; }
        public string CptCode { get; set; }
        public decimal Price => UnitCount * SinglePrice;
        public decimal SinglePrice { get; set; }
    }
}
