namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.XtraSplashScreen;

    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

    /// <content>
    /// BackgroundWork functions
    /// </content>
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// Loads the invoices for the given patient identifiers, limited to the page size,
        /// and shows an alert for the records that cannot be processed.
        /// </summary>
        /// <param name="ids">list of patient identifiers.</param>
        private async Task ApplyChargesAsync(IEnumerable<int> ids)
        {
            DictionaryClosure closure = new DictionaryClosure();
            closure.Owner = this;
            closure.PatientIds = ids.ToList();
            // Only the first DefaultPageLimit ids are kept; the message reports how many were
            // dropped, e.g. 1,250 chosen with a limit of 1,000 gives 250.
            if (closure.PatientIds.Count > DefaultPageLimit)
            {
                int numberAllowed = DefaultPageLimit;
                int remainder = closure.PatientIds.Count - numberAllowed;
                MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, remainder), ReviewStage.Approved, MessageBoxButtons.OK, nameof(LIS.Properties.Resources.ElementAmountRestriction1000), this);
                List<int> allowedIdList = closure.PatientIds = closure.PatientIds.Take(numberAllowed).ToList();
                ids = allowedIdList;
            }

            // Runs after the trim, so only the ids that will be loaded are checked for concurrent
            // edits.
            Dictionary<int, string> errorMessages = await LoadErrorMessagesAsync(ids);
            closure.OrderIds = ids.ToList();
            if (errorMessages.Any())
            {
                // Keys of the error dictionary are the ids another user holds; they are removed
                // from the order list before loading.
                IEnumerable<int> lockedIds = errorMessages.Keys.Distinct();
                closure.OrderIds = ids.Except(lockedIds).ToList();
                ShowConcurrenceAlert(errorMessages);
            }

            IEnumerable<int> remainingIds = await Task.Run(() => closure.GetOrderIds());
            // When every id is locked or none were given, nothing is loaded and the grids stay
            // unchanged.
            if (closure.OrderIds.Any())
            {
                // The load counter is reset before BeginLoad starts a new pass over the order ids.
                loadCount = 0;
                IList<InvoiceClientPatientDTO> invoices = await Task.Run(() => closure.LoadPatientInvoicesAsync());
                invoiceSource.BindRows(invoices);
                ApplyInvoiceFilter();
                // The selection and the second grid are cleared so they do not refer to rows from
                // the previous invoice set.
                chargeGrid.UnSelectAllRow();
                chargeGrid2.Clear();
                BeginLoad(closure.OrderIds);
            }
        }

        /// <summary>
        /// Creates the charges for the given order identifiers in the background.
        /// </summary>
        /// <param name="ids">list of order identifiers.</param>
        private async Task ProcessRowsAsync(IEnumerable<int> ids)
        {
            ChargeCreator creator = new ChargeCreator { OrderIdSequence = ids };
            var task = Task.Run(creator.CreateChargesForOrders);

            await task;
        }

        /// <summary>
        /// Creates the charges for the given identifiers and then processes the rows.
        /// </summary>
        /// <param name="ids">list of order identifiers.</param>
        private async Task SaveRowsAsync(IEnumerable<int> ids)
        {
            // Charges must exist before the selected rows are processed, so the two steps are
            // awaited in order.
            await ProcessRowsAsync(ids);
            await LoadInvoicesByChargesAsync(ids.ToList());
        }

        /// <summary>
        /// Loads and binds the invoice rows of the pending row.
        /// </summary>
        private async Task ApplyInvoicesAsync()
        {
            // Requires pendingRowId to have a value; Value throws otherwise.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
            List<InvoiceClientPatientDTO> searchResult = await LoadInvoiceRowsAsync(pendingRowId.Value);
            BindInvoiceRows(searchResult);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Reloads the invoice data of the selected invoices, or of all invoices when none is selected.
        /// </summary>
        /// <param name="keepSelected">if set to <c>true</c> the selected rows are kept.</param>
        /// <param name="keepUnselected">if set to <c>true</c> the unselected rows are kept.</param>
        private async void RefreshView(bool keepSelected, bool keepUnselected)
        {
            // Async void: exceptions here are not observed by the caller, and the splash stays
            // open if a load throws.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Unlocked);

            List<int> selectedIds = invoiceSource.GetRowIds().ToList();
            if (selectedIds.Any())
            {
                await LoadInvoicesByChargeDeletedAsync(selectedIds, keepSelected, keepUnselected);
            }
            else
            {
                // Without a selection every listed invoice is reloaded, and keepUnselected is
                // ignored because all rows count as unselected.
                int[] idArray = invoiceSource.GetVisibleRows().Select(p => p.Id).ToArray();
                await LoadInvoicesByChargeDeletedAsync(idArray, keepSelected, false);
            }

            ApplyInvoiceFilter();
            SplashHelper.CloseSplash(true);
        }
    }
}
