/*
 * Handles the charge and adjustment side of the insurance payment form. Listed payments are saved
 * through PaymentInsuranceService, then reloaded and swapped back into InvoiceList; the charge
 * items of every invoice row are flattened into ChargeList; and edits to two charge fields are
 * checked against the row's balance. Service calls run inside Task.Run, while grid and editor
 * state is read before each call and updated after its await. Each service instance is created per
 * call and disposed when that call ends.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DataTransferObjectParam = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO;
using DataTransferObject = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO;
using EntityParamater = MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        #region Methods
        /// <summary>
        /// The invoice ids pass straight through, so any filtering of ids already listed happens
        /// inside AddPaymentInsurancesAsync.
        /// </summary>
        private async Task ApplyAdjustmentsAsync(IEnumerable<int> resultIds)
        {
            // The picked invoices are loaded into the invoice list (as InsurancePaymentForm's
            // RefreshPaymentsAsync): only the ones not listed yet.
            await this.AddPaymentInsurancesAsync(resultIds);
        }
        private async Task LoadChargesAsync(IEnumerable<int> resultIds)
        {
            // Saves every change of the listed payments with these ids, with the payment method
            // read on the UI thread (as InsurancePaymentForm's SavingData).
            List<DataTransferObject> payments = this.InvoiceList.GetVisibleRows().Where(x => resultIds.Contains(x.Id)).ToList();
            // The payment method is captured before Task.Run because the lambda must not touch the
            // editor from the worker thread.
            var paymentMethodInfo = this.paymentMethodEditor.PaymentMethodInfo;
            using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService>())
            {
                await Task.Run(() => service.UpdatePostPaymentsAllChanges(payments, paymentMethodInfo, UserAuthenticator.CurrentUserId));

                // The editor is cleared only after the update returns; if the update throws, the
                // editor keeps its values.
                this.paymentMethodEditor.Clear();
            }
        }
        private async Task SaveAdjustmentsAsync(IEnumerable<int> resultIds)
        {
            // Reloads the given payments and swaps the fresh copies into the invoice list (as
            // InsurancePaymentForm's ConfirmPaymentsAsync): imported payments pending for payment
            // come back as imported transactions, every other one from its invoice.
            List<DataTransferObject> selected = this.InvoiceList.GetVisibleRows().Where(x => resultIds.Contains(x.Id)).ToList();
            // The condition is the same in both lists, negated in the second, so each selected row
            // lands in exactly one of them.
            List<int> importedIds = selected.Where(x => x.SaveProcess && x.IsPendingForPayment).Select(x => x.Id).ToList();
            List<int> invoiceIds = selected.Where(x => !(x.SaveProcess && x.IsPendingForPayment)).Select(x => x.Id).ToList();

            using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService>())
            {
                // Pending (editing) state reloads every id as editable data.
                if (this.State == OrderStatus2.Pending)
                {
                    // This branch ignores the split above and sends every resultId, including ids
                    // without a visible row.
                    List<DataTransferObject> invoices = await Task.Run(() => service.GetEditableTransactionsByInvoice(resultIds).ToList());
                    // Each fresh dto is passed to FilterRows before the whole batch is added, so
                    // matching old rows are dropped before the new ones are appended.
                    foreach (DataTransferObject dto in invoices)
                        this.InvoiceList.FilterRows(next => next == dto);
                    this.InvoiceList.AddRange(invoices);
                }
                else
                {
                    // The Any() checks skip a service round trip when one side of the split is
                    // empty.
                    if (importedIds.Any())
                    {
                        List<DataTransferObject> imported = await Task.Run(() => service.GetImportedTransactions(importedIds).ToList());
                        foreach (DataTransferObject dto in imported)
                            this.InvoiceList.FilterRows(next => next == dto);
                        this.InvoiceList.AddRange(imported);
                    }

                    if (invoiceIds.Any())
                    {
                        IList<DataTransferObject> invoices = await Task.Run(() => service.GetInvoicesInfo(invoiceIds));
                        foreach (DataTransferObject dto in invoices)
                            this.InvoiceList.FilterRows(next => next == dto);
                        this.InvoiceList.AddRange(invoices.ToList());
                    }
                }

                // The refresh, layout save and deselection run after every branch, so the grid
                // reflects the swapped rows with no stale selection.
                this.InvoiceList.RefreshView();
                this.InvoiceGrid.SaveLayout(false);
                this.InvoiceGrid.UnSelectAllRow();
            }
        }
        private void DisableActionButtons()
        {
            this.RefreshButton.Enabled = false;
            this.ClearButton.Enabled = false;
            this.CloseButton.Enabled = false;
            this.PostButton.Enabled = false;

            // The seven columns are named by resource keys and hidden together with the disabled
            // buttons.
            this.InvoiceList.SetColumnsVisibility(false, new string[]
            {
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(342591),
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210373),
                ResourceStrings.GetString2(342687),
                ResourceStrings.GetString2(215375),
                ResourceStrings.GetString2(342728)
            });
            this.ChargeList.SetColumnsVisibility(false, new string[] { ResourceStrings.GetString2(342558) });
        }
        private void LoadPaymentInsurances()
        {
            // GetRows is used rather than GetVisibleRows, so charges of filtered-out invoices are
            // also bound.
            List<DataTransferObjectParam> charges = this.InvoiceList.GetRows().Where(DelegateCache.Instance.HasCharges).SelectMany(DelegateCache.Instance.GetChargeItems).ToList();
            this.ChargeList.BindRows(charges);
            this.ChargeGrid.SaveLayout(false);
        }
        private QueryOptions ValidateChargeValue(object sender, int rowHandle, string fieldName, object value)
        {
            QueryOptions result = new QueryOptions();
            string message = string.Empty;
            DataTransferObjectParam row = (DataTransferObjectParam)((GridView)sender).GetRow(rowHandle);

            if (fieldName == ResourceStrings.GetString2(335483))
            {
                // The limit for this field is the balance left after the other field. For example,
                // RealBalance 100 and Adjustment 30 leave 70, so an entry of 80 is rejected.
                decimal available = row.RealBalance - row.Adjustment;
                // A null cell value counts as zero and passes both checks.
                decimal amount = (decimal)(value ?? decimal.Zero);
                if (amount > available)
                    message = LIS.Properties.Resources.PaymentGreaterBalance;
                // The sign check runs second, so for a negative entry its message replaces the
                // balance message.
                if (amount < decimal.Zero)
                    message = LIS.Properties.Resources.ValidateNumberPositive;
            }
            else if (fieldName == ResourceStrings.GetString2(169894))
            {
                // This mirrors the first branch with Payment as the other field, so the two
                // entries together can't exceed RealBalance.
                decimal available = row.RealBalance - row.Payment;
                decimal amount = (decimal)(value ?? decimal.Zero);
                if (amount > available)
                    message = LIS.Properties.Resources.AdjusmentGreaterBalance;
                if (amount < decimal.Zero)
                    message = LIS.Properties.Resources.ValidateNumberPositive;
            }

            if (string.IsNullOrEmpty(message))
                return result;

            // The dialog is shown before returning. The caller learns of the failure through
            // IsEnabled false, with the message in SearchText.
            MessageDialogs.ShowMessage(message, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
            result.IsEnabled = false;
            result.SearchText = message;
            return result;
        }
        private void ShowConcurrencyErrors(Dictionary<int, string> resultData)
        {
            // Dictionary keys are already unique, so the count is the number of entries. Values
            // are deduplicated separately: entries {5:"A", 7:"A"} give a count of 2 and one listed
            // line.
            var idsInvoices = resultData.Select(x => x.Key).Distinct();
            string numbersInvoice = string.Join(Environment.NewLine, resultData.Select(x => x.Value).Distinct().ToList());
            string message = string.Format(LIS.Properties.Resources.InvoiceConcurrence, idsInvoices.Count()) + Environment.NewLine + numbersInvoice;
            this.InvokeOnUiThread3(() => MessageDialogs.ShowMessage(message, ReviewStage.Submitted, MessageBoxButtons.OK, "", this));
        }
        private void OnSelectChargesClicked(object sender, ItemClickEventArgs e)
        {
            // SelectMany is deferred, so the ids are read from ChargeList only when
            // BillingCodesForm enumerates them.
            IEnumerable<int> ids = this.ChargeList.GetRows().SelectMany(DelegateCache.Instance.GetPaymentChargeDetailIds);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (BillingCodesForm form = new BillingCodesForm(ids))
            {
                // The splash covers only the form's construction and is closed before the modal
                // dialog opens.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                // Controller is released only on explicit disposal and only when components
                // exists; base.Dispose runs in every case.
                this.Controller?.Dispose();
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
