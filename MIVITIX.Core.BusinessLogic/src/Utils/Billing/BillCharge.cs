/*
 * Identifies one billable item by its type and id, with an optional other test id.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Utils.Billing
{
    public class BillCharge : IBillCharges
    {
        public BillableType BillableType { get; set; }
        public int BillableId { get; set; }
        public int? OtherTestId { get; set; }
    }
}
