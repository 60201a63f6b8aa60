/*
 * Loads insurance payment rows into the form's insurancePayments collection and opens the form in
 * payment or adjustment mode. The two static factories each create a new form, run one loader,
 * then set the mode, so the mode is set only after the rows are in. Each loader shows a splash
 * that locks the parent form, fetches rows on a thread-pool task, adds them to insurancePayments,
 * disables insuranceGrid, clears its selection and closes the splash. The service-backed loaders
 * create a PaymentInsuranceService and dispose it in a finally block.
 */
#region usings
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
#endregion

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Invoice ids are first turned into charge ids by ResolveChargeIdsAsync, and those ids
        /// drive the unheld-payment load; only then is the default payment mode applied.
        /// </summary>
        public static async Task<PaymentInsuranceForm2> LoadChargesAsync(IEnumerable<int> invoiceIds)
        {
            PaymentInsuranceForm2 view = new PaymentInsuranceForm2();
            IEnumerable<int> chargeIds = await view.ResolveChargeIdsAsync(invoiceIds);
            await view.CalculateChargesAsync(chargeIds);
            view.SetPaymentModeDefault();
            return view;
        }

        /// <summary>
        /// Loads the payments of one existing transaction, chosen by payment id and transaction
        /// type, and then switches the form to adjustment mode.
        /// </summary>
        public static async Task<PaymentInsuranceForm2> ApplyTransactionAsync(int paymentId, BillingTransactionType transactionType, bool isEditable)
        {
            PaymentInsuranceForm2 view = new PaymentInsuranceForm2();
            await view.ProcessTransactionAsync(paymentId, transactionType, isEditable);
            view.SetAdjustmentMode();
            return view;
        }

        private async Task ProcessTransactionAsync(int paymentId, BillingTransactionType transactionType, bool isEditable)
        {
            EditInsuranceClosure closure = new EditInsuranceClosure();
            closure.Identifier = paymentId;
            closure.TransactionType = transactionType;
            closure.IsEditable = isEditable;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // GetEditablePayments runs off the UI thread; the await resumes on the form's context
            // before the grid and collection are touched.
            PaymentInsuranceEditabledDTO editable = await Task.Run(new Func<PaymentInsuranceEditabledDTO>(closure.GetEditablePayments));
            List<PaymentInsuranceDTO> payments = editable.Invoices.ToList();
            insurancePayments.AddRange(payments);
            insurancePayments.RefreshView();
            insuranceGrid.Enabled = false;
            insuranceGrid.UnSelectAllRow();
            SplashHelper.CloseSplash(true);
        }

        private async Task ProcessSelectedChargesAsync(IEnumerable<int> invoiceIds)
        {
            ImportedPaymentLoader loader = new ImportedPaymentLoader();
            loader.PaymentIds = invoiceIds;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The service is created after the splash is shown and is handed to the loader, whose
            // background call uses it; the finally below disposes it.
            loader.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>();
            try
            {
                List<PaymentInsuranceDTO> payments = await Task.Run(new Func<List<PaymentInsuranceDTO>>(loader.LoadImportedPayments));
                if (payments.Any())
                {
                    // Rows whose PaymentIdentifier is already in the grid are dropped. For
                    // example, if the grid holds A and B and the loader returns B and C, only C is
                    // added.
                    List<string> existingIdentifiers = insurancePayments.GetRows().Select(DelegateCache.Instance.GetPaymentIdentifier).ToList();
                    List<PaymentInsuranceDTO> newPayments = new List<PaymentInsuranceDTO>();
                    foreach (PaymentInsuranceDTO payment in payments)
                    {
                        if (!existingIdentifiers.Contains(payment.PaymentIdentifier))
                        {
                            newPayments.Add(payment);
                        }
                    }
                    insurancePayments.AddRange(newPayments);
                }
                // Refresh, disabling and unselecting run even when the loader returned nothing.
                insurancePayments.RefreshView();
                insuranceGrid.Enabled = false;
                insuranceGrid.UnSelectAllRow();
            }
            finally
            {
                // Disposal runs whether or not the load throws.
                if (loader.Service != null)
                {
                    ((IDisposable)loader.Service).Dispose();
                }
            }
            SplashHelper.CloseSplash(true);
        }

        private async Task CalculateChargesAsync(IEnumerable<int> invoiceIds)
        {
            ShowClosure closure = new ShowClosure();
            closure.PaymentIds = invoiceIds;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            closure.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>();
            try
            {
                List<PaymentInsuranceDTO> payments = await Task.Run(new Func<List<PaymentInsuranceDTO>>(closure.LoadUnheldPayments));
                // Unlike the imported load, an empty result skips the refresh and leaves the
                // grid's enabled state and selection untouched.
                if (payments.Any())
                {
                    insurancePayments.AddRange(payments);
                    insurancePayments.RefreshView();
                    insuranceGrid.Enabled = false;
                    insuranceGrid.UnSelectAllRow();
                }
            }
            finally
            {
                if (closure.Service != null)
                {
                    ((IDisposable)closure.Service).Dispose();
                }
            }
            SplashHelper.CloseSplash(true);
        }
    }
}
