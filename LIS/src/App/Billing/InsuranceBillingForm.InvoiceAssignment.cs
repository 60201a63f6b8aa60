/*
 * Assigns loaded insurance charges to the selected invoices they belong to, then resets and
 * restarts invoice processing from either a bar button or a direct call. Helper objects (stepper,
 * linker, filters, error handler) carry state into delegates. The resulting predicates and
 * callbacks are passed to LINQ queries or to InvokeOnUiThread3. Both reset paths save the grid
 * layout, clear the charge grid and hand the same captured id list to StartProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Castle.Core.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InsuranceBillingForm
    {
        #region Invoice charges

        private void AssignChargesToInvoices(IList<ChargeInsuranceDTO> charges)
        {
            ProgressStepper stepper = new ProgressStepper();
            stepper.form = this;
            // Distinct order ids let the stepper keep only invoices that have at least one charge
            // in this batch.
            stepper.orderIds = charges.Select(DelegateCache.Instance.GetChargeOrderIdValue).Distinct();

            // The query is deferred, so Count() below runs it again over the selected rows.
            IEnumerable<InvoiceInsuranceDTO> invoices = invoiceInsurances.GetSelectedRows3().Where(stepper.ContainsInvoiceId);
            foreach (InvoiceInsuranceDTO current in invoices)
            {
                ChargeInvoiceLinker linker = new ChargeInvoiceLinker();
                linker.invoice = current;
                // Materialized once so the same list is stored on the invoice and then walked to
                // link each charge back.
                List<ChargeInsuranceDTO> matched = charges.Where(linker.MatchesChargeInvoice).ToList();
                linker.invoice.Charges = matched;
                linker.invoice.LoadCharges = true;
                linker.invoice.JobStatus = OrderRequisitionStatus.Completed;
                matched.ForEach(linker.LinkChargeToInvoice);
            }

            // The row cursor advances by the number of matched invoices, e.g. three matches move
            // it by three.
            currentRowHandle += invoices.Count();
            // AdvanceProgress goes through InvokeOnUiThread3 instead of being called directly.
            InvokeOnUiThread3(stepper.AdvanceProgress);
        }

        private void OnLoadCompleted(Task task)
        {
            ApplyInsuranceFilter();
            InvokeOnUiThread3(HideLoadingIndicator);
            RefreshOnIdle();
        }

        private void ReloadAfterTask(Task task)
        {
            // The handler captures the task and form so ShowTaskError can read them when it runs
            // later.
            TaskErrorHandler handler = new TaskErrorHandler();
            handler.task = task;
            handler.form = this;
            ApplyInsuranceFilter();
            InvokeOnUiThread3(handler.ShowTaskError);
        }

        private void ApplyInsuranceFilter()
        {
            // Only selected invoices whose charges are not yet flagged as loaded are updated.
            invoiceInsurances.GetSelectedRows3()
                .Where(DelegateCache.Instance.IsNotChargeLoaded)
                .ToList().ForEach(DelegateCache.Instance.MarkChargesLoaded);

            if (chargeInsurances.IsEditing)
            {
                chargeInsurances.IsEditing = false;
            }
        }

        #endregion

        #region Top Level Methods (Behaviors)

        private void OnBarItemClick(object sender, ItemClickEventArgs e)
        {
            IdInclusionFilter filter = new IdInclusionFilter();
            // The splash locks the parent form until CloseSplash, which runs before StartProgress.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The ids are taken once, used as the row filter and passed unchanged to
            // StartProgress.
            filter.ids = invoiceInsurances.GetRowIds().ToList();

            invoiceInsurances.GetSelectedRows3()
                .Where(filter.IsIdIncluded)
                .ToList().ForEach(DelegateCache.Instance.SetJobStatusTwo);

            invoiceInsurances.SaveLayout();
            RefreshOnIdle();
            chargeGrid2.Clear();
            SplashHelper.CloseSplash(true);
            StartProgress(filter.ids);
        }

        private bool IsLoaded
        {
            get
            {
                // True while loadTask has not completed.
                return !loadTask.IsCompleted;
            }
        }

        /// <summary>
        /// Same reset as OnBarItemClick, but without a splash screen.
        /// </summary>
        private void ResetPendingInvoices()
        {
            SelectedIdFilter filter = new SelectedIdFilter();
            filter.ids = invoiceInsurances.GetRowIds().ToList();

            invoiceInsurances.GetSelectedRows3()
                .Where(filter.IsIdSelected)
                .ToList().ForEach(DelegateCache.Instance.SetJobStatusTwoAgain);

            invoiceInsurances.SaveLayout();
            RefreshOnIdle();
            chargeGrid2.Clear();
            StartProgress(filter.ids);
        }

        #endregion
    }
}
