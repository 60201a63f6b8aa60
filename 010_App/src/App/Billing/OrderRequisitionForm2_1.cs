using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Returns false only when the save failed and the user answered Yes to the failure prompt;
        /// every other path, including a failed save answered No, returns true.
        /// </summary>
        private async Task<bool> UpdateOrder()
        {
            using (var orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                orderService.UpdateOrderJobStatus(orderId.Value, OrderRequisitionStatus.JobStarted);
            }

            OrderMainTabDTO dto = BuildOrderDto();
            dto.CreatedById = UserAuthenticator.CurrentUserId;

            if (orderId.HasValue)
            {
                dto.Id = orderId.Value;
            }

            // Set before any printing or saving, so it stays true even when the save later fails.
            Updated = true;

            // Labels are printed before the tab data is gathered and stored, and only when the
            // setting is on and the form is not busy.
            if (SettingsStore.GetGeneralSetting().ShowLabelPrinterForNewOrder && !isBusy)
            {
                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(399708),
                    false, false, ParentFormState.Locked);

                var listSelectedTests = GetTestIds();
                var listModelLabels = GetLabels(listSelectedTests);
                // Prints with the current test selection and the order's print formats; the await
                // keeps the splash and the later save steps from running until printing ends.
                await LabelPrintWorkflow.PrintOrderLabelsFromDto(dto.Id, orderModel.PrintFormatIds.ToList(), listModelLabels, this,
                                                     LabelPrintPreferenceScope.Print, false);

                // Shown again with a different message because the save continues under the same
                // locked splash after printing.
                SplashHelper.ShowSplashForm(this, true, true,
                    ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(402802),
                    false, false, ParentFormState.Locked);
            }

            // Tabs are loaded for this order id before the builder reads them.
            await LoadTabsAsync(dto.Id);

            // Collects one line per tab that threw while being read, each prefixed by a newline,
            // for the message shown after a successful save; it stays empty when every tab was
            // read.
            var additionalInfo = string.Empty;

            var orderRequisitionBuilder = new OrderDTOBuilder
            {
                _Id = dto.Id,
                _tabMainInfo = dto
            };

            await BuildOrderAsync(orderRequisitionBuilder, dto);

            // Each tab is read in its own try block, so one failing tab is logged and named in
            // additionalInfo while the remaining tabs are still gathered and the order is still
            // saved.
            if (billingControl != null)
            {
                try
                {
                    orderRequisitionBuilder._tabBillingInited = billingControl.IsReady();
                    orderRequisitionBuilder._tabBillingInfo = billingControl.GetBillingInfo();
                    // Stamps each billing test line with the order id so the billing rows refer to
                    // this order when stored.
                    orderRequisitionBuilder._tabBillingInfo.OrderRequisitionTestInfo?.ToList().ForEach(test => test.OrderRequisitionId = dto.Id);
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(268947));
                }
            }

            if (caseRequisitionLoader != null)
            {
                try
                {
                    orderRequisitionBuilder._tabCommentsInited = caseRequisitionLoader.IsInited();
                    orderRequisitionBuilder._tabCommentsInfo = caseRequisitionLoader.GetTabCommentInfo();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(17804));
                }
            }

            if (copiesTab != null)
            {
                try
                {
                    orderRequisitionBuilder._tabMedicalNecessityInited = copiesTab.IsInited();
                    orderRequisitionBuilder._tabMedicalNecessityInfo = copiesTab.GetMedicalNecessityInfo();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(261307));
                }
            }

            if (additionalOptionsTab != null)
            {
                try
                {
                    orderRequisitionBuilder._tabBillingFeesInited = additionalOptionsTab.HasPendingChanges();
                    orderRequisitionBuilder._tabBillingFeesInfo = additionalOptionsTab.BuildFeesInfo();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(399739));
                }
            }

            if (invoicePreview != null)
            {
                try
                {
                    orderRequisitionBuilder._tabBillingInvoicePreviewInited = invoicePreview.IsInited();
                    orderRequisitionBuilder._tabBillingInvoicePreviewInfo = invoicePreview.GetTabBillingInvoicePreviewInfo();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(402609));
                }
            }

            if (dataSource != null)
            {
                try
                {
                    orderRequisitionBuilder._tabAOInited = dataSource.IsInit();
                    orderRequisitionBuilder._tabAdditionalOptionsInfo = dataSource.GetTabAdditionalOptionsInfo();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(260801));
                }
            }

            if (printerComponent != null)
            {
                try
                {
                    orderRequisitionBuilder._tabACInited = printerComponent.AreAllCommandsInited();
                    orderRequisitionBuilder._tabAdditionalCopiesInfo = printerComponent.GetAdditionalCopiesInfo();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(195829));
                }
            }

            if (documentsControl != null)
            {
                try
                {
                    orderRequisitionBuilder._tabDocumentsInited = documentsControl.IsInit();
                    orderRequisitionBuilder._tabDocumentsInfo = documentsControl.GetInfo().ToList();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(16329));
                }
            }

            if (barcodeReader != null)
            {
                try
                {
                    orderRequisitionBuilder._tabCasesInited = barcodeReader.IsLoaded();
                    orderRequisitionBuilder._tabCasesInfo = barcodeReader.GetCasesInfo();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    additionalInfo = string.Concat(additionalInfo, System.Environment.NewLine, ResourceStrings.GetString2(15981));
                }
            }

            // The order is stored in this single call, after every tab has been gathered; tabs
            // whose read threw are still passed with whatever fields were set before the
            // exception.
            bool wasSaved = orderRequisitionBuilder.TryBuildDtoAndUpdate(true);

            // The order is added to the recent-orders history whether or not the save succeeded;
            // only tests with a KeyTestCode are listed in its test text.
            backWithHistory.AddToDataSource(new OrderHistoryModel
            {
                Id = dto.Id,
                Active = true,
                Code = dto.Code,
                FirstName = dto.PatientFirstName,
                LastName = dto.PatientLastName,
                Client = requisitionHeader.GetClientName(),
                Tests = string.Join(ResourceStrings.GetString2(6235), dto.TestsDto.Where(t => t.KeyTestCode.HasValue).Select(t => t.CodeString).ToList())
            });
            // Closed before any message box, so the prompts are not hidden behind the splash.
            SplashHelper.CloseSplash(true);

            // On a failed save, Yes returns false before the job status is changed, so the job
            // keeps its started status; No marks the job as completed with error and the method
            // still returns true.
            if (wasSaved == false)
            {
                if (MessageDialogs.ShowMessage(LIS.Properties.Resources.OrderUnableSaveInfo, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
                {
                    return false;
                }

                using (var orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    orderService.UpdateOrderJobStatus(dto.Id, OrderRequisitionStatus.JobCompletedWithError);
                }
            }

            // The list of tabs that could not be read is shown only after a successful save; after
            // a failed save it is never shown.
            if (wasSaved)
            {
                if (!string.IsNullOrEmpty(additionalInfo))
                {
                    MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.FormatterOrderRequisitionUnableSaveChanges, additionalInfo),
                                ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false after saving the selection when the user answers Yes, so the caller can
        /// stop; with no selected tests or a No answer it returns true.
        /// </summary>
        private async Task<bool> ValidatePendingAOEsIfOrderIsNew(bool confirmed)
        {
            if (HasSelectedTests())
            {
                if (MessageDialogs.ShowMessage(LIS.Properties.Resources.PendingAOEsAlert, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
                {
                    await SaveSelectionAsync(confirmed);
                    return false;
                }
            }
            return true;
        }
    }
}
