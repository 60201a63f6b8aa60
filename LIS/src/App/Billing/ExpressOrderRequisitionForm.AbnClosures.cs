using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm
    {
        // Closures of the ABN checks in CheckAbnOnInsertAsync/CheckAbnOnUpdateAsync; the requisition
        // counterparts of OrderRequisitionForm2's AbnStatusSetter/AbnStatusAccessor.
        private sealed class AbnAlertClosure
        {
            public int RequisitionId;
            public AbnAlertClosure() { }
        }

        private sealed class AbnServiceClosure
        {
            public AbnService AbnService;
            public AbnAlertClosure Holder;
            public AbnServiceClosure() { }

            /// <summary>
            /// Sets the requisition held in Holder back to Pending; the id is read at call time.
            /// </summary>
            internal void ApplyAbnStatus()
            {
                AbnService.UpdateRequisitionAbnStatus(new[] { Holder.RequisitionId }.ToList(), ABNStatus.Pending);
            }
        }

        private sealed class BillingClosure
        {
            public int RequisitionId;
            public BillingClosure() { }
        }

        private sealed class AbnBillingClosure
        {
            public AbnService AbnService;
            public BillingClosure Holder;
            public AbnBillingClosure() { }

            internal ABNStatus GetAbnStatus()
            {
                return AbnService.GetRequisitionAbnStatus(Holder.RequisitionId);
            }

            internal void ApplyAbnStatus()
            {
                AbnService.UpdateRequisitionAbnStatus(new[] { Holder.RequisitionId }.ToList(), ABNStatus.Pending);
            }

            internal void ApplyAbnStatusAgain()
            {
                AbnService.UpdateRequisitionAbnStatus(new[] { Holder.RequisitionId }.ToList(), ABNStatus.Pending);
            }
        }
    }
}
