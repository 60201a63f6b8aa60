    /*
     * Button handlers and one helper on the invoice batch form that run charge and billing work
     * behind a splash screen. Service calls run off the UI thread through Task.Run, and each await
     * resumes on the UI thread for grid updates. Charge and billing services are created per call
     * from the provider and disposed in nested finally blocks, the inner one first. After the
     * work, the handlers filter invoiceList to the affected ids and pass the same ids to
     * ApplyIdsAsync.
     */
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.LIS.Environment;

    namespace App.Billing
    {
        internal partial class InvoiceBatchForm
        {
            /// <summary>
            /// Order matters: charges are settled, invoices reprocessed, and only then are ids read
            /// from the visible rows, so the id list is taken after ProcessInvoicesAsync completes.
            /// </summary>
            private async void ProcessChargesButton_Click(object? sender, EventArgs e)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Unlocked);

                // The charge service is created outside the inner try, so it is still disposed if
                // creating the billing service throws; the IDisposable cast disposes only types
                // that implement it.
                var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>();
                try
                {
                    var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
                    try
                    {
                        await Task.Run(() => MarkChargesSettled(chargeService));

                        await ProcessInvoicesAsync(false, false);

                        // Only visible rows that pass HasCharges contribute a client id.
                        var invoicesIds = invoiceList.GetVisibleRows().Where(HasCharges).Select(GetClientId).ToList();

                        // An empty list skips the status update and filtering, but
                        // ApplyInvoiceFilter and CloseSplash still run.
                        if (invoicesIds.Any())
                        {
                            await Task.Run(() => billingOrderService.UpdateBillingStatus(invoicesIds));

                            // Each row is kept only if its client id is in the list; Contains on a
                            // List scans it once per row.
                            invoiceList.FilterRows(invoice =>
                                       invoicesIds.Contains(GetClientId(invoice)));
                            await ApplyIdsAsync(invoicesIds);
                            invoiceGrid.UnSelectAllRow();
                            chargeGrid.Clear();
                        }

                        ApplyInvoiceFilter();
                        SplashHelper.CloseSplash(true);
                    }
                    finally
                    {
                        (billingOrderService as IDisposable)?.Dispose();
                    }
                }
                finally
                {
                    (chargeService as IDisposable)?.Dispose();
                }

            }

            private async void EditChargesButton_Click(object? sender, EventArgs e)
            {
                // Takes every row from GetRows, not only the visible ones, before the editor
                // opens.
                var checkedInvoices = invoiceList.GetRows().ToList();

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                using (var chargeEditor = new InvoiceChargeEditor(checkedInvoices))
                {
                    // The splash is closed before the modal dialog opens, so it does not cover the
                    // editor; the using block disposes the editor after the dialog returns.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(chargeEditor, this);
                }

                // A new splash covers the reprocessing and refresh that follow the edit.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await ProcessInvoicesAsync(true, false);
                await Task.Run(() => RequestRefresh());
                SplashHelper.CloseSplash(true);
            }

            private async void PaymentButton_Click(object? sender, EventArgs e)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                // ToArray takes the ids before FilterRows changes the list, so the filter and
                // ApplyIdsAsync use the same set.
                var checkedIds = invoiceList.GetRowIds().ToArray();
                invoiceList.FilterRows(invoiceClientPatient => checkedIds.Contains(GetClientId(invoiceClientPatient)));
                ApplyInvoiceFilter();
                await ApplyIdsAsync(checkedIds);

                SplashHelper.CloseSplash(true);
            }

            /// <summary>
            /// Not an event handler but still async void, so callers cannot await it or observe its
            /// exceptions.
            /// </summary>
            private async void WaiveCheckedCharges()
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Unlocked);

                // Keys on patient ids, where the other handlers use client ids.
                var invoiceClientPatientsForBilling = invoiceList.GetRows().Select(GetPatientId).ToList();

                var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>();
                try
                {
                    var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();

                    try
                    {
                        // Charges are waived before billing status is updated, both in a single
                        // background task.
                        await Task.Run(() => { chargeService.WaiveOrderCharges(invoiceClientPatientsForBilling); billingOrderService.UpdateBillingStatus(invoiceClientPatientsForBilling); });
                    }
                    finally
                    {
                        (billingOrderService as IDisposable)?.Dispose();
                    }
                }
                finally
                {
                    (chargeService as IDisposable)?.Dispose();
                }

                // Filtering runs only after both services have been disposed.
                invoiceList.FilterRows(invoice => invoiceClientPatientsForBilling.Contains(GetPatientId(invoice)));
                await ApplyIdsAsync(invoiceClientPatientsForBilling);
                SplashHelper.CloseSplash(true);
            }
        }
    }
