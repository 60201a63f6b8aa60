/*
 * Three actions on the insurance invoice form: adding extra fees to the listed orders, editing one
 * order, and submitting invoices. Each shows a splash screen while it works and closes it before
 * any dialog opens. Service calls run through Task.Run, and the awaits bring control back to the
 * form for the refresh. After a change, the affected order ids go to SaveSelectionAsync, the
 * invoice grid is unselected and the charge grid is cleared.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Forms.Billing.Enums;
    using LIS.Express.Forms.Orders.Enums;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;

    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        /// <summary>
        /// The order ids are taken before the fee dialog opens. Cancelling the dialog returns with
        /// nothing changed and the splash already closed.
        /// </summary>
        private async void AddAdditionalFee()
        {
            AdditionalFeeContext context = new AdditionalFeeContext();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409320), false, true, ParentFormState.Unlocked);
            context.OrderIds = invoiceInsurances.GetRowIds().ToList();
            using (AdditionalFeeSelectionForm dialog = new AdditionalFeeSelectionForm())
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409373), false, true, ParentFormState.Unlocked);
                context.FeeIds = dialog.GetSelectedIds().ToList();
                // The service is stored on the context so AddFeeToOrders can use it. It is
                // disposed only when the block ends, after the save and refresh.
                using (context.FeeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.AditionalFeeService>())
                {
                    await Task.Run(() => context.AddFeeToOrders());
                    // Only the orders captured before the dialog are saved, so rows added later
                    // are not included.
                    await SaveSelectionAsync(context.OrderIds);
                    invoiceGrid.UnSelectAllRow();
                    chargeGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void EditSelectedOrder()
        {
            // Single() throws unless invoiceInsurances holds exactly one row, so the caller must
            // make sure of that.
            InvoiceInsuranceDTO insurance = invoiceInsurances.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);
            using (OrderRequisitionForm2 form = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await form.ShowOrder(this, OrderEditSource.Default, insurance.Id, true);
                // The result is read only after the awaited ShowOrder finishes. Any result other
                // than OK skips the save.
                if (form.DialogResult != DialogResult.OK)
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await SaveSelectionAsync(new int[] { insurance.Id });
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void SubmitInvoices()
        {
            // Statuses other than Add and Update do nothing.
            if (formStatus == InvoiceFormStatus.Add)
            {
                InvoiceInsuranceContext context = new InvoiceInsuranceContext();
                context.Invoices = invoiceInsurances.GetRows();
                using (context.InvoiceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>())
                {
                    // Any required result blocks the submission, and RunInsuranceAsync is not
                    // called.
                    List<RequiredResultDTO> requiredResults = await Task.Run(() => context.GetRequiredResults());
                    if (requiredResults.Any())
                    {
                        // Yes opens the rejection report as a modeless PDF. No leaves the invoices
                        // unsubmitted.
                        if (MessageDialogs.ShowMessage(() => LIS.Properties.Resources.InvoiceRejectionReport, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
                        {
                            WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport(requiredResults,
                                ReportTypeEnum.InvoiceRejectionReport, ReportFormat.PDF, null, null, null), this, true, true);
                        }
                    }
                    else
                    {
                        await RunInsuranceAsync();
                    }
                }
            }
            else if (formStatus == InvoiceFormStatus.Update)
            {
                // In Update status, submitting only closes the form.
                Close();
            }
        }
    }
}
