/*
 * Saves a new requisition in stages. The main tab is built and written through a
 * RequisitionService, its id is copied into the tests, labels may be printed, and
 * OpenRequisitionWithoutFormAsync is awaited with that id. Each section of the form that exists
 * then adds its data and a flag to a RequisitionDTOBuilder; a section that throws is logged and
 * named in an error text, and the save goes on. The result of TryBuildDtoAndJob decides whether
 * the user sees those section errors or is asked whether to open the requisition again.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Forms.Requisitions;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels.TabBillingInfo;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm
    {
        private async Task SaveActionProcessor()
        {
            // The buttons and history stay disabled for the whole save so the same requisition
            // can't be saved or left twice. They are turned back on at the end, even when an
            // exception escapes this method.
            saveButton.Enabled = false;
            closeButton.Enabled = false;
            cancelButton.Enabled = false;
            backWithHistory.Enabled = false;
            try
            {

            // One DTO is used for the whole save; the service call, the tests, the builder and the
            // history entry all read it, so CreatedById must be set on it before
            // SetRequisitionMain.
            var orderRequisitionMainDTO = BuildRequisitionMainTab();

            orderRequisitionMainDTO.CreatedById = UserAuthenticator.CurrentUserId;
            using (var orderRequisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                var _returnedId = orderRequisitionService.SetRequisitionMain(null, orderRequisitionMainDTO, true);
            }

            // From here on every step uses orderRequisitionMainDTO.Id, read after
            // SetRequisitionMain has run, so the tests, builder, history and status update all use
            // the same id.
            requisitionId = orderRequisitionMainDTO.Id;

            // If TestsDto were null, this foreach would throw, and the outer catch would close the
            // splash and rethrow.
            foreach (var test in orderRequisitionMainDTO.TestsDto)
            {
                test.RequisitionId = orderRequisitionMainDTO.Id;
            }

            // Labels print only when the general setting asks for them and isSaving is false.
            // Afterwards the SavingRequisition splash is shown again, locking the parent form for
            // the rest of the save.
            if (SettingsStore.GetGeneralSetting().ShowLabelPrinterForNewRequisition && !isSaving)
            {
                SplashHelper.SetDescription(ResourceStrings.GetString2(399708));
                var testIds = GetSelectedTestIds();
                // Labels are built from the selected test ids, while the print call below is given
                // every id in testsTree.
                var labels = GetLabelDtos(testIds);
                await LabelPrintWorkflow.PrintRequisitionLabelsFromDto(orderRequisitionMainDTO.Id, testsTree.TestIds.ToList(), labels, this, LabelPrintPreferenceScope.Requisition, false);
                SplashHelper.ShowSplashForm(this, true, true, string.Empty, Resources.SavingRequisition, false, false, ParentFormState.Locked);
            }

            await OpenRequisitionWithoutFormAsync(orderRequisitionMainDTO.Id, true);
            // Each failing section appends a newline and its own resource text. If billing and
            // comments both fail, errors becomes NewLine + LogBilling + NewLine + LogComments; an
            // empty string means no section failed.
            string errors = string.Empty;

            // Collect Orders DTO
            var requisitionBuilder = new RequisitionDTOBuilder
            {
                _Id = orderRequisitionMainDTO.Id,
                _tabMainInfo = orderRequisitionMainDTO
            };

            try
            {
                // The flag is set before the info is read, so if GetBillingInfo or
                // GetBillingTabAsync throws, _tabBillingInited stays true while _tabBillingInfo
                // stays unset.
                requisitionBuilder._tabBillingInited = true;
                // Billing data comes from billingControl only when the control exists and reports
                // data; otherwise it is loaded with GetBillingTabAsync.
                requisitionBuilder._tabBillingInfo = billingControl != null && billingControl.HasBillingData() ? billingControl.GetBillingInfo() :
                                                                                                                  await GetBillingTabAsync();
                // A null test list is skipped. A null _tabBillingInfo would throw here instead,
                // and that is reported as a billing error.
                if (requisitionBuilder._tabBillingInfo.OrderRequisitionTestInfo != null)
                {
                    foreach (var test in requisitionBuilder._tabBillingInfo.OrderRequisitionTestInfo)
                    {
                        test.OrderRequisitionId = orderRequisitionMainDTO.Id;
                    }
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                errors = errors + Environment.NewLine + Resources.LogBilling;
            }
            try
            {
                requisitionBuilder._tabCommentsInited = true;
                // Comments come from orderingSection when it exists; otherwise they are loaded
                // with GetCommentsTabAsync.
                requisitionBuilder._tabCommentsInfo = orderingSection != null ? orderingSection.BuildComments() : await GetCommentsTabAsync();
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                errors = errors + Environment.NewLine + Resources.LogComments;
            }
            // The blocks below run only when their section field is not null; otherwise the
            // builder keeps its default flag and info. Unlike billing and comments, each flag here
            // comes from the section's own state.
            if (clientService != null)
            {
                try
                {
                    requisitionBuilder._tabMedicalNecessityInited = clientService.IsSubmitted();
                    requisitionBuilder._tabMedicalNecessityInfo = clientService.BuildMedicalNecessityInfo();

                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    errors = errors + Environment.NewLine + Resources.LogMedicalNecessity;
                }
            }
            if (labelSection != null)
            {
                try
                {
                    requisitionBuilder._tabBillingFeesInited = labelSection.HasPendingChanges();
                    requisitionBuilder._tabBillingFeesInfo = labelSection.BuildFeesInfo();

                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    errors = errors + Environment.NewLine + Resources.LogBillingFees;
                }
            }
            if (billingSection != null)
            {
                try
                {
                    requisitionBuilder._tabAOInited = billingSection.IsLoaded();
                    requisitionBuilder._tabAdditionalOptionsInfo = billingSection.BuildViewModel();

                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    errors = errors + Environment.NewLine + Resources.LogOptions;
                }
            }
            if (attachmentSection != null)
            {
                try
                {
                    requisitionBuilder._tabACInited = attachmentSection.IsInitialized();
                    requisitionBuilder._tabAdditionalCopiesInfo = attachmentSection.GetInfo();

                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    errors = errors + Environment.NewLine + Resources.LogAdditionalCopies;
                }
            }
            if (documentsView != null)
            {
                try
                {
                    requisitionBuilder._tabDocumentsInited = documentsView.IsInit();
                    requisitionBuilder._tabDocumentsInfo = documentsView.GetInfo();

                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    errors = errors + Environment.NewLine + Resources.LogDocuments;
                }
            }
            if (documentsSection != null)
            {
                try
                {
                    requisitionBuilder._tabCasesInited = documentsSection.HasChanges();
                    requisitionBuilder._tabCasesInfo = documentsSection.GetCases();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    errors = errors + Environment.NewLine + Resources.LogCases;
                }
            }
            // The builder runs only after every section has been tried, so a failed section leaves
            // just its own part unset.
            var res = requisitionBuilder.TryBuildDtoAndJob(false);
            // The history entry is added whether or not the build succeeded. Tests lists only
            // tests whose OrderTestID is neither null nor 0; with ids 5, null and 0, only the
            // first test's name appears.
            backWithHistory.AddToDataSource(new RequisitionHistoryModel
            {
                Id = orderRequisitionMainDTO.Id,
                Active = true,
                Client = requisitionHeader.GetClientName(),
                Code = orderRequisitionMainDTO.Code,
                FirstName = orderRequisitionMainDTO.PatientFirstName,
                LastName = orderRequisitionMainDTO.PatientLastName,
                Tests = string.Join(", ", orderRequisitionMainDTO.TestsDto.Where(t => t.OrderTestID != null && t.OrderTestID != 0).Select(t => t.TestName).ToList())
            });
            // The splash is closed before any dialog, so message boxes are not hidden behind it.
            SplashHelper.CloseSplash(true);

            if (res)
            {
                // When the build succeeds with no section errors, nothing is shown; when some
                // sections failed, their names are put into the
                // FormatterOrderRequisitionUnableSaveChanges text.
                if (!string.IsNullOrEmpty(errors))
                {
                    DialogResult d = MessageDialogs.ShowMessage(string.Format(Resources.FormatterOrderRequisitionUnableSaveChanges, errors), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }
            }
            else
            {
                // On a failed build, Yes opens the requisition in a new form instance, with the
                // Notifying splash shown only while that form is created. The using block disposes
                // the form after OpenRequisitionAsync completes.
                if (MessageDialogs.ShowMessage(Resources.RequisitionUnableSaveInfo, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
                {
                    SplashHelper.ShowSplashForm(this, true, true, string.Empty, Resources.Notifying, false, false, ParentFormState.Locked);
                    using (var requisitionForm = new ExpressOrderRequisitionForm())
                    {
                        SplashHelper.CloseSplash(true);
                        await requisitionForm.OpenRequisitionAsync(orderRequisitionMainDTO.Id, false, this);
                    }
                }
                else
                {
                    // On No, a new service instance marks the requisition Finalized.
                    using (var orderRequisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                    {
                        orderRequisitionService.UpdateRequisitionJobStatus(orderRequisitionMainDTO.Id, OrderRequisitionStatus.Finalized); //Order was not saved
                    }
                }
            }
            }
            catch
            {
                // The splash is closed on any exception. throw; then passes the original exception
                // and stack trace to the caller, after the finally block runs.
                SplashHelper.CloseSplash(true);
                throw;
            }
            finally
            {
            // These run on success, on failure and on exceptions alike.
            saveButton.Enabled = true;
            closeButton.Enabled = true;
            cancelButton.Enabled = true;
            backWithHistory.Enabled = true;
            }
        }
    }
}
