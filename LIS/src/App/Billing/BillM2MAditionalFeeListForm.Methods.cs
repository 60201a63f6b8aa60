/*
 * Builds and loads the additional-fee form, sets up its input and sort order when it opens, and
 * runs two order-level actions. CreateAsync constructs the form and awaits LoadResultsAsync before
 * handing it back. OnLoad hooks the input controls, runs DetectScanners on a dedicated scheduler,
 * and picks the order grid's ReportOptions from the result. AddAdditionalFees takes the selected
 * order ids, shows a relation dialog seeded with existing fee ids, then saves the chosen fees and
 * updates charges in that order. ConfirmFeeRemoval asks for confirmation when there are pending
 * changes, then passes the order ids to ProcessIdsAsync.
 */
#region

using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.LIS.Core.Extensions.Schedulers;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

namespace App.Billing
{
    internal partial class AdditionalFeesForm : ResultEntryForm3
    {
        /// <summary>
        /// Null excluded or reserved ids count as empty. Requested ids are passed as given, and the
        /// form is returned only after LoadResultsAsync completes.
        /// </summary>
        public static async Task<AdditionalFeesForm> CreateAsync(IEnumerable<int> requestedIds, IEnumerable<int> excludedIds, IEnumerable<int> reservedIds, SelectionOptions options)
        {
            // Construction only stores the options; no results are loaded yet.
            AdditionalFeesForm processor = new AdditionalFeesForm(options);
            // Because this is awaited, a caller never receives a form whose results are still
            // loading, and an exception from LoadResultsAsync reaches the caller instead of a
            // form.
            await processor.LoadResultsAsync(
                requestedIds,
                excludedIds ?? Enumerable.Empty<int>(),
                reservedIds ?? Enumerable.Empty<int>()
            );
            return processor;
        }

        /// <summary>
        /// As an async void override, exceptions thrown after the first await are not returned to
        /// whoever raised the load.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.HookInputControls(
                this
            );
            // DetectScanners runs on SingleThreadTaskScheduler.Instance rather than on the UI
            // thread; the await resumes on the captured WinForms context, so the assignment below
            // touches the grid from the UI thread.
            bool scannersDetected =
                await
                    TaskFactoryExtensions.StartNew<bool>(
                        Task<bool>.Factory,
                        DetectScanners,
                        SingleThreadTaskScheduler.Instance
                    );
            // When scanners are detected the result is Ascending; otherwise it is Descending.
            this.OrderData.ReportOptions =
                scannersDetected
                    ? SortOrder2.Ascending
                    : SortOrder2.Descending;
        }

        private async void AddAdditionalFees()
        {
            ChargeUpdateContext chargeContext = new ChargeUpdateContext();
            // Each selected row is mapped to its record id, so the ids follow the grid's
            // selection.
            chargeContext.OrderIds =
                this.OrderData.GetSelectedRowObjects<AdditionalFeeItem>()
                    .Select<AdditionalFeeItem, int>(DelegateCache.Instance.GetRecordId)
                    .ToList();
            // An empty selection returns before any splash is shown, so there is no splash left to
            // close.
            if (!chargeContext.OrderIds.Any())
                return;

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(
                    14725
                ),
                null,
                false,
                false,
                ParentFormState.Unlocked
            );
            AdditionalFeeContext additionalFeeContext = new AdditionalFeeContext();
            additionalFeeContext.ChargeContext = chargeContext;
            // The service is disposed by the using block below, including on the early return when
            // the dialog is not confirmed.
            additionalFeeContext.AdditionalFeeServices =
                GlobalConfiguration.Current.Services.Get<IProviderService>(
                ).Create<AditionalFeeService>(
                );
            using (additionalFeeContext.AdditionalFeeServices)
            {
                FeeUpdateContext feeUpdateContext = new FeeUpdateContext();
                feeUpdateContext.FeeContext = additionalFeeContext;
                using (RelationDialog dialog = new RelationDialog())
                {
                    // Starts as an empty list so the context holds a non-null fee list before the
                    // dialog has a result.
                    feeUpdateContext.AdditionalFees = new List<M2MBillingAdditionalFeeOrderDTO>();
                    // The existing fee ids are fetched on the thread pool so the UI thread stays
                    // responsive while the splash is up.
                    AdditionalFeeRelation relation =
                        new AdditionalFeeRelation
                        {
                            ListIds =
                                feeUpdateContext.FeeContext.ChargeContext.OrderIds.Any()
                                    ? await Task.Run(() => feeUpdateContext.FeeContext.GetAdditionalFeeIds())
                                    : new List<int>()
                        };
                    // The returned engine is kept so the rows chosen in the dialog can be read
                    // after it closes.
                    IRelationEngine engine =
                        dialog.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(
                            relation,
                            ResourceStrings.GetString2(
                                19044
                            ),
                            DelegateCache.Instance.SortFeeRows,
                            false
                        );
                    // The splash is closed before the modal dialog opens so it does not cover the
                    // dialog.
                    SplashHelper.CloseSplash(true);
                    // Any result other than OK returns here; the using blocks dispose the dialog
                    // and the service, and nothing is saved.
                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                        return;

                    SplashHelper.ShowSplashForm(
                        this,
                        true,
                        true,
                        ResourceStrings.GetString2(
                            14725
                        ),
                        Resources.SavingChanges,
                        false,
                        false,
                        ParentFormState.Unlocked
                    );
                    // Every item the engine holds is converted into an order-fee record for
                    // saving.
                    feeUpdateContext.AdditionalFees =
                        engine.GetAll()
                            .Cast<AditionalFeeDTO>()
                            .Select<AditionalFeeDTO, M2MBillingAdditionalFeeOrderDTO>(DelegateCache.Instance.CreateAdditionalFeeOrder)
                            .ToList();
                    // The fees are saved before charges and billing status are updated, and each
                    // step is awaited in turn, so the update runs after the save.
                    await Task.Run(() => feeUpdateContext.SaveAdditionalFees());
                    await Task.Run(() => feeUpdateContext.FeeContext.ChargeContext.UpdateChargesAndBillingStatus());
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void ConfirmFeeRemoval()
        {
            List<EditableResult> results =
                this.ResultData.GetSelectedRowObjects<EditableResult>().ToList();
            List<PatientOrder> orders =
                this.OrderData.GetSelectedRowObjects<PatientOrder>().ToList();
            // With no selected orders, every order in OrderDataSource is used; for example, 0
            // selected out of 5 rows gives 5 orders.
            orders = orders.Any() ? orders : this.OrderDataSource.ToList();
            // When some order or result has changes, this asks for confirmation and returns
            // unless the answer is Yes. The dialog only appears
            // when some order or result has changes.
            if (
                (orders.Any(DelegateCache.Instance.GetHasChanges)
                ||
                results.Any(DelegateCache.Instance.GetRecordHasChanges))
                &&
                NotificationDialogs.ShowNotification(
                    ItemStyle.Resizable,
                    DialogResult.Yes,
                    this,
                    Array.Empty<object>()
                ) != DialogResult.Yes
            )
                return;

            // The splash appears only after the confirmation check has passed.
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(
                    14725
                ),
                null,
                false,
                false,
                ParentFormState.Unlocked
            );
            // The ids come only from the orders; the selected results are used only for the change
            // check above.
            List<int> ids =
                orders
                    .Select<PatientOrder, int>(DelegateCache.Instance.GetRecordId)
                    .ToList();
            await this.ProcessIdsAsync(ids);
            // The splash closes only after ProcessIdsAsync has completed.
            SplashHelper.CloseSplash(true);
        }
    }
}
