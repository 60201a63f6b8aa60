/*
 * Three button handlers on a billing order grid form act on every order currently held in
 * orderSearchSource. Each one collects the order ids and does nothing when there are none.
 * Otherwise it locks the parent form under a splash, runs the service work in a thread-pool task
 * so the UI thread stays responsive, then closes the splash. The confirm handler restarts
 * background jobs for the orders. The recalculate handler runs eligibility checks and shows any
 * messages. The fee handler lets the user pick additional fees, saves them to all the orders and
 * then updates their charges.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Eligibility;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private async void ConfirmOrderButton_Click(object sender, EventArgs e)
        {
            var ids = orderSearchSource.GetItems().Select(x => x.Id).ToList();

            if (ids.Any())
			{
                SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                // The id list is captured by the lambda and only read on the worker thread.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    LIS.Services.Hangfires.HangfireBackgroundService.RestartOrderJobs(ids);
                });

                SplashHelper.CloseSplash(true);
                // This is reached only after the restart call has returned, so the message follows
                // the submission.
                MessageDialogs.ShowMessage(Resources.RequestSubmitted, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
            }
        }

        private async void RecalculateButton_Click(object sender, EventArgs e)
        {
            var orders = orderSearchSource.GetItems().ToList();

            if (orders.Any())
            {
                var ordersIds = orders.Select(x => x.Id).ToList();

                SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(163791), ResourceStrings.GetString2(399371), false, false, ParentFormState.Locked);
                // The service lives until the end of this block, after the worker task has
                // finished and any errors have been shown.
                using (var eligibilityLogService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EligibilityLogServices>())
                {
                    var errors = new Dictionary<int, string>();

                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        foreach (var item in ordersIds)
                        {
                            // Each order is checked one by one on a single worker thread, so the
                            // plain dictionary is only written from that thread. Each order's
                            // messages are added right after its own check.
                            eligibilityLogService.CheckOrdersPatientEligibility(new[] { item }, out IDictionary<int, string> itemErrors);

                            foreach (var itemError in itemErrors)
                                errors.Add(itemError.Key, itemError.Value);
                        }
                    });

                    SplashHelper.CloseSplash(true);

                    if (errors.Any())
                    {
                        // Keys are dropped and only the message texts are joined, one per line.
                        // For example, two entries with values "A" and "B" become "A", a newline,
                        // then "B".
                        var allErrorMessages = errors.Select(x => x.Value).ToList();
                        var result = MessageDialogs.ShowMessage(string.Join(Environment.NewLine, allErrorMessages), ReviewStage.Submitted, MessageBoxButtons.OK, "", gridEditor.ParentForm);
                    }

                    // The grid reloads whether or not any errors were reported.
                    gridEditor.ReloadData();
                }
            }
        }

        private async void AditionalFeeButton_Click(object sender, EventArgs e)
        {
            var orderIds = orderSearchSource.GetItems().Select(x => x.Id).ToArray();

            if (!orderIds.Any())
                return;

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var aditionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
            {
                using (var aditionalFeesDialog = new RelationDialog())
                {
                    var listAdditionalFee = new List<M2MBillingAdditionalFeeOrderDTO>();
                    // ListIds is seeded with the fee ids the service returns for the selected
                    // orders, fetched off the UI thread before the dialog is built.
                    var relation = new AdditionalFeeRelation
                    {
                        ListIds = orderIds.Any()
                            ? await System.Threading.Tasks.Task.Run(() => aditionalFeeService.GetAdditionalFeeIdsByOrderIds(orderIds).ToList())
                            : new List<int>()
                    };

                    var aditionalFees = aditionalFeesDialog.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(relation, ResourceStrings.GetString2(19044), DelegateCache.Instance.ApplyAdditionalFeeSort, false);

                    // The splash is closed before the dialog opens, because the dialog needs user
                    // input.
                    SplashHelper.CloseSplash(true);

                    // Any result other than OK returns here. The using blocks still dispose the
                    // dialog and the service, and the grid reload below is skipped.
                    if (WinFormsHelpers.ShowDialogTracked(aditionalFeesDialog, gridEditor.ParentForm) != DialogResult.OK)
                        return;

                    SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

                    // Each fee chosen in the dialog is converted into an order link by
                    // CreateAdditionalFeeOrder, and that list replaces the empty one declared
                    // above.
                    listAdditionalFee = aditionalFees.GetAll().Cast<AditionalFeeDTO>().Select(DelegateCache.Instance.CreateAdditionalFeeOrder).ToList();

                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        aditionalFeeService.UpdateAdditionalFeesMultipleOrders(orderIds, listAdditionalFee);
                    });

                    // The charge update starts only after the fee update task has completed, so
                    // the two steps run in order.
                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        new UpdateChargesClosure { OrderIds = orderIds }.UpdateCharges();
                    });

                    SplashHelper.CloseSplash(true);
                }
            }

            // Only the OK path reaches this reload, after both splashes are closed and the
            // services are disposed.
            gridEditor.ReloadData();
        }
    }
}
