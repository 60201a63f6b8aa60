/*
 * Runs three batch actions for an invoice form: creating invoices from the listed invoices and
 * eligible charges, building a rejection report from missing-information checks, and removing
 * order ids that a concurrence check flags. Input is gathered on the UI thread and the
 * service-backed work runs through Task.Run. Any service created along the way is disposed in a
 * finally block. CreateInvoicesAsync and ShowRejectionReport close their splash on both success
 * and failure. CheckConcurrenceAsync reopens a splash after its alert, so the caller's later work
 * stays under one.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    internal partial class InvoiceBatchForm : ScannerForm
    {
        private async Task CreateInvoicesAsync()
        {
            // Nothing is built or shown unless the user answers Yes. Any other answer leaves the
            // form unchanged.
            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(408858), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) != DialogResult.Yes)
                return;
            InvoiceData2 invoiceData = new InvoiceData2();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);
            invoiceData.Invoices = invoiceList.GetRows().ToList<InvoiceClientPatientDTO>();
            // Only visible charge rows that pass DelegateCache.Instance.IsChargeStatusOne are
            // sent, so rows hidden by the grid's current filter are left out.
            invoiceData.Charges = chargeList.GetVisibleRows().Where<ChargeClientPatientDTO>(DelegateCache.Instance.IsChargeStatusOne).ToList<ChargeClientPatientDTO>();
            InvoiceCreation invoiceCreation = new InvoiceCreation();
            invoiceCreation.Filter = invoiceData;
            invoiceCreation.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();
            try
            {
                // The returned id list is not used. The ids applied afterwards are read from the
                // invoice DTOs gathered above.
                await Task.Run<IList<int>>(new Func<IList<int>>(invoiceCreation.CreateInvoiceIds));
            }
            catch
            {
                // The splash is closed before rethrowing, so a failure does not leave the parent
                // form locked.
                SplashHelper.CloseSplash(true);
                throw;
            }
            finally
            {
                // The service is disposed even if creation throws. In that case the splash is
                // closed and the list is left untouched.
                if (invoiceCreation.Service != null)
                    invoiceCreation.Service.Dispose();
            }
            this.invoiceGrid.UnSelectAllRow();
            // Ids are read after creation has finished, one per gathered invoice via
            // GetLisIdEighth. The list is then narrowed to rows whose id is in this set.
            invoiceData.InvoiceIds = invoiceData.Invoices.Select<InvoiceClientPatientDTO, int>(DelegateCache.Instance.GetLisIdEighth).ToList<int>();
            await this.ApplyIdsAsync(invoiceData.InvoiceIds);
            this.invoiceList.FilterRows(new Predicate<InvoiceClientPatientDTO>(invoiceData.IsInInvoiceIds));
            this.ApplyInvoiceFilter();
            // The splash is closed only after the list is refreshed, and before the completion
            // message.
            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(ResourceStrings.GetString2(340334), ReviewStage.Draft, MessageBoxButtons.OK, "", this);
        }

        private async void ShowRejectionReport()
        {
            MissingInfoCheck missingInfoCheck = new MissingInfoCheck();
            missingInfoCheck.Invoices = this.invoiceList.GetRows().ToList<InvoiceClientPatientDTO>();
            // An empty list returns before any splash or service exists, so nothing needs closing
            // or disposing.
            if (!missingInfoCheck.Invoices.Any<InvoiceClientPatientDTO>())
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            missingInfoCheck.PatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();
            try
            {
                List<RequiredResultDTO> refacStateVariable0 = await Task.Run<List<RequiredResultDTO>>(new Func<List<RequiredResultDTO>>(missingInfoCheck.RunMissingInfoCheck));
                if (!refacStateVariable0.Any<RequiredResultDTO>())
                {
                    // With no results, the splash is closed and an empty-report notice is shown
                    // instead of a report.
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(Resources.RejectionReportEmpty, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                }
                else
                {
                    var baseReport = ReportFactory.Instance.CreateReport<RequiredResultDTO>(refacStateVariable0, ReportTypeEnum.RejectionReport, ReportFormat.Pdf, null, null, null);
                    SplashHelper.CloseSplash(true);
                    // The report opens modeless, owned by the parent form, so this method returns
                    // while the report stays open.
                    WinFormsHelpers.ShowModeless(baseReport, this.ParentForm, true, true);
                }
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            finally
            {
                if (missingInfoCheck.PatientService != null)
                    missingInfoCheck.PatientService.Dispose();
            }
        }

        private async Task<IEnumerable<int>> ExcludeConcurrentIdsAsync(
          IEnumerable<int> ids)
        {
            ExcludeIdsContext excludeIdsContext = new ExcludeIdsContext();
            excludeIdsContext.Owner = this;
            // Owner is set before this check, but an empty input returns at once without the
            // concurrence lookup or ResolveOrderIds.
            if (!ids.Any<int>())
                return Enumerable.Empty<int>();
            excludeIdsContext.OrderIds = await this.CheckConcurrenceAsync(ids);
            // ResolveOrderIds runs on a worker thread and its return value is discarded. The
            // context's OrderIds, as they stand after it runs, are what this method returns.
            await Task.Run<IEnumerable<int>>(new Func<IEnumerable<int>>(excludeIdsContext.ResolveOrderIds));
            return excludeIdsContext.OrderIds;
        }

        private async Task<IEnumerable<int>> CheckConcurrenceAsync(
          IEnumerable<int> ids)
        {
            ConcurrenceContext concurrenceContext = new ConcurrenceContext();
            concurrenceContext.Owner = this;
            concurrenceContext.OrderIds = ids;
            // LoadOrderNames maps each flagged order id to a name. An empty map means no
            // conflicts.
            Dictionary<int, string> concurrenceRequests = await Task.Run<Dictionary<int, string>>(new Func<Dictionary<int, string>>(concurrenceContext.LoadOrderNames));
            if (concurrenceRequests.Any<KeyValuePair<int, string>>())
            {
                IEnumerable<int> enumerable = concurrenceRequests.Keys.Distinct<int>();
                // Example: ids {1,2,3} with map {2:A, 3:A} show a count of 2 and a single line A,
                // and {1} is returned.
                List<string> list = concurrenceRequests.Select<KeyValuePair<int, string>, string>(DelegateCache.Instance.GetValue).Distinct<string>().ToList<string>();
                string str = string.Join(Environment.NewLine, list);
                MessageDialogs.ShowMessage(string.Format(Resources.OrderConcurrenceAlert, enumerable.Count<int>()) + Environment.NewLine + str, ReviewStage.Approved, MessageBoxButtons.OK, "", null);
                // A splash is shown again after the alert, locking the parent form, and is left
                // open for the caller to close.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
                // Except also drops repeated ids, while the no-conflict path below returns the
                // input unchanged, repeats included.
                return concurrenceContext.OrderIds.Except<int>(enumerable);
            }
            return concurrenceContext.OrderIds;
        }
    }
}
