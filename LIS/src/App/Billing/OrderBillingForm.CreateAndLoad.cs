/*
 * Builds the billing form and loads requisition and payer data for it through services obtained
 * from the global provider service. The static CreateAsync overloads construct the form, run its
 * filter-form validation, and in one overload load a given set of requisitions before reattaching
 * the comment handler. The private loaders each open a service, return its result and dispose the
 * service on leaving the using block. ReloadRequisitions refreshes the grid from its currently
 * visible row ids, and ApplyBilling writes a billing request through the billing requisition
 * service.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
    using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Shared.Enums;

    internal partial class OrderBillingForm : ScannerForm
    {
        public static async Task<OrderBillingForm> CreateAsync(BillingStatus status, bool forceRefresh)
        {
            var form = new OrderBillingForm(status, forceRefresh);
            // Validation runs before any data loading, so the form's filter state is set up first.
            await form.ValidateFormAsync(FormEnum.FiltersManageForm);

            return form;
        }

        public static async Task<OrderBillingForm> CreateAsync(BillingStatus status, bool forceRefresh, IEnumerable<int> requisitionIds)
        {
            var form = new OrderBillingForm(status, forceRefresh);
            await form.ValidateFormAsync(FormEnum.FiltersManageForm);
            // The requisitions are loaded before the comment handler is reattached, so the handler
            // is attached to the loaded data.
            await form.LoadRequisitionsByIdsAsync(requisitionIds);
            form.ReattachCommentHandler();

            return form;
        }

        private IList<RequisitionViewExtendedDTO> LoadRequisitions(IEnumerable<int> requisitionIds)
        {
            // The service lives only inside the using block, so the returned list must be complete
            // before disposal.
            using (var requisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionServices>())
            {
                return requisitionService.GetById(requisitionIds);
            }
        }

        private IList<BillTypePayerInfoDTO> LoadInsuranceInfo(IEnumerable<int> requisitionIds)
        {
            using (var billingRequisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationServices>())
            {
                return billingRequisitionService.GetRequisitionInsuranceInfoByPatient(requisitionIds);
            }
        }

        private IList<BillTypePayerInfoDTO> LoadBasicBillingInfo(IEnumerable<int> requisitionIds)
        {
            using (var billingRequisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationServices>())
            {
                return billingRequisitionService.GetBasicRequisitionBillingInfoById(requisitionIds);
            }
        }

        /// <summary>
        /// The caller supplies and owns the service, so it is not disposed here.
        /// </summary>
        private void SaveInternalComments(RequisitionService requisitionService, List<int> requisitionIds, RequisitionInternalCommentDTO requisitionInternalComment)
        {
            requisitionService.AddInternalComments(requisitionIds, requisitionInternalComment);
        }

        private IEnumerable<int> ApplyBilling(BillingRequest billingRequest, IEnumerable<int> requisitions)
        {
            // An array input is reused as is; any other sequence is enumerated once by ToArray, so
            // a lazy query is not re-run.
            var ids = requisitions as int[] ?? requisitions.ToArray();

            using (var billingRequisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingRequisitionService>())
            {
                // The update uses the request's own RequisitionIds, the current user's id and the
                // patient location type, not the materialized ids.
                billingRequisitionService.UpdateBillingRequisitions(billingRequest.RequisitionIds, billingRequest.BillTo, UserAuthenticator.CurrentUserId, billingRequest.BillTypeId, billingRequest.PayerId, LocationType.Patient);

                return ids;
            }
        }

        private async void ReloadRequisitions()
        {
            // The parent form stays locked while the splash is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397571), false, false, ParentFormState.Locked);

            // The splash is closed after this block; if LoadRequisitionsByIdsAsync throws, this
            // async void method never reaches CloseSplash and the parent form stays locked.
            var requisitionIds = requisitions.GetVisibleRows().ToList().Select(p => p.Id).ToArray();
            // With no visible rows nothing is reloaded, but the splash is still closed below.
            if (requisitionIds.Any())
            {
                await LoadRequisitionsByIdsAsync(requisitionIds);
            }

            SplashHelper.CloseSplash(true);
        }
    }
}
