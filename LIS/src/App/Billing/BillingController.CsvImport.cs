/*
 * Imports transaction codes from a CSV, fetches the matching transactions off the UI thread, and
 * appends any that are not already selected to selectedTransactions before revalidating. One
 * variant sends every code in a single search, and the other cleans the codes and searches in
 * concurrent batches. A splash screen locks the parent form while each operation runs and is
 * closed on every path that shows it.
 */
using DevExpress.XtraSplashScreen;
using LIS.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        private async void ImportCsvTransactions()
        {
            LoadContext context = new LoadContext();
            context.TransactionCodes = CsvUtils.GetCsvCodes();
            // A null or empty code list returns before the splash is shown, so nothing needs
            // closing.
            if (context.TransactionCodes == null || !context.TransactionCodes.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            Stopwatch stopwatch = Stopwatch.StartNew();
            // The await resumes on the UI thread, so selectedTransactions and the splash are
            // touched there.
            List<TransactionSearchDTO> list = await Task.Run(context.FetchTransactionsByCode);
            stopwatch.Stop();
            Console.WriteLine(string.Format(ResourceStrings.GetString2(401523), stopwatch.ElapsedMilliseconds));
            if (!list.Any())
            {
                // The splash must close before this early return, or the parent form stays locked.
                SplashHelper.CloseSplash(true);
                return;
            }

            // The exclusion set is built only after the fetch, from the current selection, so
            // already-selected transactions are not added twice.
            context.ExcludedIds = new HashSet<int>(selectedTransactions.Select((TransactionSearchDTO s) => s.Id));
            List<TransactionSearchDTO> newTransactions = list.Where(context.IsNotExcluded).ToList();
            selectedTransactions.AddRange(newTransactions);
            ResetValidation();
            SplashHelper.CloseSplash(true);
        }

        private async void ImportCsvTransactionsInBatches()
        {
            ChunkedLoadContext context = new ChunkedLoadContext();
            List<string> list = CsvUtils.GetCsvCodes();
            if (list == null || !list.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Blank codes are dropped, the rest are trimmed and deduplicated ignoring case: " A1",
            // "a1 " and "" become just "A1".
            list = list.Where((string code) => !string.IsNullOrWhiteSpace(code)).Select((string code) => code.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (!list.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // Each group from Split(50) gets its own PendingSearch and runs concurrently, and
            // WhenAll returns the results in group order.
            List<TransactionSearchDTO>[] results = await Task.WhenAll(list.Split(50).ToList().Select((IEnumerable<string> batch) => Task.Run(new PendingSearch { TransactionCodes = batch.ToList() }.FetchTransactionsByCode)));
            // Results are flattened without deduplication across groups.
            List<TransactionSearchDTO> fetchedTransactions = results.SelectMany((List<TransactionSearchDTO> r) => r).ToList();
            if (!fetchedTransactions.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            context.ExcludedIds = new HashSet<int>(selectedTransactions.Select((TransactionSearchDTO s) => s.Id));
            List<TransactionSearchDTO> newTransactions = fetchedTransactions.Where(context.IsNotExcluded).ToList();
            selectedTransactions.AddRange(newTransactions);
            ResetValidation();
            SplashHelper.CloseSplash(true);
        }

        private async void ShowPaymentInsuranceForm()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (PaymentInsuranceForm2 paymentForm = await PaymentInsuranceForm2.LoadChargesAsync(GetTransactions().Select((TransactionSearchDTO s) => s.Id)))
            {
                // The splash closes once the charges load, before the modal dialog opens.
                SplashHelper.CloseSplash(true);
                DialogResult dr = WinFormsHelpers.ShowDialogTracked(paymentForm, this);
            }
            // Revalidation runs after the dialog closes and the using block disposes it, whatever
            // result it returns.
            ResetValidation();
        }
    }
}
