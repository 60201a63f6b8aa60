using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Results;
using LIS.Express.Helpers;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        #region Abstract/Virtual methods

        /// <summary>
        /// Opens the documents of the selected orders.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        protected void OpenSelectedDocuments(object sender, ItemClickEventArgs e)
        {
            // ToList takes a snapshot of the selection, so the empty check and the call that
            // follows both see the same ids.
            var selectedOrderIds = OrderList.LoadedSelectedIds.ToList();
            // With nothing selected, no document lookup is made.
            if (!selectedOrderIds.Any())
            {
                return;
            }
            ExpressDocumentHelper.SelectOrdersDocuments(selectedOrderIds, this, null);
        }

        /// <summary>
        /// Shows the result history of the selected test for its patient.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        protected virtual void ShowTestDetails(object sender, ItemClickEventArgs e)
        {
            var result = ErrorProvider.GetSelectedRowObjects<ResultReleaseModel>().FirstOrDefault();

            if (result == null)
            {
                return;
            }

            // SingleOrDefault throws if two loaded orders share this OrderId; a result whose order
            // is not loaded gives null and ends the method below.
            OrderResultViewModel order = OrderDataSource.SingleOrDefault(j => j.Id == result.OrderId);
            int? patientId = order?.PatientId;

            // Without a patient the history query has no key, so the splash is never shown and
            // nothing opens.
            if (!patientId.HasValue)
            {
                return;
            }

            // The splash locks the parent form while the history dialog is built; it is closed
            // inside the try before the dialog opens, so an exception thrown by the constructor
            // leaves it open.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(212721), false, false, ParentFormState.Locked);
            // default(TimeSpan) is zero and is passed as the history's time argument.
            OrderResultGridConfigurator controller = OrderResultGridConfigurator.CreateForHistory(patientId.Value, result.TestId, default(TimeSpan));
            try
            {
                controller.Text = ResourceStrings.GetString2(110920);
                controller.ButtonEnabled = false;
                // The splash must close before the modal dialog is shown, otherwise it stays over
                // the dialog while the user works.
                SplashHelper.CloseSplash(true);

                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(controller, ParentForm);
            }
            finally
            {
                // Disposing here releases the history dialog however ShowDialogTracked returns,
                // because the controller is created outside the try and reached only after
                // construction succeeds.
                controller?.Dispose();
            }
        }

        /// <summary>
        /// Previews the report of the selected orders.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void PrintSelectedReports(object sender, ItemClickEventArgs e)
        {
            var selectedOrderIds = OrderList.LoadedSelectedIds.ToList();

            if (!selectedOrderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209789), false, false, ParentFormState.Locked);

            using (ReportPreviewForm printOrders = new ReportPreviewForm())
            {
                // The report is loaded before the splash closes, so the wait shows while the PDF
                // is produced; if ShowReport throws, the using still disposes the form but the
                // splash stays open.
                printOrders.ShowReport<int>(selectedOrderIds, ReportTypeEnum.ResultsSummary, ReportFormat.CrystalReport_PDF, null, null, null);
                SplashHelper.CloseSplash(true);
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(printOrders, this);
            }
        }

        /// <summary>
        /// Called when the form is shown.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void HandleShown(object sender, EventArgs e)
        {
            LoadOrders();
        }

        /// <summary>
        /// Called when the selected results change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SelectedRowsEventArgs" /> instance containing the event data.</param>
        protected virtual void RefreshOrderList(object sender, SelectedRowsEventArgs e)
        {
            // The list may be empty when every result is deselected; ValidateResults is called in
            // that case too.
            List<ResultReleaseModel> selectedResults = ErrorProvider.GetSelectedRowObjects<ResultReleaseModel>().ToList();
            ValidateResults(selectedResults);
        }

        /// <summary>
        /// Updates the button states from the selected orders.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void UpdateButtonStates(object sender, EventArgs e)
        {
            List<OrderResultViewModel> selectedOrders = OrderList.GetSelectedRowObjects<OrderResultViewModel>().ToList();
            // The first argument is true only when at least one order is selected, and the same
            // list is passed along for the button states.
            OnOrdersLoaded(selectedOrders.Any(), selectedOrders);
        }

        /// <summary>
        /// Determines whether the form can be closed.
        /// </summary>
        /// <returns></returns>
        protected virtual bool CanCloseForm()
        {
            return true;
        }

        /// <summary>
        /// Creates the default order search filter.
        /// </summary>
        /// <returns></returns>
        protected virtual OrderEntryForm2 CreateDefaultFilter()
        {
            // Each flags argument ORs every listed state together, so the default search excludes
            // no order, billing or test state; BillingType.Default is a single value, not a
            // combination.
            return new OrderEntryForm2(
                    OrderStatus.Entered 
                  | OrderStatus.Processing
                  | OrderStatus.Validated
                  | OrderStatus.Released
                  | OrderStatus.Canceled
                  | OrderStatus.Done,
                    BillingStatus.Pending
                  | BillingStatus.Hold
                  | BillingStatus.Billed
                  | BillingStatus.ReadyForBillGen
                  | BillingStatus.ReadyToBill
                  | BillingStatus.Resubmit
                  | BillingStatus.WaitingOnICD
                  | BillingStatus.GenError
                  | BillingStatus.Exception
                  | BillingStatus.Cancelled,
                    BillingType.Default,
                    TestType.FinalResult
                  | TestType.PreliminaryResult
                  | TestType.Requested
                  | TestType.PreArrival
                  | TestType.Idt
                  | TestType.BillingTest
                  | TestType.Custom,
                    OrderSearchFilter.NONE,
                    false,
                    null,
                    LIS.Properties.Resources.ResultsReviewAndRelease,
                    null,
                    PermissionFlags2.FullAccess,
                    null);
        }

        /// <summary>
        /// Previews the results report of the selected orders.
        /// </summary>
        /// <param name="parameters">The report parameters.</param>
        protected void PrintPreviewResults(Dictionary<string, object> parameters)
        {
            var selectedOrderIds = OrderList.LoadedSelectedIds.ToList();

            if (!selectedOrderIds.Any())
            {
                return;
            }

            // The Select is lazy, so one config per order id is created only when CreateReport
            // enumerates the sequence.
            IEnumerable<IPreviewResultConfig> configs = selectedOrderIds.Select(DelegateCache.Instance.CreatePreviewConfig);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);

            // The report is built while the splash is up; the splash is closed only after
            // CreateReport returns.
            using (var reportForm = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(configs, ReportTypeEnum.OrderResultsPreview, ReportFormat.CrystalReport_PDF, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(reportForm, this);
            }
        }

        /// <summary>
        /// Initializes the order list.
        /// </summary>
        protected virtual void InitializeDataSource()
        {
            // The engine is created before the list properties and handlers are set.
            OrderList.CreateEngine<OrderResultViewModel>(BuildOrderView);
            OrderList.ShowRowIndicator = true;
            OrderList.HeaderPanelVisible = true;
            OrderList.TertiaryButtonVisible = true;
            OrderList.SecondaryButtonVisible = true;
            // ExportRequested and the data refresh handler are subscribed with +=, so calling this
            // method a second time attaches each handler again.
            OrderList.ExportRequested += OnOrderSelectionChanged;
            OrderList.AddDataRefreshedHandler(PrintPreviewResults);
        }

        /// <summary>
        /// Called when the data is ready.
        /// </summary>
        protected virtual void OnDataReady()
        {
        }

        /// <summary>
        /// Configures the review list.
        /// </summary>
        protected virtual void ConfigureReviewList()
        {
            ErrorProvider.ShowRowIndicator = true;
            ErrorProvider.HeaderPanelVisible = true;
            ErrorProvider.TertiaryButtonVisible = true;
            ErrorProvider.SecondaryButtonVisible = true;
            ErrorProvider.ExportRequested += RefreshOrderList;
            ErrorProvider.AddDataRefreshedHandler(RefreshResultList);
            // Checking AutoRefreshCheck here makes automatic refresh the starting state of the
            // review list.
            AutoRefreshCheck.Checked = true;
        }

        /// <summary>
        /// Initializes the results loader.
        /// </summary>
        protected virtual void InitializeResultsLoader()
        {
            // Result groups are fetched through a loader built with 10 and tied to
            // CancelSource.Token, so cancelling that source stops pending loads.
            ResultsLoader = new LoadDataManager<IEnumerable<PatientOrderDto>>(ids => GetResultGroups(ids), 10, CancelSource.Token);
            ResultsLoader.OnProcess += OnResultsLoaded;
        }

        #endregion Abstract/Virtual methods
    }
}
