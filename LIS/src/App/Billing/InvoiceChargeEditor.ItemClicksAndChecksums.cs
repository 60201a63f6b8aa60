/*
 * Handles toolbar item clicks for an invoice and charge editing form, and detects unsaved edits
 * through checksums stored on the row DTOs. The comment and charge-editing handlers read the
 * current rows from the invoices or charges collections, show a splash while a dialog is prepared,
 * close it and then open the dialog modally. Change detection needs the Update*Checksums methods
 * to have stored a baseline on each invoice and charge. OnClosing recomputes those checksums and
 * compares them with the stored ones. Dispose detaches the grid ValueChanged handlers and releases
 * the row collections.
 */
using Castle.Core.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.ViewModels.InternalComments;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        /// <summary>
        /// Collects the invoice row ids and, when there is at least one, opens the comment dialog
        /// scoped to those ids in an enlarged 1200 by 600 window.
        /// </summary>
        private async void OnCommentsItemClick(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> values = this.invoices.GetRowIds();
            // The return happens before the splash is shown, so no splash is left to close on this
            // path.
            if (!values.Any())
            {
                return;
            }
            // The splash covers the comment loading in LoadForLocation. It is closed before
            // ShowDialogTracked because that modal call blocks until the user closes the dialog.
            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);

			using (var frm = new CommentDialog())
			{
				// set large view size
				frm.Width = 1200;
				frm.Height = 600;

                frm.SetCommentType(TypeComment.TabComment);
				// Loads comments for the InvoicePatient location using the order internal comment
				// DTO and grid DTO types, then limits them to the selected invoice ids.
				frm.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(MIVITIX.Core.Shared.Enums.LocationType.InvoicePatient, ResourceStrings.GetString2(310034));
				frm.SetSelectedIds(values);


                SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(frm, this);
			}

        }

        /// <summary>
        /// Follows the same steps as OnCommentsItemClick but keeps the dialog's default size.
        /// </summary>
        private void OpenInternalComments(object sender,
            ItemClickEventArgs e)
        {
            IEnumerable<int> values = this.invoices.GetRowIds();
            if (!values.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);

            using (var frm = new CommentDialog())
            {
                frm.SetCommentType(TypeComment.TabComment);
				frm.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(MIVITIX.Core.Shared.Enums.LocationType.InvoicePatient, ResourceStrings.GetString2(310034));
                frm.SetSelectedIds(values);


                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, this);
            }
        }



        /// <summary>
        /// Requests a reset of the charge status to Constructed through SetChargeStatusAsync, which
        /// returns an already completed task.
        /// </summary>
        private async void OnRefreshItemClick(object sender,
            ItemClickEventArgs e)
        {
            await this.SetChargeStatusAsync(BillingChargeStatus.Constructed);
        }

        private async void OnSaveItemClick
			(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Single() requires exactly one charge row. With zero or several rows it throws
        /// InvalidOperationException, which this handler does not catch.
        /// </summary>
        private void OpenChargeBilling(object sender, ItemClickEventArgs e)
        {
            ChargeClientPatientDTO chargeClientPatientDTO = this.charges.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Unlocked);

            // EditBillingCharge receives the row's charge type and charge id with BasicBilling,
            // and RefreshIfIdle runs once it returns.
            var writeOff = OrderSelectionHelper.EditBillingCharge(this, chargeClientPatientDTO.ChargeType, chargeClientPatientDTO.ChargeId, BillingType.BasicBilling);

            this.RefreshIfIdle();
        }

        private async void OnBillingItemClick
			(object sender, ItemClickEventArgs e)
        {
        }

        private async void OnDeleteItemClick
			(object sender, ItemClickEventArgs e)
        {
        }

        private Task SetChargeStatusAsync(BillingChargeStatus status)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Also requires exactly one charge row through Single(). A row with ChargeId 0 ends the
        /// handler before the splash appears.
        /// </summary>
        private void EditSelectedCharge(object sender, ItemClickEventArgs e)
        {
            ChargeClientPatientDTO chargeClientPatientDTO = this.charges.GetRows().Single();
            if (chargeClientPatientDTO.ChargeId == 0)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Unlocked);

            // The rule editor is shown with ParentForm as its owner rather than this form.
            using (var frm = new BillingRuleEditForm(chargeClientPatientDTO.ChargeId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, this.ParentForm);
            }
        }

        private async void OnInitialize
			(object sender, EventArgs e)
        {
        }

        private async void OnPrintItemClick(object sender,
            ItemClickEventArgs e)
        {
        }
        /// <summary>
        /// Gets the active modifiers from a ModifierService created through the global provider
        /// service and copies them into a list.
        /// </summary>
        private IList<ModifierDTO> GetActiveModifiers()
        {
            var modifiers =
             GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<ModifierService>().GetActives().ToList();
            return modifiers;
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // The checks run only when no earlier handler has already cancelled the close.
                if (e.Cancel == false)
                {
                    // While data is loading, the close is refused after a message is shown,
                    // whatever the user clicks.
                    if (IsLoading)
                    {
                        System.Windows.Forms.DialogResult dr = MessageDialogs.ShowMessage(
                            ResourceStrings.GetString2(339129),
                            ReviewStage.Approved, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                        e.Cancel = true;
                        return;
                    }
                    // The prompt appears only when some checksum differs, and only a No answer
                    // cancels the close. For example, editing one charge's price from 10 to 12
                    // changes its checksum, so showSaveRequest becomes true.
                    bool showSaveRequest = HasChangedInvoices() || HasChangedCharges();
                    e.Cancel = showSaveRequest ? NotificationDialogs.ShowNotification(ItemStyle.Enabled,
                        DialogResult.Yes, this, Array.Empty<object>()) == DialogResult.No : false;
                }
                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                // Exceptions from the dialogs or from base.OnClosing are logged and not rethrown.
                // e.Cancel keeps whatever value it had when the exception occurred.
                LISLogger.WriteErrorLog(ex);
            }
        }
        /// <summary>
        /// Compares each charge of every visible invoice with the checksum stored by
        /// UpdateChargeChecksums and returns true at the first mismatch. A charge whose CheckSum
        /// was never set does not equal the computed string, so it counts as changed.
        /// </summary>
        private bool HasChangedInvoices()
        {
            IEnumerable<InvoiceClientPatientDTO> clientPatientDTO = this.invoices.GetVisibleRows();
            foreach (ChargeClientPatientDTO charge in clientPatientDTO.SelectMany(invoice => invoice.Charges))
            {
                if (!this.ComputeChargeChecksum(charge).Equals(charge.CheckSum))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares each visible invoice with the checksum stored by UpdateInvoiceChecksums. This
        /// catches charges being added, removed or reordered, but not edits to their price or
        /// units.
        /// </summary>
        private bool HasChangedCharges()
        {
            foreach (var clientPatient in this.invoices.GetVisibleRows().ToList())
            {
                if (!this.ComputeInvoiceChecksum(clientPatient).Equals(clientPatient.CheckSum))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the current checksum on every charge, setting the baseline that
        /// HasChangedInvoices compares against. When no list is passed, it uses the visible invoice
        /// rows.
        /// </summary>
        private void UpdateChargeChecksums(IEnumerable<InvoiceClientPatientDTO> list = null)
        {
            foreach (InvoiceClientPatientDTO invoiceClientPatient in list ?? this.invoices.GetVisibleRows().ToList())
            {
                foreach (ChargeClientPatientDTO charge in invoiceClientPatient.Charges)
                {
                    charge.CheckSum = ComputeChargeChecksum(charge);
                }
            }
        }

        /// <summary>
        /// Stores the baseline that HasChangedCharges compares against, using the visible rows when
        /// no list is passed.
        /// </summary>
        private void UpdateInvoiceChecksums(IEnumerable<InvoiceClientPatientDTO> list = null)
        {
            foreach (InvoiceClientPatientDTO invoiceClientPatient in list ?? this.invoices.GetVisibleRows().ToList())
            {
                invoiceClientPatient.CheckSum = ComputeInvoiceChecksum(invoiceClientPatient);
            }
        }

        /// <summary>
        /// Gets the checksum of a ChargeClientPatientDTO.
        /// </summary>
        /// <param name="current">ChargeClientPatientDTO object to use.</param>
        private string ComputeChargeChecksum(ChargeClientPatientDTO current)
        {
            // The resource format string receives modifier, price and number of units, so only
            // those three fields affect a charge checksum.
            return Checksum.GetCheckSum(string.Format(ResourceStrings.GetString2(340587),
                current.Modifier, current.Price, current.NumberOfUnits));
        }

        /// <summary>
        /// Gets the checksum of a InvoiceClientPatientDTO.
        /// </summary>
        /// <param name="current">InvoiceClientPatientDTO object to use.</param>
        private string ComputeInvoiceChecksum(InvoiceClientPatientDTO current)
        {
            // Appends one formatted piece per charge in collection order, so reordering charges
            // also changes the invoice checksum. An invoice with no charges passes an empty string
            // to GetCheckSum.
            string chargesCheckSum = String.Empty;
            foreach (ChargeClientPatientDTO charge in current.Charges)
            {
                chargesCheckSum += string.Format(ResourceStrings.GetString2(340636), charge.ChargeId, charge.CptCodeId, charge.OrderId);
            }
            return Checksum.GetCheckSum(chargesCheckSum);
        }
        private void ReloadInvoices()
        {
            // ToList takes the ids once, so the Contains test below and BeginLoad use the same
            // snapshot.
            var ids = this.invoices.GetRowIds().ToList();
            // Child rows whose ParentId matches a current row id are marked deleted (inactive)
            // before the reload.
            this.invoices.GetSelectedRows3().Where(invoice => ids.Contains(invoice.ParentId)).ToList().ForEach(invoice => invoice.Active = false);
            // The layout is saved while the current rows are still present, before ReloadData
            // runs.
            this.invoices.SaveLayout();
            this.ReloadData();
            this.chargeGrid.Clear();
            this.BeginLoad(ids);
        }

        /// <summary>
        /// Continuation for a reorder task. The task's status is not checked, so the order is sent
        /// to the service whatever the outcome.
        /// </summary>
        private void OnReorderCompleted(Task task)
        {
            this.ReorderChargesInService();
        }

        private void ReorderChargesInService()
        {
            // The service is disposed by the using block once ReorderCharges returns.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                // Only charges under invoices with a nonzero ParentId are sent, flattened in the
                // visible invoice order and then each invoice's charge order.
                IEnumerable<ChargeClientPatientDTO> charges =
                    from invoice in this.invoices.GetVisibleRows().Where(j => j.ParentId != 0)
                    from charge in invoice.Charges
                    select charge;

                service.ReorderCharges(charges);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
                this.modifiers?.Clear();
                this.modifierList?.Dispose();
                // Both grids' ValueChanged handlers are detached before the row collections are
                // disposed.
                this.invoiceGrid.ValueChanged -=
                           this.ApplyMissingTypeFilter;
                this.chargeGrid.ValueChanged -=
                        this.ApplyMissingTypeFilter;

                this.invoices?.Dispose();
                this.charges?.Dispose();
            }

            base.Dispose(disposing);
        }
        private Task SaveSelectedAsync(IEnumerable<int> ids)
        {
            return Task.CompletedTask;
        }
    }
}
