/*
 * Saves the order built from the form's current state, then collects each tab's data into an
 * OrderDTOBuilder and submits it in a second step. The main record is saved first, because its Id
 * is stamped onto the tests, requisition test info and invoice charges that the tabs supply. A tab
 * that fails while its data is collected is logged and adds a line to a warning; the save still
 * goes on. If the final submit fails, the user can reopen the order in a new form; otherwise the
 * order's job status is set to Imported. A history entry is added either way, and the action
 * buttons are disabled until the method ends.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders;
using LIS.Express.Forms.Orders.Enums;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, System.IDisposable
    {

        /// <summary>
        /// Runs on the UI thread. Each await hands control back to the message loop, which is why
        /// the buttons are switched off first.
        /// </summary>
        async private Task UpdateOrder()
        {
            // Stops another save, a preview or a history jump from starting while the awaited
            // steps below are still running.
            addOrderButton.Enabled = false;
            alternateButton.Enabled = false;
            previewButton.Enabled = false;
            backWithHistory.Enabled = false;

            OrderMainTabDTO orderDTO = this.BuildOrderDto();

            // Set before the save so the stored record has the current user as creator. The same
            // value is passed to SetRequisitionAsDone, where a null becomes 0 through
            // GetValueOrDefault.
            orderDTO.CreatedById = UserAuthenticator.CurrentUserId;
            using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                int id = orderService.SetOrderMain(null, orderDTO, true);
                // The form's orderId and every later step take the order's Id from orderDTO.Id
                // after SetOrderMain has run.
                this.orderId = orderDTO.Id;

                // Only an order made from a requisition is linked to it. That requisition is then
                // marked done at the Order location and the form's Updated flag is set.
                if (this.requisitionId != null)
                {
                    orderService.SetRelatedEntry(orderDTO.Id, this.requisitionId.Value);
                    using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                        requisitionService.SetRequisitionAsDone(this.requisitionId.Value, LocationType.Order, orderDTO.CreatedById.GetValueOrDefault());

                    this.Updated = true;
                }
            }

            // Gives every test in the DTO the saved order's Id before the DTO goes to the builder
            // as its main-tab data.
            foreach (var test in orderDTO.TestsDto)
                test.OrderId = orderDTO.Id;

            // Settings are read once here. The three document flags are copied into the builder,
            // and ShowLabelPrinterForNewOrder decides whether labels are printed.
            GeneralSetting generalSettingDTO = SettingsStore.GetGeneralSetting();

            var createAutomaticDocuments = generalSettingDTO.CreateAutomaticOrderDocuments;

            var createWebAccessAutomaticDocuments = generalSettingDTO.AllowWebAccessForAutomaticDocuments;

            var createHl7OrderAutomaticDocuments = generalSettingDTO.EnabledAutomaticExportableDocumentHL7RefLab;

            // When label printing is on, the splash text is changed for the print step. The splash
            // is shown again afterwards so the remaining steps still show progress.
            if(generalSettingDTO.ShowLabelPrinterForNewOrder)
            {
                SplashHelper.SetDescription(ResourceStrings.GetString2(402541));

                var testIds = this.GetTestIds();
                var labels = this.GetLabels(testIds);

                await LabelPrintWorkflow.PrintOrderLabelsFromDto(orderDTO.Id, this.orderModel.TestIds.ToList(), labels, this, LabelPrintPreferenceScope.Default, false);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402578), false, false, ParentFormState.Unlocked);
            }

            // Reloads the tests for the saved order before any tab data is gathered.
            await this.LoadTestsAsync(orderDTO.Id);

            // Collects one resource message per tab that fails, each put on a new line. It is
            // shown only if the final submit succeeds.
            var orderRequisitionsInitMsg = string.Empty;

            OrderDTOBuilder orderEditDto = new OrderDTOBuilder()
            {
                _Id = orderDTO.Id,
                _requisitionId = this.requisitionId,
                _tabMainInfo = orderDTO,
                _createDocument = createAutomaticDocuments,
                _allowWebAccessForAutomaticDocuments = createWebAccessAutomaticDocuments,
                _allowHl7OrderAutomaticDocuments = createHl7OrderAutomaticDocuments
            };

            // Runs outside any try block. An exception here leaves the method before any tab data
            // is collected and before the buttons are enabled again.
            await this.SaveTabCancellationInfo(orderDTO, orderEditDto);

            try
            {
                // The flag is set before the fetch, so it stays true even if the fetch throws.
                orderEditDto._tabBillingInited = true;

                // Uses billing data held in the control if it has any. Otherwise the billing tab
                // DTO is loaded.
                if (this.billingControl != null && this.billingControl.HasBillingData())
                {
                    orderEditDto._tabBillingInfo = this.billingControl.GetBillingInfo();
                }
                else
                {
                    orderEditDto._tabBillingInfo = await this.GetBillingTabInfoDto();
                }

                // A null test list is skipped. Each entry that is present gets the new order's Id
                // as its requisition Id.
                if(orderEditDto._tabBillingInfo.OrderRequisitionTestInfo != null)
                {
                    foreach (var tabtest in orderEditDto._tabBillingInfo.OrderRequisitionTestInfo)
                        tabtest.OrderRequisitionId = orderDTO.Id;
                }

            } 
            catch (Exception ex)
            {
                // The error is logged and its message added, and the save carries on with the
                // remaining tabs.
                LISLogger.WriteErrorLog(ex);
                orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(268947);
            }

            try
            {
                orderEditDto._tabCommentsInited = true;

                if (this.caseRequisitionLoader != null)
                {
                    orderEditDto._tabCommentsInfo = caseRequisitionLoader.BuildComments();
                }
                else
                {
                    orderEditDto._tabCommentsInfo = await this.LoadCommentsTabAsync();
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(17804);
            }

            try
            {
                // Marked as initialised only for a requisition-based order or a submitted copies
                // tab. The info is still built in every case, either from copiesTab or by loading
                // it.
                orderEditDto._tabMedicalNecessityInited = this.requisitionId != null || (this.copiesTab != null && this.copiesTab.IsSubmitted());

                if (this.copiesTab != null)
                {
                    orderEditDto._tabMedicalNecessityInfo = this.copiesTab.BuildMedicalNecessityInfo();
                }
                else
                {
                    orderEditDto._tabMedicalNecessityInfo = await this.LoadMedicalNecessityInfoAsync();
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(261307);
            }

            // Each optional tab below is read only when its control exists. For a missing control,
            // its builder fields are never set. The Inited flag comes from the control's own
            // state, for example pending changes or being ready.
            if (this.additionalOptionsTab != null)
            {
                try
                {
                    orderEditDto._tabBillingFeesInited = this.additionalOptionsTab.HasPendingChanges();
                    orderEditDto._tabBillingFeesInfo = this.additionalOptionsTab.BuildFeesInfo();
                }
                catch (Exception ex)
                {

                    LISLogger.WriteErrorLog(ex);
                    orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(399739);
                    
                }
            }

            if (this.invoicePreview != null)
            {
                try
                {
                    orderEditDto._tabBillingInvoicePreviewInited = this.invoicePreview.IsReady();
                    orderEditDto._tabBillingInvoicePreviewInfo = this.invoicePreview.BuildPreviewInfo();

                    // Stamps every invoice-preview charge with the saved order's Id.
                    foreach (var item in orderEditDto._tabBillingInvoicePreviewInfo.Charges)
                    {
                        item.OrderId = orderDTO.Id;
                    }
                }
                catch (Exception ex)
                {

                    LISLogger.WriteErrorLog(ex);
                    orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(402609);
                }
            }

            if (this.dataSource != null)
            {
                try
                {
                    orderEditDto._tabAOInited = this.dataSource.IsLoaded();
                    orderEditDto._tabAdditionalOptionsInfo = this.dataSource.BuildViewModel();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(260801);
                }
            }
            if (this.printerComponent != null)
            {
                try
                {
                    orderEditDto._tabACInited = this.printerComponent.IsInitializedAndHasData();
                    orderEditDto._tabAdditionalCopiesInfo = this.printerComponent.GetTabBillingInfo();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(195829);
                }
            }

            if (this.documentsControl != null)
            {
                try
                {
                    orderEditDto._tabDocumentsInited = this.documentsControl.IsInit();
                    // ToList turns the documents into a list before they are stored in the
                    // builder.
                    orderEditDto._tabDocumentsInfo = this.documentsControl.GetInfo().ToList();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(16329);
                }
            }

            if (this.barcodeReader != null)
            {
                try
                {
                    orderEditDto._tabCasesInited = this.barcodeReader.HasChanges();
                    orderEditDto._tabCasesInfo = this.barcodeReader.GetCases();
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    orderRequisitionsInitMsg = orderRequisitionsInitMsg + Environment.NewLine + ResourceStrings.GetString2(15981);
                }
            }

            // Submits every collected tab as a new order, not an update. The result decides which
            // dialog follows.
            var create = orderEditDto.TryBuildDtoAndUpdate(
                isUpdate: false);

            // Added whether or not the submit succeeded. The tests column joins only the names of
            // top-level tests, separated by a resource string.
            this.backWithHistory.AddToDataSource(new LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.OrderHistoryModel()
            {
                Id = orderDTO.Id,
                Active = true,
                Client = this.requisitionHeader.GetClientName(),
                Code = orderDTO.Code,
                FirstName = orderDTO.PatientFirstName,
                LastName = orderDTO.PatientLastName,
                Tests = string.Join(ResourceStrings.GetString2(6235), orderDTO.TestsDto.Where(DelegateCache.Instance.IsTopLevelOrderTest).Select(DelegateCache.Instance.GetOrderTestName).ToList())
            });

            // The splash is closed before any dialog so it cannot cover the dialog.
            SplashHelper.CloseSplash(true);

            // On a failed submit, Yes reopens the saved order by its Id in a new form. No sets the
            // order's job status to Imported.
            if (!create) {
                var questionAnswer = MessageDialogs.ShowMessage(LIS.Properties.Resources.OrderUnableSaveInfo, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this);

                if (questionAnswer == DialogResult.Yes) {

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Unlocked);

                    OrderRequisitionForm2 updateOrder = new OrderRequisitionForm2();
                    // The new form is disposed only after ShowOrder's awaited work is done.
                    using (updateOrder) {
                        SplashHelper.CloseSplash(true);
                        await updateOrder.ShowOrder(this, OrderEditSource.Default, orderDTO.Id, false);
                    }
                }
                else {
                    using (MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>()) {
                        service.UpdateOrderJobStatus(orderDTO.Id, OrderRequisitionStatus.Imported);
                    }
                }
            }

            // Tab warnings appear only after a successful submit. After a failure they are
            // dropped.
            if (create)
            {
                if (!string.IsNullOrEmpty(orderRequisitionsInitMsg))
                    MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.FormatterOrderRequisitionUnableSaveChanges, orderRequisitionsInitMsg),
                        ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }

            // Turned back on only when the method reaches its end.
            this.addOrderButton.Enabled = true;
            this.alternateButton.Enabled = true;
            this.previewButton.Enabled = true;
            this.backWithHistory.Enabled = true;
        }
    }
}
