/*
 * Handlers for the invoice grid's toolbar buttons, plus a routine that attaches fetched charges to
 * visible invoice rows. The link, print and patient handlers share one pattern: collect ids from
 * the invoice rows, open a helper dialog, then under a locked splash call ProcessIdsAsync, clear
 * the row selection and the charge grid, and close the splash. The charge-status button passes
 * Pending to SetChargeStatusAsync, and the additional-fees button saves through SaveSelectedAsync
 * instead.
 */
using Castle.Core.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
  internal partial class InvoiceChargeEditor : ScannerForm
  {
    /// <summary>
    /// Fetches charges for all ids in one call, then hands each invoice only the charges whose
    /// Parent.InvoiceId matches it; ids with no visible row are skipped.
    /// </summary>
    private async Task AttachChargesAsync(IList<int> ids)
    {
      IList<ChargeClientPatientDTO> charges = await GetChargesAsync(ids, false);
      if (ids.Any() == false)
      {
        return;
      }

      foreach (var id in ids)
      {
        // The null-conditional makes a null row list yield no invoice, so that id is skipped.
        InvoiceClientPatientDTO invoice = invoices.GetVisibleRows()?.Where(x => x.InvoiceId == id).FirstOrDefault();
        if (invoice != null)
        {
          invoice.Charges = charges.Where(charge => charge.Parent.InvoiceId == id).ToList();

          // Each charge keeps the invoice's status as it was before the next step overwrites it;
          // an invoice in status X leaves its charges with "X" while the invoice becomes
          // Cancelada.
          invoice.Charges.ToList().ForEach(charge => { charge.JobStatus = invoice.OrderJobStatus.ToString(); charge.LoadCharges = true; });

          invoice.OrderJobStatus = OrderRequisitionStatus.Cancelada;
          invoice.LoadCharges = true;
        }
      }

      // The view is refreshed once, after every matching row has been updated.
      InvokeOnUiThread3(RefreshInvoiceView);
    }

    private async void BtnLinkCases_ItemClick(object sender, ItemClickEventArgs e)
    {
      // The ids are captured before the dialog so the same set is reprocessed afterwards.
      List<int> orderIds = invoices.GetRowIds().ToList();
      await CaseLinkHelpers.LinkOrderCasesAsync(this, orderIds.ToArray());

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
      await ProcessIdsAsync(orderIds, false);
      this.invoiceGrid.UnSelectAllRow();
      // Clearing the charge grid after the reload keeps charges from before it from staying on
      // screen.
      this.chargeGrid.Clear();
      SplashHelper.CloseSplash(true);
    }

    private async void BtnPrintDocuments_ItemClick(object sender, ItemClickEventArgs e)
    {
      List<int> ids = invoices.GetRowIds().ToList();
      ExpressDocumentHelper.SelectOrdersDocuments(ids, this, null);

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
      await ProcessIdsAsync(ids, false);
      this.invoiceGrid.UnSelectAllRow();
      this.chargeGrid.Clear();
      SplashHelper.CloseSplash(true);
    }

    private async void BtnEditPatients_ItemClick(object sender, ItemClickEventArgs e)
    {
      // The HashSet drops duplicates when one patient has several rows.
      HashSet<int> patientIds = new HashSet<int>(invoices.GetRows().Select(x => x.PatientID));
      // Every visible row of an edited patient is reprocessed, not only the rows the patient ids
      // came from.
      List<int> invoiceIds = invoices.GetVisibleRows()
        .Where(x => patientIds.Contains(x.PatientID))
        .Select(x => x.Id)
        .ToList();

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Locked);
      OrderSelectionHelper.EditPatientSelection(this, patientIds);

      // Shown again, without the description text, for the reload phase.
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
      await ProcessIdsAsync(invoiceIds, false);
      this.invoiceGrid.UnSelectAllRow();
      this.chargeGrid.Clear();
      SplashHelper.CloseSplash(true);
    }

    private async void BtnChargeStatus_ItemClick(object sender, ItemClickEventArgs e)
    {
      await SetChargeStatusAsync(BillingChargeStatus.Pending);
    }

    private async void BtnAdditionalFees_ItemClick(object sender, ItemClickEventArgs e)
    {
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Locked);
      int[] ids = invoices.GetRowIds().ToArray();
      // The ids are saved only when the fee editor returns true.
      if (OrderSelectionHelper.EditAdditionalFees(this, ids) == false)
      {
        return;
      }

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
      await SaveSelectedAsync(ids);
      SplashHelper.CloseSplash(true);
    }
  }
}
