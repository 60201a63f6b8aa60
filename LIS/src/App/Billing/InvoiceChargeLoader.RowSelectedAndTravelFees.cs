/*
 * Toggles charge grid columns when rows are selected and applies one travel fee to the row ids of
 * invoiceClientPatients. Which columns show depends on the read-only flag, how many rows are
 * selected, whether any row has an alternate job status, and whether a single selected row is a
 * travel fee charge. ApplyTravelFees shows a splash, calls the travel fee service and waits for
 * it, then closes the splash.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// Shows or hides the charge columns according to the current selection.
        /// </summary>
        private void OnGridRowSelected(object sender, RowselectedEventArgs e)
        {
            bool singleItemSelected = e.RowCount == 1;
            // Checks every row in invoiceClientPatients, not just the selection; a single match
            // hides all the column groups below.
            bool hasAlternateJobStatus = invoiceClientPatients.GetRows().Any(IsJobStatusAlternate);

            UpdateTotalLabel(sender);
            // This group shows for one or more selected rows; the next group shows only for
            // exactly one.
            chargeFilters.SetColumnsVisibility(!isReadOnly && e.RowCount >= 1 && !hasAlternateJobStatus,
                new string[] { ResourceStrings.GetString2(338847), ResourceStrings.GetString2(347757), ResourceStrings.GetString2(338896) });
            chargeFilters.SetColumnsVisibility(!isReadOnly && singleItemSelected && !hasAlternateJobStatus,
                new string[] { ResourceStrings.GetString2(162639) });

            // True only for a single selection whose first DTO is a ChargeClientPatientDTO with a
            // travel fee charge type.
            bool m2mEditVisibility = singleItemSelected
                && e.ListDto.FirstOrDefault() is ChargeClientPatientDTO charge
                && charge.ChargeType == BillingCharge.TravelFee;

            // These two columns swap: selecting a single travel fee charge hides this one and
            // shows the next.
            chargeFilters.SetColumnsVisibility(!isReadOnly && singleItemSelected && !m2mEditVisibility && !hasAlternateJobStatus,
                new string[] { ResourceStrings.GetString2(323361) });
            chargeFilters.SetColumnsVisibility(m2mEditVisibility && !hasAlternateJobStatus,
                new string[] { ResourceStrings.GetString2(338933) });
        }

        private void ApplyTravelFees(StatusEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Locked);

            List<int> orderIds = invoiceClientPatients.GetRowIds().ToList();
            // The event arguments are reused: Code carries the billing units and Count carries the
            // travel fee id.
            int billingUnits = e.Code;
            int travelFeeId = e.Count;
            List<M2MBillingTravelFeeOrderDTO> travelFees = new List<M2MBillingTravelFeeOrderDTO>
            {
                new M2MBillingTravelFeeOrderDTO { TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };

            using (TravelFeeService travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
            {
                // Wait blocks the calling thread until the service returns; a service exception
                // comes out of Wait as an AggregateException before CloseSplash runs.
                Task.Run(() => travelFeeService.AddTravelFeeMultipleOrders(orderIds, travelFees)).Wait();
            }

            SplashHelper.CloseSplash(true);
        }
    }
}
