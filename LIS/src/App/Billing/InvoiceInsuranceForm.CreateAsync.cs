/*
 * Builds the insurance invoice form in one of two modes, with helpers that run data work off the
 * UI thread. One factory opens an existing invoice for update by loading its insurance rows; the
 * other runs a search for unbilled invoices from given ids. FilterIdsAsync looks up names for the
 * ids, removes the ids that come back from the lookup, shows an alert for them, then loads the
 * rest. AssignTags lets the user pick tags in a dialog and applies them to the listed invoices in
 * the background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        public static async Task<InvoiceInsuranceForm> CreateAsync(int invoiceId)
        {
            // The pending row id and the Update status are set in the initializer, before any
            // await, so the loading steps that follow see the form in update state for this
            // invoice.
            InvoiceInsuranceForm invoice = new InvoiceInsuranceForm
            {
                pendingRowId = invoiceId,
                formStatus = InvoiceFormStatus.Update
            };
            List<InvoiceInsuranceDTO> items = await invoice.FetchInvoiceInsurancesAsync(invoiceId);
            invoice.ReplaceInvoiceInsurances(items);
            invoice.ConfigureUpdateButton();
            return invoice;
        }

        public static async Task<InvoiceInsuranceForm> CreateAsync(IEnumerable<int> ids, bool includeInactive)
        {
            InvoiceInsuranceForm invoice = new InvoiceInsuranceForm();
            await invoice.SearchUnbilledInvoicesBasedOnSearchCriteria(ids, includeInactive);
            return invoice;
        }

        private async Task<Dictionary<int, string>> MapIdNamesAsync(IEnumerable<int> ids)
        {
            OrderNameLookup lookup = new OrderNameLookup
            {
                Form = this,
                OrderIds = ids
            };
            return await Task.Run<Dictionary<int, string>>(lookup.BuildOrderNames);
        }

        private async Task<List<int>> FilterIdsAsync(IEnumerable<int> ids)
        {
            OrderIdsLoader loader = new OrderIdsLoader { Form = this };
            // Empty input returns an empty list without running the name lookup or the loader.
            if (!ids.Any())
                return new List<int>();

            Dictionary<int, string> lockedIds = await MapIdNamesAsync(ids);
            loader.OrderIds = ids.ToList();
            // Example: ids {1,2,3} with lookup keys {2} leaves OrderIds as {1,3}; Except also
            // drops any duplicate ids.
            if (lockedIds.Any())
            {
                IEnumerable<int> distinctIds = lockedIds.Keys.Distinct();
                loader.OrderIds = ids.Except(distinctIds).ToList();
                ShowConcurrenceAlert(lockedIds);
            }

            await Task.Run<IEnumerable<int>>(loader.LoadOrderIds);
            // The result is whatever LoadOrderIds leaves in OrderIds after it runs on a worker
            // thread.
            return loader.OrderIds;
        }

        /// <summary>
        /// Being async void, callers cannot await this method, and its exceptions are not returned
        /// to them.
        /// </summary>
        private async void AssignTags()
        {
            TagSynchronizer scope = new TagSynchronizer();
            List<InvoiceInsuranceDTO> items = invoiceInsurances.GetRows().ToList();
            // With no rows the method returns before the splash screen is shown.
            if (!items.Any())
                return;

            scope.ids = items.Select(DelegateCache.Instance.GetInvoiceLisId).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // The service and the dialog are disposed when the block exits, including the early
            // return when the dialog is not confirmed.
            using (scope.service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            using (RelationDialog dialog = new RelationDialog())
            {
                TagAccessDbRelation tagAccess = new TagAccessDbRelation
                {
                    ListIds = await Task.Run<List<int>>(scope.GetTagIds)
                };
                scope.tagSource = dialog.ShowBrowserForSource<TagDTO, TagEditForm>(tagAccess, ResourceStrings.GetString2(17576), DelegateCache.Instance.SortTagsByCode, false);
                SplashHelper.CloseSplash(true);
                // Unless the dialog returns OK, no tags are updated.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                    return;

                await Task.Run(scope.UpdateTags);
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
