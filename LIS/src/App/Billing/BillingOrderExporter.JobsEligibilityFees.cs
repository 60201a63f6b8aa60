/*
 * Handles three grid toolbar actions on the selected billing orders: restarting jobs, checking
 * patient eligibility, and attaching additional fees before recalculating charges. Each handler
 * reads the selection, returns at once if it is empty, shows a splash, runs the service work with
 * Task.Run so the UI thread stays free, then closes the splash on the UI thread. The nested
 * context classes carry the ids, services and results from the handler to those worker delegates.
 * The fee classes form a chain, each holding the previous one, so the worker methods can reach
 * both the order ids and the open fee service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Eligibility;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private async void OnRestartJobsClick(object sender, EventArgs e)
        {
            // The closure carries the selected ids to the worker delegate.
            RestartJobsClosure closure = new RestartJobsClosure();
            closure.orderIds = GetSelectedOrders().Select(new Func<BillingOrderSearchDTO, int>(DelegateCache.Instance.GetOrderIdKey)).ToList();
            if (!closure.orderIds.Any())
            {
                return;
            }

            // The splash opens only after the empty-selection check, so an empty selection never
            // leaves a splash on screen.
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await Task.Run(new Action(closure.RestartJobs));
            // After the await the code is back on the UI context, which closes the splash and
            // shows the confirmation.
            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(Resources.RequestSubmitted, ReviewStage.Draft, MessageBoxButtons.OK, "", this, new object[0]);
        }

        private async void OnCheckEligibilityClick(object sender, EventArgs e)
        {
            EligibilityCheckContext context = new EligibilityCheckContext();
            // The full order list is kept because BuildEligibilityMessage needs it later to turn
            // ids back into order codes.
            context.billingOrders = GetSelectedOrders().ToList();
            if (!context.billingOrders.Any())
            {
                return;
            }

            context.orderIds = context.billingOrders.Select(new Func<BillingOrderSearchDTO, int>(DelegateCache.Instance.GetOrderIdExportKey)).ToList();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(163791), ResourceStrings.GetString2(399371), false, false, ParentFormState.Unlocked);
            // Assigning the service inside the using header makes it available to CheckEligibility
            // on the worker thread. It also disposes the service only after the messages and the
            // refresh are done.
            using (context.eligibilityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EligibilityLogServices>())
            {
                // The dictionary must exist before the worker starts, because CheckEligibility
                // writes into it. The UI reads it only after the await, so the two never touch it
                // at the same time.
                context.patientNamesById = new Dictionary<int, string>();
                await Task.Run(new Action(context.CheckEligibility));
                SplashHelper.CloseSplash(true);
                // A message box appears only when at least one order reported a problem, but the
                // view is refreshed in every case.
                if (context.patientNamesById.Any())
                {
                    // Each error becomes one line, and the lines are joined with newlines into a
                    // single message.
                    List<string> messages = context.patientNamesById.Select(new Func<KeyValuePair<int, string>, string>(context.BuildEligibilityMessage)).ToList();
                    MessageDialogs.ShowMessage(string.Join(Environment.NewLine, messages), ReviewStage.Submitted, MessageBoxButtons.OK, "", reportGrid.Options, new object[0]);
                }

                RefreshParentView();
            }
        }

        private async void OnAddAdditionalFeeClick(object sender, EventArgs e)
        {
            ChargeUpdateContext chargeContext = new ChargeUpdateContext();
            // The ids are stored as an array because ChargeUpdateContext.orderIds is int[].
            chargeContext.orderIds = GetSelectedOrders().Select(new Func<BillingOrderSearchDTO, int>(DelegateCache.Instance.GetOrderIdSelectKey)).ToArray();
            if (!chargeContext.orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AdditionalFeeIdsContext feeRequest = new AdditionalFeeIdsContext();
            feeRequest.chargeContext = chargeContext;
            // One fee service instance serves both the lookup of existing fee ids and the later
            // update, and it is disposed when the dialog work ends.
            using (feeRequest.additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
            {
                AdditionalFeeUpdateContext fees = new AdditionalFeeUpdateContext();
                fees.feeContext = feeRequest;
                using (RelationDialog session = new RelationDialog())
                {
                    fees.additionalFees = new List<M2MBillingAdditionalFeeOrderDTO>();
                    // The relation is seeded with the fee ids already linked to the selected
                    // orders, fetched off the UI thread.
                    IDtoRepository<AditionalFeeDTO> relation = new AdditionalFeeRelation
                    {
                        ListIds = fees.feeContext.chargeContext.orderIds.Any()
                            ? await Task.Run(new Func<List<int>>(fees.feeContext.GetAdditionalFeeIds))
                            : new List<int>()
                    };
                    // The returned engine is kept so its contents can be read after the dialog
                    // closes.
                    IRelationEngine engine = session.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(relation, ResourceStrings.GetString2(19044), new Action<IDtoQuery2<AditionalFeeDTO>>(DelegateCache.Instance.ConfigureFeeCodeSort), false);
                    // The loading splash is closed before the modal dialog opens so it does not
                    // cover the dialog.
                    SplashHelper.CloseSplash(true);
                    // On any result other than OK, the method returns here. The using blocks
                    // dispose the dialog and the service, and no save or refresh happens.
                    if (WinFormsHelpers.ShowDialogTracked(session, reportGrid.Options) != DialogResult.OK)
                    {
                        return;
                    }

                    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);
                    // Every fee left in the engine is mapped to a fee-order DTO.
                    fees.additionalFees = engine.GetAll().Cast<AditionalFeeDTO>().Select(new Func<AditionalFeeDTO, M2MBillingAdditionalFeeOrderDTO>(DelegateCache.Instance.ToFeeOrder)).ToList();
                    await Task.Run(new Action(fees.UpdateAdditionalFees));
                    // This starts only after the fee update has completed, so the two server calls
                    // run one after the other and never overlap.
                    await Task.Run(new Action(fees.feeContext.chargeContext.UpdateCharges));
                    SplashHelper.CloseSplash(true);
                }
            }

            RefreshParentView();
        }

        /// <summary>
        /// This is the root of the fee chain, holding the ids that the handler fills once.
        /// </summary>
        private sealed class ChargeUpdateContext
        {
            public int[] orderIds;

            /// <summary>
            /// Recalculates the charges and billing status of the orders.
            /// </summary>
            internal void UpdateCharges()
            {
                // Unlike the fee service, this service is created and disposed inside each call.
                using (var billingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderServices>())
                {
                    billingOrderServices.UpdateChargesAndBillingSatus(orderIds);
                }
            }
        }

        private sealed class AdditionalFeeIdsContext
        {
            public ChargeUpdateContext chargeContext;
            public AditionalFeeService additionalFeeService;

            /// <summary>
            /// The additional fees already linked to any of the orders, each once.
            /// </summary>
            internal List<int> GetAdditionalFeeIds()
            {
                // Distinct removes repeats when one fee is linked to several orders. For example,
                // orders 5 and 7 both linked to fee 3 give [3, 3], which becomes [3].
                return additionalFeeService.GetAdditionalFeeIdsByOrderIds(chargeContext.orderIds).Distinct().ToList();
            }
        }

        private sealed class AdditionalFeeUpdateContext
        {
            public AdditionalFeeIdsContext feeContext;
            public List<M2MBillingAdditionalFeeOrderDTO> additionalFees;

            internal void UpdateAdditionalFees()
            {
                // This sends the same fee list for all selected orders in one call.
                feeContext.additionalFeeService.UpdateAdditionalFeesMultipleOrders(feeContext.chargeContext.orderIds, additionalFees);
            }
        }

        private sealed class EligibilityCheckContext
        {
            public List<BillingOrderSearchDTO> billingOrders;
            public List<int> orderIds;
            public EligibilityLogServices eligibilityService;
            public Dictionary<int, string> patientNamesById;

            /// <summary>
            /// Checks the patients' eligibility of the orders; every order with a problem gets its
            /// message in patientNamesById.
            /// </summary>
            internal void CheckEligibility()
            {
                eligibilityService.CheckOrdersPatientEligibility(orderIds, out IDictionary<int, string> errors);
                // A null errors dictionary is treated as no errors.
                foreach (var error in errors ?? new Dictionary<int, string>())
                {
                    // The indexer overwrites an existing key instead of throwing as Add would.
                    patientNamesById[error.Key] = error.Value;
                }
            }

            /// <summary>
            /// One line per order: its code, the separator, then the message.
            /// </summary>
            internal string BuildEligibilityMessage(KeyValuePair<int, string> entry)
            {
                // If no order has the entry's id, FirstOrDefault yields null, and string
                // concatenation treats that as empty, so the line starts with the separator.
                return billingOrders.Where(order => order.Id == entry.Key).Select(DelegateCache.Instance.GetOrderCode).FirstOrDefault() + ResourceStrings.GetString2(13297) + entry.Value;
            }
        }
    }
}
