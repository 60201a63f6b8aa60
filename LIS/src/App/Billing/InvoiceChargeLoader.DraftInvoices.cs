/*
 * Three actions on the invoice charge loader: apply extra fees, edit one order, and start draft
 * invoice creation. Each reads the selected client-patient rows from invoiceClientPatients, then
 * runs a dialog or a service call. Afterwards it refreshes through ApplySelectedIdsAsync or
 * LoadPatientBillAsync. A splash form covers the slow work and is closed before each modal dialog
 * opens. After a refresh, the charge grid selection is cleared and the invoice grid is emptied.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader
    {
        private async void _applyAdditionalFees()
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409320), false, true, ParentFormState.Unlocked);

            // The ids are captured before the fee dialog opens, so the fees go to the rows
            // selected when the action started, and the same list is reloaded later.
            List<int> patientRunOrderIds = invoiceClientPatients.GetRowIds().ToList();

            using (var additionalFeeForm = new AdditionalFeeSelectionForm())
            {
                SplashHelper.CloseSplash(true);

                // On cancel the method returns with no splash open, because the first splash was
                // already closed above.
                if (WinFormsHelpers.ShowDialogTracked(additionalFeeForm, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409373), false, true, ParentFormState.Unlocked);

                List<int> additionalFeeIds = additionalFeeForm.GetSelectedIds().ToList();

                using var additionalFeeService = (GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>());

                // The service call runs on a pool thread so the UI stays responsive. The reload
                // below must wait for it, or it would read charges without the new fees.
                await Task.Run(() => additionalFeeService.AddAdditionalFeeToOrder(patientRunOrderIds, additionalFeeIds));

                await ApplySelectedIdsAsync(patientRunOrderIds);

                // Selection and invoice preview are reset after the reload, so the grids show
                // nothing from before the fees were added.
                chargeGrid.UnSelectAllRow();

                invoiceGrid.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void _createDraftInvoice()
        {
            // Single() throws unless exactly one row is selected, so this action needs one
            // client-patient.
            InvoiceClientPatientDTO invoiceClientPatient = invoiceClientPatients.GetRows().Single();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);

            using (var orderRequisitionForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);

                await orderRequisitionForm.ShowOrder(this, OrderEditSource.Default, invoiceClientPatient.Id, true);

                // Only a confirmed order edit reloads charges, and only for this one
                // client-patient id.
                if (orderRequisitionForm.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                    await ApplySelectedIdsAsync(new[] { invoiceClientPatient.Id });

                    chargeGrid.UnSelectAllRow();

                    invoiceGrid.Clear();

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void _createDraftInvoices()
        {
            // In read-only mode this action closes the form instead of creating drafts.
            if (isReadOnly)
            {
                Close();
                return;
            }

            var selectedInvoiceClientPatients = invoiceClientPatients.GetRows();

            using (var patientResultService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
            {
                // Any returned entry means some selected client-patient lacks required
                // information, and draft creation stops.
                List<RequiredResultDTO> requiredResultList = await Task.Run(() => patientResultService.CheckMissingInfo(selectedInvoiceClientPatients));

                if (requiredResultList.Any())
                {
                    DialogResult dialogResult = MessageDialogs.ShowMessage(
                            Resources.InvoiceRejectionReport,
                            null,
                            ResourceStrings.GetString2(304792),
                            null,
                            ReviewStage.Submitted,
                            MessageBoxButtons.YesNo,
                            "",
                            ParentForm,
                            SwitchState.Off);

                    // Answering Yes opens the rejection report as a modeless window. With either
                    // answer the method returns without loading bills.
                    if (dialogResult == DialogResult.Yes)
                        WinFormsHelpers.ShowModeless(
                    ReportFactory.Instance.CreateReport<RequiredResultDTO>(
                    requiredResultList,
                    ReportTypeEnum.RejectionReportFilteredByClient,
                    ReportFormat.Table,
                    null,
                    null,
                    null),
                    this.ParentForm,
                    true,
                    true);

                    return;
                }

                // This is reached only when no required information is missing.
                await LoadPatientBillAsync();
            }
        }
    }
}
