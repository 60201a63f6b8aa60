/*
 * Covers the insurance payment form's toolbar and grid reactions: it builds new open payment
 * transactions, opens a patient or invoice view, fills in payment or adjustment amounts, and
 * updates the grid, buttons and payment editor when the selection changes. The fill handlers write
 * straight into the Charges of the selected invoice rows and then save the layout of both grids.
 * The selection handler decides whether the charge grid reloads or clears and what the payment
 * method editor shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        private PaymentInsuranceTransactionsDTO CreateInsuranceTransaction(decimal amount, int invoiceId)
        {
            // New transactions start open and editable, take the current local time and copy
            // the payment info the editor currently shows.
            return new PaymentInsuranceTransactionsDTO
            {
                Code = ResourceStrings.GetString2(343363),
                Status = (int)BillingTransactionStatus.Open,
                Date = DateTime.Now,
                TransactionType = BillingTransactionType.Payment,
                Amount = amount,
                InvoiceId = invoiceId,
                PaymentInfoDto = paymentMethodEditor.PaymentMethodInfo,
                Editable = true
            };
        }

        #region EVENTOS 

        /// <summary>
        /// Patient ids go into a HashSet, so several invoices for one patient pass that patient
        /// only once.
        /// </summary>
        private void LoadSelectedInvoices(object sender, ItemClickEventArgs e)
        {
            var paymentInsurances = InvoiceList.GetRows();
            var patientIds = new HashSet<int>(paymentInsurances.Select(x => x.PatientId));

            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(111658),
                false, true, ParentFormState.Unlocked);
            OrderSelectionHelper.EditPatientSelection(this, patientIds);
        }

        private void OpenInvoice(object sender, ItemClickEventArgs e)
        {
            // Single() throws unless the column yields exactly one value, so this needs exactly
            // one invoice row.
            int invoiceId = InvoiceList.GetColumnValues<int>(ResourceStrings.GetString2(343386)).Single();
            OrderSelectionHelper.ShowOrderTransactions(this, invoiceId);
        }

        #region Adjuste 
        private void ApplyPaymentAmounts(object sender, EventArgs e)
        {
            var selectedIds = InvoiceList.GetRowIds();
            // Only rows whose Id is also among GetRowIds are kept, and their charges are flattened
            // into one sequence.
            var invoicesTransactions = InvoiceList.GetSelectedRows3()
                .Where(x => selectedIds.Contains(x.Id))
                .SelectMany(x => x.Charges);
            foreach (var charge in invoicesTransactions)
            {
                // Settled charges are left untouched.
                if (charge.Balance == 0)
                    continue;

                // An existing payment is kept only when the balance is positive: Balance 40 and
                // Payment 10 give 50, while Balance -20 and Payment 30 give -20.
                decimal prevPayment = charge.Balance > 0 && charge.Payment > 0 ? charge.Payment : 0;
                charge.Payment = prevPayment + charge.Balance;
            }

            // The charges were changed in place, so both grids save their layout afterwards.
            ChargeList.SaveLayout();
            InvoiceList.SaveLayout();
        }
        #endregion

        #region Write off
        private void ApplyAdjustmentAmounts(object sender, EventArgs e)
        {
            var selectedIds = InvoiceList.GetRowIds();
            var invoicesTransactions = InvoiceList.GetSelectedRows3()
                .Where(x => selectedIds.Contains(x.Id))
                .SelectMany(x => x.Charges);
            foreach (var charge in invoicesTransactions)
            {
                if (charge.Balance == 0)
                    continue;

                // This uses the same rule as the payment fill, applied to Adjustment: Balance 25
                // and Adjustment 5 give 30, while a negative balance replaces any adjustment with
                // that balance.
                decimal prevAdjustment = charge.Balance > 0 && charge.Adjustment > 0 ? charge.Adjustment : 0;
                charge.Adjustment = prevAdjustment + charge.Balance;
            }

            ChargeList.SaveLayout();
            InvoiceList.SaveLayout();
        }
        #endregion

        #region Grid Selected Row Changed
        private void OnRowSelectionChanged(object sender, RowselectedEventArgs e)
        {
            int selectedRowCount = e.RowCount;
            // Editable columns show only for a single selected row, while the summary columns need
            // just one or more.
            bool allowEditionSelectedEntity = selectedRowCount == 1;
            bool hasSelectedRow = selectedRowCount > 0;

            InvoiceList.SetColumnsVisibility(hasSelectedRow, new[]
            {
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210373),
                ResourceStrings.GetString2(215375),
                ResourceStrings.GetString2(342591),
                ResourceStrings.GetString2(257985)
            });

            InvoiceList.SetColumnsVisibility(allowEditionSelectedEntity, new[]
            {
                ResourceStrings.GetString2(342687),
                ResourceStrings.GetString2(342728),
                ResourceStrings.GetString2(216978),
                ResourceStrings.GetString2(270955),
                ResourceStrings.GetString2(273870),
                ResourceStrings.GetString2(274094)
            });

            TitleButton.Enabled = hasSelectedRow;
            RefreshButton.Enabled = hasSelectedRow && AllowChargeFocus;
            ClearButton.Enabled = hasSelectedRow;
            CloseButton.Enabled = hasSelectedRow;
            // Posting also requires the form State to be OrderStatus2.None.
            PostButton.Enabled = hasSelectedRow && State == OrderStatus2.None;

            // With nothing selected, the charge grid is emptied instead of reloaded.
            if (hasSelectedRow) LoadPaymentInsurances();
            else ChargeGrid.Clear();

            if (allowEditionSelectedEntity)
            {
                // When one row is selected, the first row from GetRows supplies the payment info
                // that the editor loads.
                var paymentInsurance = InvoiceList.GetRows().FirstOrDefault();
                if (paymentInsurance is not null)
                    paymentMethodEditor.LoadEditInfo(paymentInsurance.PaymentInfo);
            }
            else if (!hasSelectedRow)
            {
                // The editor is cleared only when nothing is selected, so a multi-row selection
                // keeps its current contents.
                paymentMethodEditor.Clear();
            }
        }
        #endregion

        private IEnumerable<string> GetDistinctPayerNames()
        {
            // Rows with a null InvoiceCode are dropped and repeated codes appear once.
            return InvoiceList.GetRows().Where(x => x.InvoiceCode is not null).Select(x => x.InvoiceCode).Distinct();
        }

        #endregion

    }
}
