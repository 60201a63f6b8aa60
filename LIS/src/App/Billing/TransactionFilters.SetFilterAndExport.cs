/*
 * Lets callers replace the grid's filter expression and reload, exposes completion through the
 * afterInitialize delegate, and exports the selected transactions to a GL report when they all
 * share one type. ExportTransactions reads the grid selection, shows a splash form, chooses the
 * report type from the transaction type, closes the splash before showing the report dialog, and
 * disposes the report once the dialog returns. Dispose releases the component container and the
 * service fields before the base form disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;

namespace App.Billing
{
    /// <summary>
    /// Transactions posting screen
    /// </summary>
    internal partial class TransactionFilters : GridForm
    {
        #region Events

        /// <summary>
        /// Invoked when the form has completed its work
        /// </summary>
        public event Action<TransactionFilters> Completed
        {
            // Subscribers are stored on afterInitialize, so they run wherever that delegate is
            // invoked rather than at a separate completion point.
            add { afterInitialize += value; }
            remove { afterInitialize -= value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets filtering expression for transactions search and reloads the grid
        /// </summary>
        /// <param name="whereExpression">Expression for filtering</param>
        public void SetFilter(Expression<Func<vwTransactions, bool>> whereExpression)
        {
            // Replaces any earlier filter; the grid is then reloaded immediately.
            filterExpression = whereExpression;
            InitializeGridData();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Performs GL Details report view for properly defined transactions
        /// </summary>
        /// <param name="arguments">Report arguments</param>
        private void ExportTransactions(Dictionary<string, object> arguments)
        {
            // Materialized once with ToList so the selection is enumerated a single time across
            // the Any and All checks below.
            List<TransactionSearchDTO> wipTransactions = GetSelectedTransactions().ToList();

            // With an empty selection the method returns before the splash is shown, so there is
            // nothing to close.
            if (!wipTransactions.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519),
                false, false, ParentFormState.Unlocked);

            // A report is produced only when every selected transaction has the same type; for
            // example, two charges plus one payment match none of the branches.
            if (wipTransactions.All(transaction => transaction.WipTransactionTypeID == (int)WipTransactionTypeEnum.Charge))
            {
                IEnumerable<int> chargeTransactionIds = wipTransactions.Select(transaction => transaction.WipTransactionID);
                using (var report = ReportFactory.Instance.CreateReport(chargeTransactionIds, ReportTypeEnum.GLCharge, OutputFormat,
                    null, null, arguments))
                {
                    // The splash is closed before the modal report dialog opens, and the using
                    // block disposes the report after the dialog returns.
                    SplashHelper.CloseSplash(true);
                    DialogResult result = WinFormsHelpers.ShowDialogTracked(report, this);
                }
            }
            else if (wipTransactions.All(transaction => transaction.WipTransactionTypeID == (int)WipTransactionTypeEnum.Payment))
            {
                IEnumerable<int> paymentTransactionIds = wipTransactions.Select(transaction => transaction.WipTransactionID);
                using (var report = ReportFactory.Instance.CreateReport(paymentTransactionIds, ReportTypeEnum.GLPayment, OutputFormat,
                    null, null, arguments))
                {
                    SplashHelper.CloseSplash(true);
                    DialogResult result = WinFormsHelpers.ShowDialogTracked(report, this);
                }
            }
            else if (wipTransactions.All(transaction => transaction.WipTransactionTypeID == (int)WipTransactionTypeEnum.Remark))
            {
                IEnumerable<int> remarkTransactionIds = wipTransactions.Select(transaction => transaction.WipTransactionID);
                using (var report = ReportFactory.Instance.CreateReport(remarkTransactionIds, ReportTypeEnum.GLRemark, OutputFormat,
                    null, null, arguments))
                {
                    SplashHelper.CloseSplash(true);
                    DialogResult result = WinFormsHelpers.ShowDialogTracked(report, this);
                }
            }
            else
                SplashHelper.CloseSplash(true);
        }
        
        /// <summary>
        /// Disposes form and it's nested components
        /// </summary>
        /// <param name="disposing">Parameter that defines if instance must be disposed or not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components and transactionService are null-checked, but the two code services
                // are not, so they must be set whenever the form is disposed with disposing true.
                components?.Dispose();
                adjustmentCodeService.Dispose();
                remarkCodeService.Dispose();
                transactionService?.Dispose();
            }

            // Base disposal runs whether disposing is true or false.
            base.Dispose(disposing);
        }

        #endregion
    }
}
