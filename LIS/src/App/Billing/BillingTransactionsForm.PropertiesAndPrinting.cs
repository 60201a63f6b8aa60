/*
 * Adds to the billing transactions form a completion event, a read-only flag, grid filtering and
 * printing of reports for the selected transactions. Printing sorts the selection into one
 * category when every row fits it, builds a single report from the rows' ids and shows it as a
 * modal dialog while a splash screen covers the build. Disposal releases the form's components and
 * its service objects.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        #region Variables, Properties and Constructor

        /// <summary>
        /// Subscribers are added to and removed from the completed delegate field, which the form
        /// raises elsewhere.
        /// </summary>
        public event Action<BillingTransactionsForm> Completed
        {
            add { completed += value; }
            remove { completed -= value; }
        }

        public bool IsReadOnly
        {
            get { return isInitialized; }
            private set { isInitialized = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores the new expression and then calls InitializeDataBinding, so each filter change
        /// rebuilds the data binding at once.
        /// </summary>
        public void SetFilter(Expression<Func<vwTransactions, bool>> filter)
        {
            filterExpression = filter;
            InitializeDataBinding();
        }

        private void PrintTransactionReports(Dictionary<string, object> parameters)
        {
            List<TransactionSearchDTO> transactions = this.GetSelectedTransactions().ToList();
            // An empty selection returns before the splash opens, so there is no splash left to
            // close.
            if (!transactions.Any()) { return; }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            // Categories are tested in this order, and the first one that every selected row fits
            // decides the report; a selection that fits no single category reaches the final else
            // and prints nothing.
            if (transactions.All(DelegateCache.Instance.IsSelfPayAdjustment))
            {
                // A ReportKind of None falls back to the self-pay adjustment report, and any other
                // value replaces it. Only this branch and the insurance branch read ReportKind;
                // the patient and self-pay charge branches always use fixed report types.
                ReportTypeEnum reportType = this.ReportKind == ReportTypeEnum.None ? ReportTypeEnum.SelfPayAdjustment : this.ReportKind;
                using (ScannerForm report = ReportFactory.Instance.CreateReport<int>(transactions.Select(DelegateCache.Instance.GetIdOfSelfPayAdjustment), reportType, this.OutputFormat, null, null, parameters))
                {
                    // The splash closes after the report is built but before the modal dialog
                    // opens, and the using block disposes the report once the dialog returns.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this);
                }
                return;
            }
            if (transactions.All(DelegateCache.Instance.IsInsuranceCharge))
            {
                ReportTypeEnum reportType = this.ReportKind == ReportTypeEnum.None ? ReportTypeEnum.InsuranceCharge : this.ReportKind;
                using (ScannerForm report = ReportFactory.Instance.CreateReport<int>(transactions.Select(DelegateCache.Instance.GetIdOfInsuranceCharge), reportType, this.OutputFormat, null, null, parameters))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this);
                }
                return;
            }
            if (transactions.All(DelegateCache.Instance.IsPatientCharge))
            {
                using (ScannerForm report = ReportFactory.Instance.CreateReport<int>(transactions.Select(DelegateCache.Instance.GetIdOfPatientCharge), ReportTypeEnum.PatientCharge, this.OutputFormat, null, null, parameters))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this);
                }
                return;
            }
            if (transactions.All(DelegateCache.Instance.IsSelfPayChargeRow))
            {
                using (ScannerForm report = ReportFactory.Instance.CreateReport<int>(transactions.Select(DelegateCache.Instance.GetIdOfSelfPayCharge), ReportTypeEnum.SelfPayCharge, this.OutputFormat, null, null, parameters))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this);
                }
            }
            else
            {
                // A mixed selection, such as one patient charge together with one insurance
                // charge, only closes the splash.
                SplashHelper.CloseSplash(true);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing)
            {
                components?.Dispose();
                adjustmentCodeService.Dispose();
                remarkCodeService.Dispose();
                ((IDisposable)this.transactionService)?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
