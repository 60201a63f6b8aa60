/*
 * Click handlers for the order picker that act on the orders currently bound to the grid: adding
 * fees, editing who collected them, blocking their patients with a comment, and opening an invoice
 * form. Each handler shows a locked splash while it reads row ids from orderPickerBindings, closes
 * it before any modal dialog, and reopens it around service work run on a background thread with
 * Task.Run. Services come from the global provider and are disposed once their awaited call
 * completes. The Customizing and CreateInvoice handlers reload the same order ids afterwards
 * through LoadOrdersAsync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        #region Events.

        /// <summary>
        /// Handles the AdditionalFee event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void OnAdditionalFeeClick(object sender, EventArgs e)
        {
            var context = new AdditionalFeeContext();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, Resources.Loading, null, false, true, ParentFormState.Locked);
            // The ids are read before the dialog opens, so the fees apply to the rows that were
            // bound when the button was clicked.
            context.FeeOrderIds = this.orderPickerBindings.GetRowIds().ToList();

            using (var dialog = new AdditionalFeeSelectionForm())
            {
                // The splash is closed before the modal dialog opens, which lifts the parent lock
                // so the user can make a selection.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this.ParentForm) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, Resources.SavingChanges, false, true, ParentFormState.Locked);
                context.FeeIds = dialog.GetSelectedIds().ToList();
                // With an empty selection, the second splash is closed and the handler returns
                // before any service is created.
                if (!context.FeeIds.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                context.AdditionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>();
                // Because the call is awaited inside the using block, the service is disposed only
                // after AddAdditionalFee has finished.
                using (context.AdditionalFeeService)
                {
                    // The fee work runs off the UI thread. The continuation resumes on the
                    // WinForms context, so CloseSplash runs on the UI thread.
                    await Task.Run(() => context.AddAdditionalFee());
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Handles the Customizing event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void FormOrderPicker_Customizing(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);

            // One array of ids is used for both the dialog and the reload, so the reload covers
            // exactly the orders shown in the dialog.
            var orderIds = this.orderPickerBindings.GetRowIds().ToArray();
            using (var selectOrderPickerForm = new CollectedByDialog(orderIds, false))
            {
                SplashHelper.CloseSplash(true);
                // The dialog result is ignored, and the orders are reloaded however the dialog was
                // closed.
                WinFormsHelpers.ShowDialogTracked(selectOrderPickerForm, this.ParentForm);
            }

            SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);

            await this.LoadOrdersAsync(false, orderIds);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Handles the DictatePatient event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void OnDictatePatientClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);

            using (var segment = new CommentDialog())
            {
                var context = new CommentSaveContext();
                // The comment type is set before the dialog is shown.
                segment.SetCommentType(ButtonComments.TypeComment.Comment);
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(segment, this.ParentForm) != DialogResult.OK)
                {
                    // On cancel, the entered text is cleared. The splash was already closed above,
                    // so nothing is left open.
                    segment.ClearComments();
                    return;
                }

                context.BlockReason = segment.GetFormattedText();
                // If the text is null or empty, nothing is saved, and there is no splash left to
                // close at this point.
                if (string.IsNullOrEmpty(context.BlockReason))
                    return;

                SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, Resources.SavingChanges, false, false, ParentFormState.Locked);
                context.BlockedByUserId = UserAuthenticator.CurrentUserId;
                // Each row adds one patient id. When several orders share a patient, that id is
                // passed more than once.
                context.PatientIds = this.orderPickerBindings.GetRows().Select(x => x.PatientId).ToList();
                context.PatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
                using (context.PatientService)
                {
                    // BlockPatients runs on a background thread, and the service is disposed when
                    // it completes.
                    await Task.Run(() => context.BlockPatients());
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Handles the CreateInvoice event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void OnCreateInvoiceClick(object sender, EventArgs e)
        {
            var orderIds = this.orderPickerBindings.GetRowIds().ToList();
            // With no rows, the switch is skipped, and the reload below runs with an empty list.
            if (orderIds.Any())
            {
                // The billing type is taken from the first row only. All selected ids go to the
                // form chosen for that row's type.
                var orderPicker = this.orderPickerBindings.GetRows().First();
                SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);

                // Each case awaits an async factory while the splash is showing, then closes the
                // splash before showing its dialog.
                switch (orderPicker.BillTo)
                {
                    case BillingType.Insurance:
                        using (var segment = await InvoiceInsuranceForm.CreateAsync(orderIds, false))
                        {
                            SplashHelper.CloseSplash(true);
                            segment.AutoCalculate = false;
                            WinFormsHelpers.ShowDialogTracked(segment, this.ParentForm);
                        }
                        break;
                    case BillingType.Patient:
                        using (var segment = await InvoiceForm2.Task_ctor_with_ids(false, orderIds, true))
                        {
                            SplashHelper.CloseSplash(true);
                            segment.autoRefresh = false;
                            WinFormsHelpers.ShowDialogTracked(segment, this.ParentForm);
                        }
                        break;
                    case BillingType.PatientAdmission:
                        using (var asd = await InvoiceForm3.CreateAndRunAsync(false, orderIds, true))
                        {
                            SplashHelper.CloseSplash(true);
                            asd.CloseWhenDone = false;
                            WinFormsHelpers.ShowDialogTracked(asd, this.ParentForm);
                        }
                        break;
                    // Other billing types open no form and only close the splash.
                    default:
                        SplashHelper.CloseSplash(true);
                        break;
                }
            }

            // The reload runs after every branch, including when no rows were selected.
            await this.LoadOrdersAsync(false, orderIds);
        }

        #endregion Events.
    }
}
