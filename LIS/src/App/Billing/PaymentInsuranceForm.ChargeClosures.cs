using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    // State classes of the payment steps in MIVITIX.LIS.InterfacesEnterPayment.cs, written from their callers.
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        /// <summary>
        /// State of SaveIdListAsync: the billing status of the listed orders is recomputed in bulk.
        /// </summary>
        private sealed class BulkStatusUpdate
        {
            public IList<int> billingIds;

            internal void ApplyBulkStatus()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                {
                    service.BulkUpdateBillingStatus(billingIds);
                }
            }
        }

        /// <summary>
        /// State of BuildChargeSummaryAsync: patient-responsibility charges are created from the payment charges, then
        /// the billing status of the orders is recomputed with them included.
        /// </summary>
        private sealed class ChargeClosure
        {
            public List<int> orderIds;
            public IEnumerable<PaymentInsuranceChargesDTO> chargesToUpdate;

            internal void ApplyPatientResponsibility()
            {
                using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    chargeService.CreateChargesPatientResponsibility(chargesToUpdate.ToList());
                }

                using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                {
                    billingOrderService.UpdateBillingStatus(orderIds);
                }
            }
        }

        /// <summary>
        /// State of HasOutstandingCharges: the payment rows whose ids are in the set.
        /// </summary>
        private sealed class ChargeFilterClosure
        {
            public IEnumerable<int> paymentIdSet;

            internal bool IsPaymentInSet(PaymentInsuranceDTO payment)
            {
                return paymentIdSet.Contains(payment.Id);
            }
        }

        /// <summary>
        /// State of LoadAdjustmentCodes: the active adjustment codes the lookup lists, by code.
        /// </summary>
        private sealed class AdjustmentCodeLoadClosure
        {
            public IQueryable<AdjusmentCodeDTO> adjustmentCodes;

            internal void SortAdjustmentCodes(LookupEditor<AdjusmentCodeDTO> editor)
            {
                editor.SetSource(adjustmentCodes.OrderBy(code => code.Code)).SetDisplayMember(nameof(AdjusmentCodeDTO.Code));
                editor.AddColumn<string>(code => code.Code);
                editor.AddColumn<string>(code => code.Description);
            }
        }

        /// <summary>
        /// State of LoadRemarkCodes: the active remark codes the lookup lists, by code.
        /// </summary>
        private sealed class RemarkCodeLoadClosure
        {
            public IQueryable<RemarkCodeDTO> remarkCodes;

            internal void SortRemarkCodes(LookupEditor<RemarkCodeDTO> editor)
            {
                editor.SetSource(remarkCodes.OrderBy(code => code.Code)).SetDisplayMember(nameof(RemarkCodeDTO.Code));
                editor.AddColumn<string>(code => code.Code);
                editor.AddColumn<string>(code => code.Description);
            }
        }

        /// <summary>
        /// State of ApplyRemarkAndAdjustment: a payment passes when one of its charges carries the chosen remark code
        /// and the chosen adjustment code; an empty code does not narrow the rows.
        /// </summary>
        private sealed class ChargeCodeMatcher
        {
            public string remarkCode;
            public string adjustmentCode;

            internal bool HasMatchingCharge(PaymentInsuranceDTO payment)
            {
                return payment.Charges.Any(IsMatchingCharge);
            }

            private bool IsMatchingCharge(PaymentInsuranceChargesDTO charge)
            {
                bool remarkMatches = string.IsNullOrEmpty(remarkCode) || (charge.RemarkCodesList != null && charge.RemarkCodesList.Contains(remarkCode));
                bool adjustmentMatches = string.IsNullOrEmpty(adjustmentCode) || (charge.AdjustmentCodesList != null && charge.AdjustmentCodesList.Contains(adjustmentCode));
                return remarkMatches && adjustmentMatches;
            }
        }
    }
}
