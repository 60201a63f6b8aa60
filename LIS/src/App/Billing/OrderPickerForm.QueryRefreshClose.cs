/*
 * Three actions of the order picker work on the rows currently bound in orderPickerBindings:
 * editing tags of the picked orders, checking patient eligibility, and opening microbiology result
 * entry. Each shows a locking splash, runs slow work through Task.Run or an async factory, closes
 * the splash before any modal dialog, and then reloads orders through LoadOrdersAsync or the grid.
 * Services come from the global provider and are disposed when the action ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Eligibility;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    /// <summary>
    /// Order picker form
    /// </summary>
    internal partial class OrderPickerForm : ScannerForm
    {
        /// <summary>
        /// Edits the tags of the selected orders and reloads them.
        /// </summary>
        private async void queryOrderAsync()
        {
            // The request carries the picked order ids and an order service; the finally block
            // disposes that service on every exit path.
            TagRelationHolder request = new TagRelationHolder();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            request.OrderIds = this.orderPickerBindings.GetRowIds().ToArray();
            request.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            try
            {
                using (RelationDialog tagDialog = new RelationDialog())
                {
                    TagRelationState context = new TagRelationState();
                    context.Context = request;

                    TagAccessDbRelation tagAccessDb = new TagAccessDbRelation();
                    // Existing tags are preloaded only when exactly one order is picked; with
                    // several orders the browser starts from an empty list.
                    if (context.Context.OrderIds.Length == 1)
                    {
                        // LoadTags runs on a pool thread so the UI thread can keep the splash
                        // responsive.
                        tagAccessDb.ListIds = await Task.Run(context.Context.LoadTags);
                    }
                    else
                    {
                        tagAccessDb.ListIds = new List<int>();
                    }

                    context.TagSource = tagDialog.ShowBrowserForSource<TagDTO, TagEditForm>(tagAccessDb, ResourceStrings.GetString2(17576), DelegateCache.Instance.ConfigureTagSorting, false);

                    // The splash is closed first so it does not sit over the modal tag dialog.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(tagDialog, this.ParentForm) != DialogResult.OK)
                    {
                        // On cancel nothing is saved and no reload happens; the splash is already
                        // closed.
                        return;
                    }

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    try
                    {
                        // A failed save is logged with the order ids and chosen tag ids but not
                        // rethrown, so the reload below still runs.
                        await Task.Run(context.UpdateOrderTags);
                    }
                    catch (Exception ex)
                    {
                        LISLogger.WriteErrorLog(ex);
                        LISLogger.WriteErrorLog("Order Tag Printing Form, Ids:" + string.Join(",", context.Context.OrderIds) + "; Result - ProcSql" + string.Join(",", context.TagSource.GetIds()));
                    }

                    // Only the edited orders are reloaded, by passing their ids.
                    await this.LoadOrdersAsync(false, context.Context.OrderIds);

                    SplashHelper.CloseSplash(true);
                }
            }
            catch
            {
                // Any other failure closes the splash so the form is not left locked, then
                // rethrows.
                SplashHelper.CloseSplash(true);
                throw;
            }
            finally
            {
                request.OrderService?.Dispose();
            }
        }

        /// <summary>
        /// Checks the eligibility of the picked orders, shows the problems found and reloads the orders.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private async void refreshClick(object sender, EventArgs e)
        {
            EligibilityCheckContext context = new EligibilityCheckContext();
            context.PickerOrders = this.orderPickerBindings.GetRows().ToList();
            // With no rows the method ends before any splash or service is created.
            if (!context.PickerOrders.Any())
            {
                return;
            }

            // One patient id is taken from each picked row through GetId.
            context.PatientIds = context.PickerOrders.Select(DelegateCache.Instance.GetId).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(163791), ResourceStrings.GetString2(399371), false, false, ParentFormState.Locked);

            using (context.EligibilityLogService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EligibilityLogServices>())
            {
                // CheckEligibility fills this dictionary; if it stays empty, no message is shown.
                context.EligibilityResults = new Dictionary<int, string>();

                try
                {
                    await Task.Run(context.CheckEligibility);
                }
                catch
                {
                    // The splash is closed before rethrowing; the using block still disposes the
                    // log service.
                    SplashHelper.CloseSplash(true);
                    throw;
                }

                SplashHelper.CloseSplash(true);

                if (context.EligibilityResults.Any())
                {
                    // Each result entry becomes one line through BuildPatientLabel, and the lines
                    // are joined with newlines into a single message.
                    List<string> errorMessages = context.EligibilityResults.Select(context.BuildPatientLabel).ToList();

                    DialogResult result = MessageDialogs.ShowMessage(string.Join(Environment.NewLine, errorMessages), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // All orders are reloaded (no id filter) whether or not problems were reported.
                await this.LoadOrdersAsync(true, null);
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Opens the microbiology result entry for the picked orders and reloads the grid.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private async void closeClick(object sender, EventArgs e)
        {
            List<OrderPickerDTO> pickers = this.orderPickerBindings.GetRows().ToList();
            // The row list is materialised first; this Select is deferred and only runs when
            // CreateAsync enumerates it.
            IEnumerable<int> orderIds = pickers.Select(DelegateCache.Instance.SelectOrderId5);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (AlphaMicrobiologyResultEntry resultEntry = await AlphaMicrobiologyResultEntry.CreateAsync(orderIds, null, null, SelectionOptions.None))
            {
                // The splash closes once the entry form is built, before it is shown modally.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultEntry, this);
            }

            // The grid reloads after the result entry dialog closes, whatever its result.
            this.orderGrid.ReloadData();
        }
    }
}
