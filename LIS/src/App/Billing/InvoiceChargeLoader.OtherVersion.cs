// Another version's members of InvoiceChargeLoader: they use ChargeService.ExecuteChargeRefundAsync, BillingOrderService.UpdateBillingOrderChargesAsync, EnumBillingAction, which exist nowhere; nothing in the program calls them. Out of the build (README).
#region Using Directives

using System;

using System.Collections.Generic;

using System.Linq;

using System.Threading;

using System.Threading.Tasks;



using DevExpress.XtraSplashScreen;



using MIVITIX.Core.BusinessLogic.Interfaces;

using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;

using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;



using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;


using MIVITIX.LIS.Environment;



#endregion



namespace App.Billing

{

    internal partial class InvoiceChargeLoader : ScannerForm

    {

        /// <summary>
        /// Refunds the selected charges, then unbills each selected invoice whose charges have no
        /// unbilled amount left.
        /// </summary>
        private async void btn_refund_UI_ClickAsync(object sender, EventArgs e)

        {

            SplashHelper.ShowSplashForm(

                this,

                true,

                true,

                "Processing",

                "v3_0_06_v3_0_06_Refund_InvoiceAndPatientSelectorDialog1_please_wait_message",

                false,

                true,

                ParentFormState.Locked);



            using (var _chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())

            {

                using (var _BillOrdrService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())

                {

                    // Holds every charge in chargeFilters, not just the selected ones. The refund
                    // uses only the selected ids.
                    List<int> chargesToUpdateBilledPatientList = chargeFilters.GetVisibleRows().Select(x => x.ChargeId)?.Distinct().ToList();



                    List<int> chargesRefundIdList = chargeFilters.GetRowIds().ToList();



                    // The blocking wait runs on a pool thread so the UI thread stays free while
                    // the splash form is up.
                    await Task.Run(() => _chargeService.ExecuteChargeRefundAsync(chargesRefundIdList).GetAwaiter().GetResult());



                    await ApplyExpandedIdsAsync(chargesToUpdateBilledPatientList);



                    // AmountNotBilled is rounded to two decimals, so a leftover such as 0.004
                    // counts as zero and the invoice is unbilled.
                    List<int> invoiceIds = invoiceClientPatients.GetRows()

                        .Where(x => x.Charges.All(c => Math.Round(Convert.ToDecimal(c.AmountNotBilled), 2) == 0))

                        .Select(x => x.InvoiceId)

                        .ToList();



                    if (invoiceIds.Any())

                    {

                        await Task.Run(() =>

                        {

                            foreach (int invoiceId in invoiceIds)

                            {

                                _BillOrdrService.UpdateBillingOrderChargesAsync(

                                    invoiceId,

                                    true,

                                    EnumBillingAction.UnBilled,

                                    null).GetAwaiter().GetResult();

                            }

                        });



                        await RunInBackgroundAsync(invoiceIds);

                        invoiceClientPatients.FilterRows(x => invoiceIds.Contains(x.InvoiceId));

                        chargeGrid.UnSelectAllRow();

                        invoiceGrid.Clear();

                        NotifyRowSelected();

                    }



                    RefreshInvoiceGrid();

                    SplashHelper.CloseSplash(true);

                }

            }

        }

    }

}
