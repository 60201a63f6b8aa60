/*
 * Reloads the charges of the insurance invoices and handles row selection in the insurance list. A
 * refresh fetches charges for all invoice rows in one call, attaches each invoice's share, and
 * passes the rows to LoadCharges while a locked splash is shown.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing;

internal partial class InsuranceBillingForm : ScannerForm
{

    private async void OnRefresh()
    {
        if (IsLoaded)
            return;

        SplashHelper.ShowSplashForm(this, true, true,
            ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

        var invoiceIds = invoiceInsurances.GetRowIds().ToList();
        // One fetch covers every invoice; its result is then split by InvoiceId, so an invoice
        // with no matching charge gets an empty list.
        var insuranceChargesList = await FetchChargesAsync(invoiceIds, false);

        var invoiceInsuranceReaderList = invoiceInsurances.GetRows().ToList();

        foreach (var invoiceInsuranceDTO in invoiceInsuranceReaderList)
        {
            var charges = insuranceChargesList
                .Where(x => x.InvoiceId == invoiceInsuranceDTO.Id)
                .ToList();

            invoiceInsuranceDTO.Charges = charges;
        }

        LoadCharges(invoiceInsuranceReaderList);
        SplashHelper.CloseSplash(true);
    }

    private async void OnInsuranceListGridViewRowSelected(object sender, RowselectedEventArgs e)
    {
        // All returns true on an empty selection, so zero selected rows count as all plans.
        var invoiceInsuranceListAllSelected = e.ListDto.Cast<InvoiceInsuranceDTO>().All(x => x.IsPlan);

        bool isOneSelected = e.RowCount == 1;
        bool isAnySelected = e.RowCount > 0;

        if (isAnySelected)
            await BuildChargeStatusAsync(false);
        else
        {
            // With nothing selected, the total is reset to zero and the charge grid is emptied.
            chargesTotalLabel.Text = FormatChargeTotal(0M);
            chargeGrid2.Clear();
            ToggleChargeSelection();
        }

        UpdateButtonStates(isOneSelected, isAnySelected, invoiceInsuranceListAllSelected);
        UpdateFooterTotal(sender);
    }
}
