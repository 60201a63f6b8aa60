/*
 * Carries one billing tab's data: billing type, patient billing records, diagnosis ids, prior
 * authorization text and per-test requisition info. It only holds values and computes or checks
 * nothing.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Shared.Enums;
using LIS.Forms.LorreDorIntegr.ViewModel;

namespace LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels
{
    public class TabBillingInfo
    {
        public TabBillingInfo()
        {
        }

        public BillingType BillingType { get; set; }
        public IEnumerable<PatientBillingInformationDTO> Billings { get; set; }
        public IEnumerable<int> Diagnoses { get; set; }
        public string PriorAuthorization { get; set; }
        public IEnumerable<OrderRequisitionTestInfo> OrderRequisitionTestInfo { get; set; }
    }
}
