/*
 * Finds which of the given persons have pending orders and loads or shows their charges in the
 * invoice form, keeping a searching splash up while background work runs.
 * GetPersonsWithPendingOrders hands its ids to GetGraciousChargesForDependentViewState, which
 * builds an id-to-name lookup on a worker thread, alerts the user about the persons in that lookup
 * and drops them from the set. The remaining ids then go through a second background call before
 * being returned. GetGraciousChargesPerPatient fetches invoices for every grid row and copies
 * their charges onto the matching rows.
 */
namespace App.Billing
{
    #region Usings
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
    using MIVITIX.LIS.Environment;

    #endregion

    internal partial class InvoiceChargeLoader : ScannerForm
    {
        #region Methods

        #region Private Methods

        /// <summary>
        /// Loads the ids for the given persons.
        /// </summary>
        /// <param name="personsIds">The persons ids.</param>
        /// <returns>The loaded ids, or an empty sequence when no persons are given.</returns>
        private async Task<IEnumerable<Int32>> GetPersonsWithPendingOrders(IEnumerable<Int32> personsIds)
        {
            var scope = new OrderConcurrencyScope { Owner = this };
            // The empty check makes no background call and shows no dialog when there are no
            // persons.
            if (!personsIds.Any()) return Enumerable.Empty<Int32>();

            // The ids stored here have already had persons with concurrent orders removed.
            scope.OrderIds = await this.GetGraciousChargesForDependentViewState(personsIds);
            // The task's own result is discarded; the method returns the scope's OrderIds once
            // this call has finished.
            await Task.Run<IEnumerable<Int32>>(scope.GetOrdersByIds);

            return scope.OrderIds;
        }

        /// <summary>
        /// Gets the gracious charges for dependent viewState UI.
        /// </summary>
        /// <param name="personsIds">The persons ids.</param>
        /// <returns>The persons ids without concurrent orders.</returns>
        private async Task<IEnumerable<Int32>> GetGraciousChargesForDependentViewState(IEnumerable<Int32> personsIds)
        {
            var scope = new ConcurrencyAlertScope { Owner = this, OrderIds = personsIds };
            // Runs on a worker thread and yields a lookup from person id to a display name.
            var invoiceClientPatientResult = await Task.Run<Dictionary<Int32, String>>(scope.CreateOrderLookup);

            if (invoiceClientPatientResult.Any())
            {
                // Example: a lookup of {5:"A", 7:"B"} gives a count of 2 for the alert, and input
                // ids {5, 7, 9} come back as {9}.
                var personsWithCharges = invoiceClientPatientResult.Keys.Distinct();
                var personsWithChargesNames = invoiceClientPatientResult.Select(DelegateCache.Instance.GetValueFromPair).Distinct().ToList();
                // Puts one name per line under the alert's count text.
                var personsWithChargesNamesCommaSeparated = string.Join(Environment.NewLine, personsWithChargesNames);

                MessageDialogs.ShowMessage(string.Format(Resources.OrderConcurrenceAlert, personsWithCharges.Count()) + Environment.NewLine + personsWithChargesNamesCommaSeparated, ReviewStage.Approved, MessageBoxButtons.OK, "", null, Array.Empty<object>());
                // Shows the searching splash again once the modal alert is dismissed.
                SplashHelper.ShowSplashForm(this, true, true, Resources.SearchingStatus, null, false, true, ParentFormState.Locked);
                return scope.OrderIds.Except(personsWithCharges);
            }

            return scope.OrderIds;
        }

        /// <summary>
        /// Gets the gracious charges per patient.
        /// </summary>
        private async void GetGraciousChargesPerPatient()
        {
            var scope = new InvoiceFetchClosure { Owner = this };
            SplashHelper.ShowSplashForm(this, true, true, Resources.SearchingStatus, null, false, false, ParentFormState.Locked);

            scope.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();
            using (scope.InvoiceService)
            {
                // Row ids are copied to a list before the worker thread starts, so the fetch uses
                // a snapshot of the grid.
                scope.OrderIds = this.invoiceClientPatients.GetRowIds().ToList();
                var invoiceClientPatientResult = await Task.Run<List<InvoiceClientPatientDTO>>(scope.FetchInvoices);

                foreach (var invoiceClientPatient in this.invoiceClientPatients.GetRows())
                {
                    var attacher = new ChargeAttacher { Invoice = invoiceClientPatient };
                    // Each row gets the charges of the fetched invoice whose id matches it.
                    attacher.Invoice.Charges = invoiceClientPatientResult.Find(attacher.HasSameId).Charges;
                }

                // The bill is loaded while the service is still in its using block.
                await this.LoadPatientBillAsync();
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Shows the charges pending to be invoiced for each patient.
        /// </summary>
        private async void ShowChargesWithoutInvoice()
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.SearchingStatus, null, false, false, ParentFormState.Locked);

            // Takes one id per grid row to pass to the background run.
            var ids = this.invoiceClientPatients.GetRows().Select(DelegateCache.Instance.GetInvoiceIdForBatch).ToArray();
            await this.RunInBackgroundAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        #endregion

        #endregion
    }
}
