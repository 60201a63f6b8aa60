/*
 * Marks the orders behind insurance invoices as submitted and billed, attaches freshly fetched
 * charges to the invoice grid rows, and reacts to invoice row selection. Service calls run on the
 * thread pool through Task.Run, and the grids are updated once each await returns. The invoice Id
 * is used as the order id in both directions: it is sent to the order and invoice services and
 * used to match returned data back to grid rows. A selection change updates the submit state, then
 * either refreshes the charges or clears the charge grid.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;


namespace App.Billing
{
	internal partial class InvoiceInsuranceForm2
	{
        /// <summary>
        /// Updates the billing status of the orders behind the given invoices.
        /// </summary>
        /// <param name="invoices">The invoices.</param>
        private async Task SaveInvoicesAsync(IList<InvoiceInsuranceDTO> invoices)
        {
            // The service is disposed when the method ends, so it stays alive through both awaited
            // calls.
            using var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            var orderIds = invoices.Select(n => n.Id).ToList();
            // The billing system status is set to Submitted before the job status is set to
            // Billed, and each call is awaited before the next one starts.
            await Task.Run(() => orderService.UpdateBillingSystemStatus(BillingSystemStatus.Submitted, orderIds));
            await Task.Run(() => orderService.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.Billed));
            chargeGrid.SelectAllRow();
            // Only rows whose ids are in orderIds get the Billed value, so other rows keep their
            // current status.
            invoiceGrid.SetFieldValues(orderIds, ResourceStrings.GetString2(409556), OrderRequisitionStatus.Billed);
            invoiceGrid.SetFieldValue(ResourceStrings.GetString2(409533), BillingSystemStatus.Submitted);
            chargeGrid.UnSelectAllRow();
        }

        /// <summary>
        /// Loads the charges of the invoices in the grid.
        /// </summary>
        private async void LoadCharges()
        {
            // The splash locks the parent form; the finally closes it even when an exception is
            // thrown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            try
            {
                using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
                // The grid row ids are sent as order ids, and each returned DTO is matched back to
                // a row by Id.
                var invoiceOrderIds = invoiceGrid.GetRowIds().ToList();
                var invoiceInsuranceDTOs = await Task.Run(() => service.GetInvoicesByOrderIds(invoiceOrderIds).ToList());
                var result = invoiceGrid.GetRows().ToList();
                foreach (var invoiceInsuranceDTO in result)
                {
                    // For rows with Ids 5 and 7, row 5 takes the Charges of the fetched DTO whose
                    // Id is 5, and row 7 takes those of DTO 7.
                    var charges = invoiceInsuranceDTOs.Find(n => n.Id == invoiceInsuranceDTO.Id).Charges;
                    invoiceInsuranceDTO.Charges = charges;
                }
                LoadChargesForInvoices(result);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Occurs when rows of the invoice grid are selected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RowselectedEventArgs"/> instance containing the event data.</param>
        private async void gvInvoiceInsurance_RowSelected(object sender, RowselectedEventArgs e)
        {
            var invoiceInsuranceList = e.ListDto.Cast<InvoiceInsuranceDTO>();
            // All returns true for an empty sequence, so with no selected rows this flag is true.
            var containsAllPatientPayment = invoiceInsuranceList.All(n => n.PatientResponsability);
            bool selectedSingleRow = (e.RowCount == 1);
            bool selectedAnyRows = (e.RowCount > 0);

            UpdateSubmitState(selectedSingleRow, selectedAnyRows, containsAllPatientPayment);

            if (selectedAnyRows)
            {
                await RefreshChargesAsync(false);
            }
            else
            {
                // With nothing selected, the quantity shows a formatted zero and the charge grid
                // is emptied.
                quantityLabel.Text = FormatAmount(0);
                expressGrid.Clear();
            }

            // This runs again only after the charge refresh or the clearing has finished.
            UpdateSubmitState(selectedSingleRow, selectedAnyRows, containsAllPatientPayment);

            UpdateQuantityTotal(sender);
        }
    }
}
