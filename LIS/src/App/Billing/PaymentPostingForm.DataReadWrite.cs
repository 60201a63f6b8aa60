/*
 * Loads and posts payment data for patients shown in the form's grid while keeping slow work off
 * the UI thread. A scanned barcode is resolved to a patient id, which is passed to payment
 * posting. Before fetching or posting, ids already visible in the grid are filtered out. The
 * fetch, post, scan and validate paths show a locking splash form around their awaited work. On
 * load, scanner connectivity decides the grid status.
 */
namespace App.Billing
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using DevExpress.XtraSplashScreen;
	using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
	using MIVITIX.LIS.Core.Extensions.Schedulers;
	using MIVITIX.LIS.Logging.NLog;
	using MIVITIX.LIS.Zebra.Scanners;
	using MIVITIX.LIS.Zebra.Scanners.Services;

	internal partial class PaymentPostingForm : ScannerForm
	{
		private async Task GetPatientPaymentsAsync(IEnumerable<int> patientIds)
		{
			var fetcher = new InvoiceInfoFetcher();
			// Ids already visible are excluded; e.g. requesting 5 and 7 while 7 is shown fetches
			// only 5.
			fetcher.InvoiceIds = patientIds
				.Except(patients.GetVisibleRows().Select(i => i.Id))
				.ToList();
			if (!fetcher.InvoiceIds.Any())
				return;

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// The fetch runs on a pool thread; after the await, the grid is updated on the form's
			// context.
			var payments = await Task.Run(() => fetcher.FetchInvoicesInfo());

			patients.AddRange(payments);
			patients.RefreshView();
			SplashHelper.CloseSplash(true);
		}

		private async Task ProcessPaymentsAsync(IEnumerable<int> patientIds)
		{
			var runner = new PaymentPostingRunner();
			runner.Owner = this;

			var ids = patientIds
				.Except(patients.GetVisibleRows().Select(i => i.Id))
				.ToList();
			if (!ids.Any())
				return;

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			runner.Payments = await GetInvoicesAsync(ids);

			// Posting is marshalled onto the UI thread because the runner is owned by this form.
			InvokeOnUiThread3(runner.PostPayments);
			SplashHelper.CloseSplash(true);
		}

		protected override async void OnBarcodeScanned(BarCode barCode)
		{
			HandleBarCodeScanned(barCode);

			// A null or empty scan is logged and ignored before any splash opens.
			if (string.IsNullOrEmpty(barCode?.Data))
			{
				LISLogger.WriteWarningLog(string.Concat(ResourceStrings.GetString2(278261), GetType().Name, ResourceStrings.GetString2(215633)));
				return;
			}

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			var patientId = await CountMatchesAsync(barCode.Data);
			// Zero means no patient matched the scanned data, so the splash is closed before
			// returning.
			if (patientId == 0)
			{
				LISLogger.WriteWarningLog(string.Concat(ResourceStrings.GetString2(408439), barCode.Data, ResourceStrings.GetString2(215633)));
				SplashHelper.CloseSplash(true);
				return;
			}

			await ProcessPaymentsAsync(new List<int> { patientId });
			SplashHelper.CloseSplash(true);
		}

		protected override async void OnLoad(EventArgs e)
		{
			var updater = new GridStatusUpdater();
			updater.Owner = this;

			base.OnLoad(e);

			// The designer host skips the scanner query.
			if (WinFormsHelpers.IsInDesignMode(this))
				return;

			// The connection check runs on a single-thread scheduler, and its result sets
			// IsPrimary.
			updater.IsPrimary = await Task<bool>.Factory.StartNew(ScannerService.Default.IsAnyScannerConnected, SingleThreadTaskScheduler.Instance);

			InvokeOnUiThread3(updater.ApplyStatus);
		}

		private async void ValidateListedPatients()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Only rows currently visible in the grid are validated.
			var ids = patients.GetVisibleRows()
				.Select(i => i.Id)
				.ToArray();

			await ValidateIdsAsync(ids);

			SplashHelper.CloseSplash(true);
		}
	}
}
