/*
 * One additional fee: its code and name, the order, requisition and fee ids it links, whether it
 * is included in the invoice, and its billing charge status.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels
{
    public class AdditionalFeeVM : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public int OrderId { get; set; }
        public int RequisitionId { get; set; }
        public int AdditionalFeeId { get; set; }
        public bool IncludedInInvoice { get; set; }
        public BillChargeStatus BillingLevel { get; set; }
    }
}
