/*
 * Result of an invoice preview, pairing the billing system status with the list of charges.
 */
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels
{
    public class TabInvoicePreviewInfo
    {
        public BillingSystemStatus BillingSystemStatus { get; set; }
        public List<ChargeViewModel> Charges { get; set; }
    }
}
