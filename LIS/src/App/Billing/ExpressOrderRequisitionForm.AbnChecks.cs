/*
 * Two async routines that, for a given requisition id, decide whether to prompt the user about ABN
 * and act on the answer. Each takes billing info from the billing control when it holds data,
 * otherwise loads it with GetBillingTabAsync, then looks at the billing entry with the lowest
 * ordering key. A prompt appears only when the billing type is None, that entry has ABNCheck set
 * and some test in the tests tree matches a predicate. AbnService calls run through Task.Run
 * inside a using block. The splash is closed before each modal dialog, and any exception is logged
 * rather than rethrown.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing;

internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
{
    /// <summary>
    /// On insert, the service call runs before the user is asked, and a Yes answer only opens
    /// AbnRequisitionForm filtered to this requisition.
    /// </summary>
    private async Task CheckAbnOnInsertAsync(int requisitionId)
    {
        // The closure carries the id so that both ApplyAbnStatus and the filter lambda below can
        // read it.
        AbnAlertClosure alertClosure = new AbnAlertClosure();
        alertClosure.RequisitionId = requisitionId;
        try
        {
            TabBillingInfo billingInfo;
            if (billingControl != null && billingControl.HasBillingData())
            {
                billingInfo = billingControl.GetBillingInfo();
            }
            else
            {
                billingInfo = await GetBillingTabAsync();
            }

            // Ascending order by the SelectBillingPosition key: entries keyed 2 and 1 yield the
            // one keyed 1. An empty Billings list gives null, which the check below treats as no
            // prompt.
            PatientBillingInformationDTO patientBillingInformationDTO = billingInfo.Billings.OrderBy<PatientBillingInformationDTO, int>(DelegateCache.Instance.SelectBillingPosition).FirstOrDefault();
            // The && chain short-circuits, so a null entry is never dereferenced and the tests
            // tree is not scanned unless billing conditions hold.
            if (billingInfo.BillingType == BillingType.None && patientBillingInformationDTO != null && patientBillingInformationDTO.ABNCheck && testsTree.GetTests().Any(DelegateCache.Instance.HasAbnWaiver))
            {
                AbnServiceClosure serviceClosure = new AbnServiceClosure();
                serviceClosure.Holder = alertClosure;
                serviceClosure.AbnService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AbnService>();
                // The await sits inside the using block, so the service is disposed only after the
                // background call has finished.
                using (serviceClosure.AbnService)
                {
                    await Task.Run(new Action(serviceClosure.ApplyAbnStatus));
                }

                // The splash is closed first so it cannot cover the modal message box.
                SplashHelper.CloseSplash(true);
                if (MessageDialogs.ShowMessage(Resources.AbnAlertInsert, ReviewStage.Rejected, MessageBoxButtons.YesNo, ResourceStrings.GetString2(399568), this) == DialogResult.Yes)
                {
                    // The splash stays up while the form is built and is closed just before the
                    // form is shown modally.
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399589), false, false, ParentFormState.Locked);
                    using (AbnRequisitionForm abnForm = new AbnRequisitionForm(r => r.Id == alertClosure.RequisitionId))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(abnForm, this);
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Failures, including those from dialogs, are only logged, so the caller's flow
            // continues.
            LISLogger.WriteErrorLog(exception);
        }
    }

    /// <summary>
    /// On update, the ABN status is read first, and the prompt is skipped when it is already
    /// Completed. This check uses HasAbnNotice and the SelectBillingPositionValue key instead.
    /// </summary>
    private async Task CheckAbnOnUpdateAsync(int requisitionId)
    {
        BillingClosure billingClosure = new BillingClosure();
        billingClosure.RequisitionId = requisitionId;
        try
        {
            AbnBillingClosure abnClosure = new AbnBillingClosure();
            abnClosure.Holder = billingClosure;
            TabBillingInfo tabBilling;
            if (billingControl != null && billingControl.HasBillingData())
            {
                tabBilling = billingControl.GetBillingInfo();
            }
            else
            {
                tabBilling = await GetBillingTabAsync();
            }

            abnClosure.AbnService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AbnService>();
            using (abnClosure.AbnService)
            {
                // This runs before the condition below, so the status is read even when no prompt
                // follows.
                ABNStatus abnStatus = await Task.Run(new Func<ABNStatus>(abnClosure.GetAbnStatus));
                PatientBillingInformationDTO patientBillingInformationDTO = tabBilling.Billings.OrderBy<PatientBillingInformationDTO, int>(DelegateCache.Instance.SelectBillingPositionValue).FirstOrDefault();
                if (tabBilling.BillingType == BillingType.None && patientBillingInformationDTO != null && patientBillingInformationDTO.ABNCheck && testsTree.GetTests().Any(DelegateCache.Instance.HasAbnNotice) && abnStatus != ABNStatus.Completed)
                {
                    SplashHelper.CloseSplash(true);
                    DialogResult dialogResult = MessageDialogs.ShowMessage(Resources.AbnAlertUpdate, ResourceStrings.GetString2(136491), ResourceStrings.GetString2(399652), ResourceStrings.GetString2(136520), ReviewStage.Rejected, MessageBoxButtons.YesNoCancel, ResourceStrings.GetString2(399568), this, SwitchState.Off);
                    // Cancel or any other result matches no case, so nothing more is done.
                    switch (dialogResult)
                    {
                        case DialogResult.Yes:
                            SplashHelper.ShowSplashForm(this, false, false, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399679), false, false, ParentFormState.Locked);
                            await Task.Run(new Action(abnClosure.ApplyAbnStatus));
                            break;
                        case DialogResult.No:
                            SplashHelper.ShowSplashForm(this, false, false, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399679), false, false, ParentFormState.Locked);
                            // No runs ApplyAbnStatusAgain, changes the splash text, then opens
                            // AbnRequisitionForm for this id; Yes only runs ApplyAbnStatus.
                            await Task.Run(new Action(abnClosure.ApplyAbnStatusAgain));
                            SplashHelper.SetDescription(ResourceStrings.GetString2(399589));
                            using (AbnRequisitionForm abnForm = new AbnRequisitionForm(r => r.Id == abnClosure.Holder.RequisitionId))
                            {
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(abnForm, this);
                            }

                            break;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            LISLogger.WriteErrorLog(exception);
        }
    }
}
