using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class AdditionalFeesForm : ResultEntryForm3
    {
        // State of AddAdditionalFees, as the billing orders screen keeps it for the same job.

        /// <summary>
        /// The selected orders; after the fee update their charges and billing status are
        /// recalculated.
        /// </summary>
        private sealed class ChargeUpdateContext
        {
            public List<int> OrderIds;

            internal void UpdateChargesAndBillingStatus()
            {
                using (IBillingOrderServices billingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>())
                {
                    billingOrderServices.UpdateChargesAndBillingSatus(OrderIds);
                }
            }
        }

        /// <summary>
        /// The fee service and the orders it works on; GetAdditionalFeeIds gives the fees those
        /// orders already carry, once each.
        /// </summary>
        private sealed class AdditionalFeeContext
        {
            public ChargeUpdateContext ChargeContext;
            public AditionalFeeService AdditionalFeeServices;

            internal List<int> GetAdditionalFeeIds()
            {
                return AdditionalFeeServices.GetAdditionalFeeIdsByOrderIds(ChargeContext.OrderIds).Distinct().ToList();
            }
        }

        /// <summary>
        /// The fee list picked in the dialog; SaveAdditionalFees sets it on every selected order.
        /// </summary>
        private sealed class FeeUpdateContext
        {
            public AdditionalFeeContext FeeContext;
            public List<global::MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.M2MBillingAdditionalFeeOrderDTO> AdditionalFees;

            internal void SaveAdditionalFees()
            {
                FeeContext.AdditionalFeeServices.UpdateAdditionalFeesMultipleOrders(FeeContext.ChargeContext.OrderIds, AdditionalFees);
            }
        }
    }
}
