/*
 * Attaches loaded charges to invoices, sends billing-status changes for flagged grid rows, and
 * opens case or document selection. The async handlers lock the form behind a splash while they
 * work, then clear the charge-edit selection and grid. In Update mode with a selected patient, the
 * case and document actions act on that one transaction. Otherwise they act on every order id in
 * the invoice grid and then resync those patients.
 */
using App.Billing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraSplashScreen;
using HtmlAgilityPack;
using LIS.Express.Controls;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using LIS.Express.Helpers;
using InvoiceFixityStatus = MIVITIX.Core.Shared.Enums.InvoiceFixityStatus;

namespace App.Billing {
    internal partial class InvoiceForm3 : ScannerForm
    {
private async Task LoadInvoiceChargesAsync(IList<InvoiceClientPatientDTO> invoices)
        {
            // invoiceKeys is a deferred query, so each enumeration runs the Select over invoices
            // again.
            IEnumerable<int> invoiceKeys = invoices.Select(i => i.Id);
            // Charges are requested before the Any() check, so this call runs even for an empty
            // invoice list.
            var charges = await LoadChargesAsync(invoiceKeys, false);
            if (invoiceKeys.Any())
            {
                foreach (InvoiceClientPatientDTO patient in invoices)
                {
                    patient.LoadCharges = true;
                    // Charges are matched to an invoice by the charge's OrderId equal to the
                    // invoice Id, so a charge whose OrderId matches no invoice is left
                    // unattached.
                    List<ChargeClientPatientDTO> patientCharges = (from w in charges where w.OrderId == patient.Id select w).ToList();
                    foreach (var parentCharge in patientCharges)
                    {
                        // The Parent back-reference lets each charge reach its owning invoice.
                        parentCharge.Parent = patient;
                    }
                    // An invoice with no matching charges gets an empty list rather than null, and
                    // LoadCharges is still true.
                    patient.Charges = patientCharges;
                }
            }
        }
private async void UpdateSelectedInvoicesBillingStatus()
        {
            // Only rows whose billing mode is set are sent, and with none the method returns
            // without showing the splash.
            List<InvoiceClientPatientDTO> invoices = invoiceGrid.GetRows().Where(DelegateCache.Instance.IsBillingModeSet).ToList();
            if (invoices.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407426), false, false, ParentFormState.Locked);
                // The await sits inside the using block, so the service is disposed only after the
                // background update finishes.
                using (var orderService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>())
                {
                    await Task.Run(delegate
                    {
                        // The update runs on a thread-pool thread, so the UI thread stays free
                        // while the splash is shown.
                        UpdateBillingStatus(orderService, invoices);
                    });
                }
                // Billing modes are reset on the grid rows before CheckConcurrency runs on the
                // same list.
                invoiceGrid.ProcessRows(DelegateCache.Instance.ResetBillingModes);
                CheckConcurrency(invoices);
                SplashHelper.CloseSplash(true);
                chargeEditEntity.UnSelectAllRow();
                chargeEditGrid.Clear();
            }
        }
private async void ManageCases()
        {
            if (formStatus == InvoiceFormStatus.Update && selectedPatientId.HasValue)
            {
                await CaseHelper.SelectTransactionCases(this, new int[1] { selectedPatientId.Value });
            }
            else
            {
                // Every grid row id is taken, not only selected rows.
                var orders = invoiceGrid.GetRowIds().ToList();
                await CaseHelper.SelectOrderCases(this, orders.ToArray());
                // The splash appears only after the case dialog returns, so it does not block the
                // selection itself.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await SyncPatientsAsync(orders, false, false);
                chargeEditEntity.UnSelectAllRow();
                chargeEditGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
private async void ManageDocuments()
        {
            if (formStatus == InvoiceFormStatus.Update && selectedPatientId.HasValue)
            {
                await ExpressDocumentHelper.SelectTransactionDocuments(this, new int[] { selectedPatientId.Value });
            }
            else
            {
                var orders = invoiceGrid.GetRowIds().ToList();
                ExpressDocumentHelper.SelectOrdersDocuments(orders, this, null);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // The same order ids are resynced so the grid reflects the document changes.
                await SyncPatientsAsync(orders, false, false);
                chargeEditEntity.UnSelectAllRow();
                chargeEditGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
