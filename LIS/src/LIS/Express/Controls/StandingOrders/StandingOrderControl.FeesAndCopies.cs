/*
 * Two menu handlers let the user attach additional fees or additional copies to the standing
 * orders selected in standingOrderFilter. Each handler reads the selection, shows a dialog seeded
 * with the current values, and on OK hands the choice to a small saver object whose service call
 * runs on a worker thread through Task.Run. A single selected order has its set replaced, and the
 * matching quantity button shows the new count; several selected orders only get the chosen items
 * added. The service each handler creates from providerService is disposed in a finally block once
 * the dialog and save are done.
 */
using System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.LIS.Logging.NLog;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        /// <summary>
        /// Handler for assigning fees. It returns at once when the filter has no selected rows, so
        /// an empty selection creates no dialog and no service.
        /// </summary>
        private async void AssignAdditionalFeetoStandingOrdersFunction(object sender, EventArgs e)
        {
            AdditionalFeeLookup lookup = new AdditionalFeeLookup();
            lookup.Ids = standingOrderFilter.GetRowIds().ToList();
            if (!lookup.Ids.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110969), false, false, ParentFormState.Locked);

            RelationDialog relationDialog = new RelationDialog();
            SplashHelper.CloseSplash(true);

            AdditionalFeeRelation relation = new AdditionalFeeRelation();
            // The relation is keyed on the first selected id. With several orders its list stays
            // empty, so the dialog opens with nothing preselected.
            relation.Id = lookup.Ids.First();
            relation.ListIds = new List<int>();

            lookup.FeeService = providerService.Create<AditionalFeeService>();
            try
            {
                // Existing fees are preloaded only for a single order, because several orders have
                // no one fee set to show.
                if (lookup.Ids.Count == 1)
                {
                    // The service call runs off the UI thread, and after the await the handler
                    // resumes on the UI context to fill the relation.
                    List<M2MBillingAdditionalFeeStandingOrderDTO> fees = await Task.Run(() => lookup.GetAdditionalFees());
                    relation.ListIds = fees.Select(DelegateCache.Instance.GetAdditionalFeeId).ToList();
                }

                // The engine returned here is read after the dialog closes to get the ids the user
                // picked.
                IRelationEngine relationEngine = relationDialog.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(relation, ResourceStrings.GetString2(19044),
                    DelegateCache.Instance.SortAdditionalFees, false);

                // Any result other than OK saves nothing, but the finally block still disposes the
                // fee service.
                if (WinFormsHelpers.ShowDialogTracked(relationDialog, ParentForm) == DialogResult.OK)
                {
                    AdditionalFeeSaver feeSaver = new AdditionalFeeSaver();
                    feeSaver.Lookup = lookup;

                    SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                    // For one order this list becomes the full new fee set; for several it is only
                    // added. For example, picking 2 fees with 3 orders selected sends all 3 order
                    // ids with those 2 fee ids.
                    feeSaver.FeeIds = relationEngine.GetIds().ToList();

                    if (feeSaver.Lookup.Ids.Count == 1)
                    {
                        await Task.Run(() => feeSaver.UpdateAdditionalFee());

                        // Shows how many fees the single order now has, so picking 4 fees sets the
                        // amount to 4.
                        quantityButtonMiddle.SelectedAmount = feeSaver.FeeIds.Count;
                    }
                    else
                    {
                        await Task.Run(() => feeSaver.AddAdditionalFee());
                    }

                    SplashHelper.CloseSplash(true);
                    feeSaver = null;
                }
            }
            finally
            {
                // FeeService is assigned before the try, so it is disposed whether the dialog was
                // cancelled, saved or threw.
                if (lookup.FeeService != null)
                {
                    lookup.FeeService.Dispose();
                }
            }
        }

        /// <summary>
        /// Handler for assigning copies. It works on full standing order rows rather than ids,
        /// because the single-order case reads that order's existing copies.
        /// </summary>
        private async void aSSIGNACOPYToStandingOrderInstructionsToolStripMenuItem_ClickAsync(object sender, EventArgs e)
        {
            AdditionalCopiesSaver copiesSaver = new AdditionalCopiesSaver();
            copiesSaver.Orders = standingOrderFilter.GetRows().ToList();
            if (!copiesSaver.Orders.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413550), false, false, ParentFormState.Locked);

            // The copies dialog is built once and kept in actionPanelState, so later clicks reuse
            // it and only refresh its contents.
            if (actionPanelState == null)
            {
                actionPanelState = await AdditionalCopiesDialog.CreateAsync();
            }

            actionPanelState.RefreshAdditionalCopies();
            // Seeds the dialog with the test id of each selected order.
            actionPanelState.LoadSelectedTests(copiesSaver.Orders.Select(DelegateCache.Instance.GetTestId));

            IEnumerable<StandingOrderAdditionalCopyDTO> currentCopies;
            // Only a single order's current copies are shown; with several orders the dialog
            // starts empty, as in the fee handler.
            if (copiesSaver.Orders.Count != 1)
            {
                currentCopies = Enumerable.Empty<StandingOrderAdditionalCopyDTO>();
            }
            else
            {
                currentCopies = copiesSaver.Orders.First().AdditionalCopies;
            }
            actionPanelState.LoadAdditionalCopies(currentCopies);

            SplashHelper.CloseSplash(true);
            // Cancelling returns before any service is created, so nothing needs disposing.
            if (WinFormsHelpers.ShowDialogTracked(actionPanelState, ParentForm) != DialogResult.OK)
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308262), false, false, ParentFormState.Locked);

            copiesSaver.Copies = actionPanelState.EnumerateAdditionalCopyDtos().ToList();
            copiesSaver.OrderService = providerService.Create<StandingOrderService>();
            try
            {
                try
                {
                    // The same split as for fees: one order has its copies replaced, while several
                    // orders get the copies added.
                    if (copiesSaver.Orders.Count == 1)
                    {
                        await Task.Run(() => copiesSaver.UpdateCopies());

                        quantityButtonBottom.SelectedAmount = copiesSaver.Copies.Count;
                    }
                    else
                    {
                        await Task.Run(() => copiesSaver.AddCopies());
                    }
                }
                catch (Exception ex)
                {
                    // A failed save is logged, the splash is closed and the user is told.
                    // Returning here skips RaiseRequisitionsModified, while the finally block
                    // still disposes the service.
                    LISLogger.WriteErrorLog(ex);
                    SplashHelper.CloseSplash(true);
                    ShowAddFailedMessage();
                    return;
                }

                // Raised only after a successful save.
                RaiseRequisitionsModified();
            }
            finally
            {
                if (copiesSaver.OrderService != null)
                {
                    copiesSaver.OrderService.Dispose();
                }
            }

            // Reached only on success; the failure path closes the splash itself before returning.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// The selected standing orders and the fee service, for the fee dialog.
        /// </summary>
        private sealed class AdditionalFeeLookup
        {
            /// <summary>
            /// Row ids of the selected standing orders; the handler returns early on an empty
            /// selection, so this holds at least one id when used.
            /// </summary>
            public List<int> Ids;
            public AditionalFeeService FeeService;

            /// <summary>
            /// The fees the first selected standing order holds now.
            /// </summary>
            internal List<M2MBillingAdditionalFeeStandingOrderDTO> GetAdditionalFees()
            {
                // Relies on Ids being non-empty, since First throws on an empty list.
                return FeeService.GetByStandingOrder(Ids.First()).ToList();
            }
        }

        /// <summary>
        /// Carries the lookup and the fee ids chosen in the dialog to the worker thread.
        /// </summary>
        private sealed class AdditionalFeeSaver
        {
            public AdditionalFeeLookup Lookup;
            public List<int> FeeIds;

            /// <summary>
            /// Replaces the fee set of the one selected standing order.
            /// </summary>
            internal void UpdateAdditionalFee()
            {
                Lookup.FeeService.UpdateStandingOrder(Lookup.Ids.First(), FeeIds);
            }

            /// <summary>
            /// Adds the chosen fees to every selected standing order.
            /// </summary>
            internal void AddAdditionalFee()
            {
                Lookup.FeeService.AddAdditionalFeeToStandingOrder(Lookup.Ids, FeeIds);
            }
        }

        /// <summary>
        /// Carries the selected orders, the copies chosen in the dialog and the service to the
        /// worker thread.
        /// </summary>
        private sealed class AdditionalCopiesSaver
        {
            public List<StandingOrderDTO> Orders;
            public List<StandingOrderAdditionalCopyDTO> Copies;
            public StandingOrderService OrderService;

            /// <summary>
            /// Replaces the copy set of the one selected standing order.
            /// </summary>
            internal void UpdateCopies()
            {
                // Uses only the first order, so the caller invokes it only when exactly one order
                // is selected.
                OrderService.UpdateAdditionalCopies(Orders.First().Id, Copies);
            }

            /// <summary>
            /// Adds the chosen copies to every selected standing order.
            /// </summary>
            internal void AddCopies()
            {
                // Sends every selected order's id with the same copy list in one call.
                OrderService.AddAdditionalCopies(Orders.Select(order => order.Id), Copies);
            }
        }
    }
}
