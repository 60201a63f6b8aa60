/*
 * Gathers recent patient and order histories for the form and assembles the initial data for the
 * invoice preview tab. Each history loader fills a binder with its owner and the awaited list,
 * then hands the binder's bind method to InvokeOnUiThread3. The preview builder prefers unsaved
 * data from the open billing and fees controls and otherwise awaits the stored data. Services
 * created through IProviderService are placed on a CommentsSnapshot so its conversion methods can
 * use them. Every projection is materialized with ToList before the using blocks dispose those
 * services.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2
    {
        private async Task LoadPatientHistoryAsync()
        {
            // The binder carries the form and the fetched list so the bind step needs no captured
            // locals.
            PatientHistoryBinder context = new PatientHistoryBinder();
            context.owner = this;
            // The list is awaited before binding, so the bind step only ever sees a fully loaded
            // list.
            List<PatientHistoryModel> result = await PatientHistoryModel.MyLastPatients();
            context.histories = result;
            InvokeOnUiThread3(context.BindPatientHistory);
        }

        private async Task LoadOrderHistoryAsync()
        {
            // Mirrors the patient history flow, using OrderHistoryModel and BindOrderHistory
            // instead.
            OrderHistoryBinder context = new OrderHistoryBinder();
            context.owner = this;
            List<OrderHistoryModel> result = await OrderHistoryModel.MyLastOrders();
            context.histories = result;
            InvokeOnUiThread3(context.BindOrderHistory);
        }

        /// <summary>
        /// Builds a fresh TabInvoicePreviewInitInfo on each call from the form's current state;
        /// nothing on the form is changed.
        /// </summary>
        private async Task<TabInvoicePreviewInitInfo> BuildInvoicePreviewAsync()
        {
            CommentsSnapshot commentsSnapshot = new CommentsSnapshot();
            TabInvoicePreviewInitInfo invoicePreviewInfo = new TabInvoicePreviewInitInfo();
            // The services assigned to the snapshot are disposed when these blocks end, so the
            // snapshot must not be used once this method returns.
            using (commentsSnapshot.AdditionalFee = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
            using (commentsSnapshot.Diagnosis = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
            {
                // OrderService is used here only to read the billing system status.
                IProviderService providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
                using (OrderService orderService = providerService.Create<OrderService>())
                using (commentsSnapshot.TravelFee = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
                using (commentsSnapshot.Test = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
                {
                    TabBillingInfo billingInfo;
                    // Either control may be null; when it exists and holds data, the preview
                    // reflects unsaved edits rather than what is stored.
                    if (billingControl != null && billingControl.HasBillingData())
                    {
                        billingInfo = billingControl.GetBillingInfo();
                    }
                    else
                    {
                        billingInfo = await GetBillingTabInfoDto();
                    }

                    TabBillingFeesInfo feesInfo;
                    // Fees follow the same rule, but the test is HasPendingChanges, so an open tab
                    // without pending changes still falls back to the stored fees.
                    if (additionalOptionsTab != null && additionalOptionsTab.HasPendingChanges())
                    {
                        feesInfo = additionalOptionsTab.BuildFeesInfo();
                    }
                    else
                    {
                        feesInfo = await LoadBillingFeesInfoAsync();
                    }

                    invoicePreviewInfo.OrderId = orderId;
                    invoicePreviewInfo.ClientId = clientId;
                    invoicePreviewInfo.PatiendId = patientId;
                    invoicePreviewInfo.PatientGender = requisitionHeader.GetPatientGender();
                    invoicePreviewInfo.BirthDate = requisitionHeader.GetPatientBirthDate();
                    invoicePreviewInfo.BillTo = billingInfo.BillingType;
                    // Bill type comes from the billing with the lowest Position; when Billings
                    // is null or empty it falls back to 0.
                    invoicePreviewInfo.BillTypeId = billingInfo.Billings?.OrderBy(DelegateCache.Instance.GetBillingInformationPosition).FirstOrDefault()?.BillTypeId ?? 0;
                    // PayerId takes the first billing in list order, not the one ordered by Position,
                    // so it can come from a different billing than BillTypeId.
                    invoicePreviewInfo.PayerId = billingInfo.Billings?.FirstOrDefault()?.PayerId ?? 0;
                    // With no orderId, the service is not called and the status is the enum's
                    // default value.
                    invoicePreviewInfo.BillingSystemStatus = orderId.HasValue ? orderService.GetBillingSystemStatus(orderId.Value) : default(BillingSystemStatus);
                    // A null Diagnoses list yields an empty list, so the preview never receives
                    // null; each entry is resolved through the snapshot before being mapped to a
                    // view model.
                    invoicePreviewInfo.Diagnosis = billingInfo.Diagnoses?.Select(commentsSnapshot.GetDiagnosis).Select(DelegateCache.Instance.ToDiagnosisViewModel2).ToList() ?? Enumerable.Empty<DiagnosisViewModel>().ToList();
                    invoicePreviewInfo.AdditionalFees = feesInfo.AdditionalFees?.Select(commentsSnapshot.GetAdditionalFee).Select(DelegateCache.Instance.CloneAdditionalFee2).ToList() ?? Enumerable.Empty<AditionalFeeDTO>().ToList();
                    // Travel fees are converted straight to order DTOs through the snapshot, with
                    // an empty list when TravelFees is null.
                    invoicePreviewInfo.TravelFees = feesInfo.TravelFees?.Select(commentsSnapshot.ToTravelFeeOrderDto).ToList() ?? Enumerable.Empty<M2MBillingTravelFeeOrderDTO>().ToList();
                    // ToList forces the conversion now, while TestService is still open for the
                    // snapshot.
                    invoicePreviewInfo.Tests = orderModel.GetTests().Select(commentsSnapshot.ToInvoiceTestViewModel)
                        .ToList();
                    // Copying SelectedHandles into a new list keeps later selection changes from
                    // altering the preview's list.
                    invoicePreviewInfo.Physicians = new List<int>(physicianSelection.SelectedHandles);
                    return invoicePreviewInfo;
                }
            }
        }
    }
}
