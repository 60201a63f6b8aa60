/*
 * Adds order-tag editing and order filtering to the invoice form, plus static factories that build
 * and load a form. EditOrderTags gathers invoice keys from the grid and loads the current tag ids
 * in the background. It then shows a tag dialog and, on OK, writes the tags back through an order
 * service that is disposed when the method ends. ResolveIdsAsync drops orders that have an entry
 * in the order-message map, alerts the user about them, and runs the reader on the remaining ids.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Environment;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using InvoiceFormStatus = LIS.Express.Forms.Billing.Enums.InvoiceFormStatus;

namespace App.Billing {
    internal partial class InvoiceForm3 : ScannerForm {
        private async void EditOrderTags() {
            OrderTagUpdater updater = new OrderTagUpdater();
            List<InvoiceClientPatientDTO> invoices = invoiceGrid.GetRows().ToList();
            // An empty grid returns before the splash is shown or a service is created, so nothing
            // needs closing or disposing.
            if (!invoices.Any()) {
                return;
            }
            updater.invoiceIds = invoices.Select(DelegateCache.Instance.GetInvoiceRecordKey).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            updater.orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            // The service is disposed on every exit from this block, including the return when the
            // dialog is cancelled.
            using (updater.orderService) {
                using (RelationDialog dialog = new RelationDialog()) {
                    TagAccessDbRelation relation = new TagAccessDbRelation();
                    // The tag ids are read off the UI thread, while the splash is up.
                    relation.ListIds = await Task.Run(new Func<List<int>>(updater.GetOrderTags));
                    updater.tagSource = dialog.ShowBrowserForSource<TagDTO, TagEditForm>(relation, ResourceStrings.GetString2(17576), DelegateCache.Instance.SortTagsDescending, false);
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK) {
                        return;
                    }
                    await Task.Run(new Action(updater.UpdateOrderTags));
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async Task<List<int>> ResolveIdsAsync(IEnumerable<int> ids) {
            OrderConcurrencyReader reader = new OrderConcurrencyReader();
            reader.owner = this;
            // Empty input returns a new empty list without loading messages or running the reader.
            if (!ids.Any()) {
                return new List<int>();
            }
            Dictionary<int, string> lockedOrders = await LoadOrderMessagesAsync(ids);
            reader.orderIds = ids.ToList();
            if (lockedOrders.Any()) {
                IEnumerable<int> lockedIds = lockedOrders.Keys.Distinct();
                // Except also removes duplicates; for example, ids {1, 2, 2, 3} with a message for
                // 2 leave {1, 3}.
                reader.orderIds = ids.Except(lockedIds).ToList();
                ShowOrderConcurrenceAlert(lockedOrders);
            }
            // The task's own result is discarded, and the method returns reader.orderIds as it
            // stands after the call.
            await Task.Run(new Func<IEnumerable<int>>(reader.GetOrderIds));
            return reader.orderIds;
        }

        private async Task<Dictionary<int, string>> LoadOrderMessagesAsync(IEnumerable<int> ids) {
            OrderNameMapLoader loader = new OrderNameMapLoader { owner = this, ids = ids };
            return await Task.Run(new Func<Dictionary<int, string>>(loader.GetOrderNames));
        }

        /// <summary>
        /// Builds a form in Update status for one patient, then loads and binds that patient's
        /// invoices before returning it unshown.
        /// </summary>
        internal static async Task<InvoiceForm3> CreateForPatientAsync(int patientId) {
            InvoiceForm3 newForm = new InvoiceForm3();
            newForm.selectedPatientId = new int?(patientId);
            newForm.formStatus = InvoiceFormStatus.Update;
            List<InvoiceClientPatientDTO> invoices = await newForm.LoadInvoicesAsync(patientId);
            newForm.BindInvoices(invoices);
            newForm.ResetRefreshButton();
            return newForm;
        }

        /// <summary>
        /// isNew chooses which loader receives ids and forceSave, and the form is returned without
        /// being shown.
        /// </summary>
        internal static async Task<InvoiceForm3> CreateAndRunAsync(bool isNew, IEnumerable<int> ids, bool forceSave) {
            InvoiceForm3 form = new InvoiceForm3();
            if (isNew) {
                await form.LoadInvoicesVariantAsync(ids, forceSave);
            } else {
                await form.DoRefreshData(forceSave, ids);
            }
            return form;
        }
    }
}
