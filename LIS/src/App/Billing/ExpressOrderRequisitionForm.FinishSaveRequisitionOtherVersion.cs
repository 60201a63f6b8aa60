/*
 * Finishes saving an express order requisition from this form. It marks the stored requisition as
 * Draft, optionally prints labels, and reloads its tests. It then gathers each optional section's
 * state into a RequisitionDTOBuilder and records the requisition in the back-history list. A
 * failure to read one section is logged and collected as a message rather than stopping the save.
 * The builder's result decides whether the user is asked to retry, the job is marked Error, or
 * section errors are reported.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using LIS.Express.Forms.Requisitions;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Returns false only when the build failed and the user answered Yes to the dialog. Every
        /// other completed path returns true, including a failed build that the user declines to
        /// retry and a save where some sections could not be read.
        /// </summary>
        async Task<bool> FinishSaveRequisition()
        {
            // The service is disposed when the method returns. The status update below runs before
            // any section is read, so the requisition is set to Draft even if a later step throws.
            using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                // requisitionId must hold a value here, because its Value is read without a check.
                requisitionService.UpdateRequisitionJobStatus(requisitionId.Value, OrderRequisitionStatus.Draft);
                var requisitionDto = BuildRequisitionMainTab();
                requisitionDto.CreatedById = UserAuthenticator.CurrentUserId;
                requisitionDto.Id = requisitionId.Value;
                // Updated is set before the outcome is known, so it stays true even when the build
                // fails.
                Updated = true;

                string errorMessages;
                bool updateSuccess;
                try
                {
                    // Label printing depends only on the general setting. When the setting is off,
                    // no splash is shown, although the finally block still calls CloseSplash.
                    if (SettingsStore.GetGeneralSetting().ShowLabelPrinterForNewRequisition)
                    {
                        SplashHelper.ShowSplashForm(this , true , true , Resources.PreparingLabels , SymbolMap.d8303b6b38f5fe54b33215979b403a12 , false , false , ParentFormState.Locked);
                        var selectedTestIds = GetSelectedTestIds();
                        var testsOnOrder = GetLabelDtos(selectedTestIds);
                        await LabelPrintWorkflow.PrintRequisitionLabelsFromDto(requisitionDto.Id, testsTree.SelectedTubes.ToList() , testsOnOrder , this , LabelPrintPreferenceScope.Factory , false);
                        // The splash is shown again with a different second argument after
                        // printing. It stays up while tests load and sections are collected, until
                        // the finally block closes it.
                        SplashHelper.ShowSplashForm(this , true , true , Resources.PreparingLabels , SymbolMap.Label919192A4D5ACF183F0191E81B1CF9DBB , false , false , ParentFormState.Locked);
                    }

                    // Tests are reloaded by requisition id after printing and before the builder
                    // is filled.
                    await LoadTestsAsync(requisitionDto.Id);

                    var requisitionDTOBuilder = new RequisitionDTOBuilder {
                        _Id = requisitionDto.Id, 
                        _tabMainInfo = requisitionDto
                    };

                    // Each section that fails to load appends a newline plus its own message, so a
                    // non-empty value means at least one section was not captured. For example, if
                    // billing and documents both throw, the value becomes two lines, one for each.
                    errorMessages = string.Empty;

                    // A null section is skipped entirely, so the builder keeps its default Inited
                    // flag and info for that tab.
                    if (orderingSection != null)
                    {
                        try {
                            requisitionDTOBuilder._tabCommentsInited = orderingSection.IsInit();
                            requisitionDTOBuilder._tabCommentsInfo = orderingSection.GetInfo();
                        }
                        catch (Exception ex) {
                            LISLogger.WriteErrorLog(ex);
                            errorMessages += Environment.NewLine + SymbolMap.f2be5c3a815e3cab03f94befef5c7387;
                        }
                    }

                    if (billingControl != null)
                    {
                        try {
                            requisitionDTOBuilder._tabBillingInited = billingControl.IsReady();
                            requisitionDTOBuilder._tabBillingInfo = billingControl.GetBillingInfo();

                            // Need to set this one independently since is part of the Info and we want to be sure is saved
                            if (requisitionDTOBuilder._tabBillingInfo.OrderRequisitionTestInfo != null)
                            {
                                // Every billing test line is tied to this requisition's id so that
                                // the link is written together with the billing info.
                                foreach (var billingTestInfo in requisitionDTOBuilder._tabBillingInfo.OrderRequisitionTestInfo)
                                {
                                    billingTestInfo.OrderRequisitionId = requisitionDto.Id;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LISLogger.WriteErrorLog(ex);
                            errorMessages += Environment.NewLine + SymbolMap.fe62b5ec54e17597cfc38e64c8a36bb3;
                        }
                    }

                    if (clientService != null)
                    {
                        try {
                            requisitionDTOBuilder._tabMedicalNecessityInited = clientService.IsInit();
                            requisitionDTOBuilder._tabMedicalNecessityInfo = clientService.GetInfo();
                        }
                        catch (Exception ex) {
                            LISLogger.WriteErrorLog(ex);
                            errorMessages += Environment.NewLine + SymbolMap.fa817276af4abff565a40168a383f70c;
                        }
                    }

                    if (labelSection != null)
                    {
                        try {
                            // For this section the Inited flag comes from HasPendingChanges rather
                            // than an IsInit call, unlike most other sections.
                            requisitionDTOBuilder._tabBillingFeesInited = labelSection.HasPendingChanges();
                            requisitionDTOBuilder._tabBillingFeesInfo = labelSection.BuildFeesInfo();
                        }
                        catch (Exception ex) {
                            LISLogger.WriteErrorLog(ex);
                            errorMessages += Environment.NewLine + SymbolMap.aaf978f9f0dae3242ed6814cc67ba76a;
                        }
                    }

                    if (billingSection != null)
                    {
                        try {
                            requisitionDTOBuilder._tabAOInited = billingSection.IsInit();
                            requisitionDTOBuilder._tabAdditionalOptionsInfo = billingSection.GetInfo();
                        }
                        catch (Exception ex) {
                            LISLogger.WriteErrorLog(ex);
                            errorMessages += Environment.NewLine + SymbolMap.d3a162c218e1d683cae8b78e8c1488fb;
                        }
                    }

                    if (attachmentSection != null)
                    {
                        try {
                            // Here the Inited flag is whether email recipients and copies are set.
                            // The same check is used for documentsSection below.
                            requisitionDTOBuilder._tabACInited = attachmentSection.EmailRecipientAndCopiesIsSet();
                            requisitionDTOBuilder._tabAdditionalCopiesInfo = attachmentSection.GetInfo();
                        }
                        catch (Exception ex) {
                            LISLogger.WriteErrorLog(ex);
                            errorMessages += Environment.NewLine + SymbolMap.b1dddeea8392e705d079fa9b941ef2b3;
                        }
                    }

                    if (documentsView != null)
                    {
                        try {
                            requisitionDTOBuilder._tabDocumentsInited = documentsView.IsInit();
                            requisitionDTOBuilder._tabDocumentsInfo = documentsView.GetInfo();
                        }
                        catch (Exception ex) {
                            LISLogger.WriteErrorLog(ex);
                            errorMessages += Environment.NewLine + SymbolMap.fce360adb9d8e97b0174e8b236160599;
                        }
                    }

                    if (documentsSection != null)
                    {
                        try {
                            requisitionDTOBuilder._tabCasesInited = documentsSection.EmailRecipientAndCopiesIsSet();
                            requisitionDTOBuilder._tabCasesInfo = documentsSection.GetInfo();
                        }
                        catch (Exception ex) {
                            LISLogger.WriteErrorLog(ex);
                            errorMessages += Environment.NewLine + SymbolMap.fdaffb56e1afb4320f7c87a6dcbfd85a;
                        }
                    }

                    // This result alone picks the outcome path below, and section errors do not
                    // affect it. The history entry that follows is added whether or not the build
                    // succeeded. Its Tests text joins the codes of non-null tests with a
                    // separator.
                    updateSuccess = requisitionDTOBuilder.TryBuildDtoAndJob(true);

                    // add in the internal base for back history register
                    backWithHistory.AddToDataSource(new RequisitionHistoryModel
                    {
                        Id = requisitionDto.Id,
                        Active = true,
                        Client = requisitionHeader.GetClientName(),
                        Code = requisitionDto.Code,
                        FirstName = requisitionDto.PatientFirstName,
                        LastName = requisitionDto.PatientLastName,
                        Tests = string.Join(SymbolMap.a8db6dc58f6a9fa932196581abde9a5b, requisitionDto.TestsDto.Where(t => t != null).Select(t => t.TestCode)),
                    });

                }
                finally
                {
                    // The splash is closed even when printing, test loading or the build throws.
                    // The exception then continues to the caller without any dialog.
                    SplashHelper.CloseSplash(true);
                }

                if (!updateSuccess)
                {
                    // Answering Yes returns false at once and leaves the status at Draft. Any
                    // other answer falls through and marks the job as Error.
                    if (MessageDialogs.ShowMessage(Resources.RequisitionUnableSaveInfo, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
                    {
                        return false;
                    }

                    // A second service instance is created while the outer one is still open, only
                    // to write the Error status.
                    using (var requisitionServiceV2 = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                    {
                        requisitionServiceV2.UpdateRequisitionJobStatus(requisitionDto.Id, OrderRequisitionStatus.Error);
                    }

                    return true;
                }

                // Notify there were errors in part that wasn't stored
                if (!string.IsNullOrEmpty(errorMessages))
                {
                    var res = MessageDialogs.ShowMessage(string.Format(Resources.FormatterOrderRequisitionUnableSaveChanges, errorMessages), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }

                return true;
            }
        }
    }
}
