/*
 * Builds the billing-tab data for the requisition form and handles cancellation-rule requisitions.
 * GetBillingTabInfoDto takes its data from one source, checked in this order: a saved requisition;
 * a saved order with per-test payer info, when isDirty is set and an order id exists; otherwise
 * defaults from the requisition header and the patient's active billing records. InitAsync moves
 * invoice-preview building onto a thread-pool task. SaveTabCancellationInfo may save a new
 * requisition and record it on the order builder.
 */
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Services.Rules;
using MIVITIX.Core.DataTransferObjects.Rules;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using MIVITIX.LIS.Environment;
using System;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using LIS.Forms.LorreDorIntegr.ViewModel;
using LIS.Express.Forms.Orders;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Returns a new TabBillingInfo filled from one branch. OrderRequisitionTestInfo is
        /// assigned only on the order branch.
        /// </summary>
        private async Task<TabBillingInfo> GetBillingTabInfoDto()
        {
            var tabBillingInfoResult = new TabBillingInfo();

            // All six services are disposed when the block ends. The second
            // PatientBillingInformationService instance is used only by the fallback branch.
            using (var patientBillingInformationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>())
            using (var billingDiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            using (var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            using (var patientBillingInformationServicePE = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>())
            using (var orderTestsPayerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderTestsPayerService>())
            {
                // A requisition id takes precedence over any order id or isDirty flag.
                if (requisitionId.HasValue)
                {
                    var bilingDto = requisitionService.GetBillingDTO(requisitionId.Value);
                    tabBillingInfoResult.BillingType = bilingDto.BillingType;
                    tabBillingInfoResult.PriorAuthorization = bilingDto.BillingPriorAuthorization;
                    // Each link row gives a BillingInformationId and a Position. The full record
                    // is fetched by id and the link's Position is copied onto it, so this makes
                    // one GetById call per linked billing.
                    tabBillingInfoResult.Billings = patientBillingInformationService.GetByRequisitionDto(requisitionId.Value).Select(e => { var billing = patientBillingInformationService.GetById(e.BillingInformationId); billing.Position = e.Position; return billing; }).ToList();
                    tabBillingInfoResult.Diagnoses = billingDiagnosisService.GetByRequisition(requisitionId.Value).ToList();
                }
                else
                {
                    // Order data is read only when isDirty is true and orderId has a value. Every
                    // other case falls through to the defaults below.
                    if (isDirty)
                    {
                        if (orderId.HasValue)
                        {
                            var billingDto = orderService.GetBillingDTO(orderId.Value);
                            tabBillingInfoResult.BillingType = billingDto.BillingType;
                            tabBillingInfoResult.PriorAuthorization = billingDto.PriorAuthorization;
                            tabBillingInfoResult.Billings = patientBillingInformationService.GetByOrderDto(orderId.Value).Select(e => { var billing = patientBillingInformationService.GetById(e.BillingInformationId); billing.Position = e.Position; return billing; }).ToList();
                            tabBillingInfoResult.Diagnoses = billingDiagnosisService.GetByOrder(orderId.Value);
                            // Payer info covers only the tests in orderModel.TestIds. Each
                            // row is stamped with the form's patient id.
                            List<OrderRequisitionTestInfo> testInfo = orderTestsPayerService.GetOrderTestPayerInfo(orderId.Value, orderModel.TestIds).Select(orderTest => DelegateCache.Instance.ToOrderRequisitionTestInfo(orderTest)).ToList();
                            testInfo.ForEach(x => x.PatientId = patientId);
                            tabBillingInfoResult.OrderRequisitionTestInfo = testInfo;
                            // Returns early so the defaults below don't overwrite the order
                            // values.
                            return tabBillingInfoResult;
                        }
                    }

                    // Defaults are no prior authorization, no diagnoses, the header's billing
                    // type, and only the active billing records whose PatientId equals the form's
                    // patientId.
                    tabBillingInfoResult.PriorAuthorization = string.Empty;
                    tabBillingInfoResult.BillingType = requisitionHeader.GetBillingType();
                    tabBillingInfoResult.Diagnoses = Enumerable.Empty<int>().ToList();
                    tabBillingInfoResult.Billings = patientBillingInformationServicePE.GetActives().Where(x => patientId == x.PatientId).ToList();
                }
                return tabBillingInfoResult;
            }
        }

        /// <summary>
        /// Task.Run runs BuildInvoicePreviewAsync on a thread-pool thread, so even its synchronous
        /// start stays off the caller's thread.
        /// </summary>
        public async Task<TabInvoicePreviewInitInfo> InitAsync()
        {
            return await Task.Run(async () =>
            {
                return await BuildInvoicePreviewAsync();
            });
        }

        /// <summary>
        /// Does nothing unless cancellation reasons exist and a rule is found whose RescheduleTimes
        /// exceeds loadCount. For example, RescheduleTimes 3 lets loadCount 0, 1 and 2 through but
        /// not 3. Otherwise orderDtoBuilder is left unchanged.
        /// </summary>
        private async Task SaveTabCancellationInfo(OrderMainTabDTO tabOrderInfoDto, OrderDTOBuilder orderDtoBuilder)
        {
            if (tabOrderInfoDto.CancellationReasons.Any())
            {
                using (var cancellationRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationRuleService>())
                using (var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                {
                    var cancellationRuleDto = cancellationRuleService.GetCancellationRule(tabOrderInfoDto);
                    if (cancellationRuleDto != null && loadCount < cancellationRuleDto.RescheduleTimes)
                    {
                        var cancellationOrder = BuildRequisitionDto(tabOrderInfoDto.ScheduleTimes);
                        cancellationOrder.CreatedById = UserAuthenticator.CurrentUserId;
                        var requisitionDto = cancellationOrder;
                        // requisitionDto and cancellationOrder are the same object, so the id
                        // returned by the save lands on cancellationOrder.Id. This must happen
                        // before CancellationRuleRequisitionId is copied from it below.
                        requisitionDto.Id = await Task.Run(() => requisitionService.SetRequisitionMain(null, cancellationOrder, true));

                        // Flags the builder and hands it the saved requisition, its new id and the
                        // rule that triggered it.
                        orderDtoBuilder.CancellationRule = true;
                        orderDtoBuilder.TabMainInfoRequisition = cancellationOrder;
                        orderDtoBuilder.CancellationRuleRequisitionId = cancellationOrder.Id;
                        orderDtoBuilder.CancellationRuleDto = cancellationRuleDto;
                    }
                }
            }
        }
    }
}
