/*
 * Adds two actions to the invoice form: tagging the orders behind the invoices in the grid, and
 * creating per-diem invoices. It also adds helpers that narrow a set of order ids. Each action
 * takes ids from the invoices grid and runs its loading and saving through Task.Run while a splash
 * screen locks the form. The splash is closed before any modal dialog is shown. GetAndSaveOrders
 * calls BuildOrderLookupAsync first, and any id that comes back in that lookup is dropped and
 * passed to a concurrency alert before the rest are processed.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        /// <summary>
        /// Asigna etiquetas a las órdenes de las facturas seleccionadas.
        /// </summary>
        private async void EditInvoiceTags()
        {
            var context = new OrderEntryContext();
            var lstInvoices = invoices.GetRows().ToList();
            // An empty grid returns before the splash screen is shown, so no splash is left open.
            if (!lstInvoices.Any())
            {
                return;
            }

            context.IdList = lstInvoices.Select(DelegateCache.Instance.GetInvoiceLookupId).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // These using blocks dispose of the order service and the dialog on every exit,
            // including the early return when the dialog is not confirmed.
            using (context.Orders = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderService>())
            {
                using (var tagDialog = new RelationDialog())
                {
                    LIS.Express.AccessDbRelation.TagAccessDbRelation tagAccessDbRelation = new LIS.Express.AccessDbRelation.TagAccessDbRelation
                    {
                        ListIds = await Task.Run(context.LoadTags)
                    };

                    context.Context = tagDialog.ShowBrowserForSource<TagDTO, TagEditForm>(tagAccessDbRelation, ResourceStrings.GetString2(17576),
                                      DelegateCache.Instance.SortTagsByGroup, false);
                    // The splash is closed before the modal dialog opens, so the dialog is not
                    // shown while the parent form is locked.
                    SplashHelper.CloseSplash(true);
                    // Any result other than OK leaves without calling SaveTags, so no tag changes
                    // are written.
                    if (WinFormsHelpers.ShowDialogTracked(tagDialog, this) != DialogResult.OK)
                    {
                        return;
                    }

                    await Task.Run(context.SaveTags);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Obtiene los identificadores de las órdenes que no están siendo modificadas por otro usuario.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private async Task<List<int>> GetAndSaveOrders(IEnumerable<int> ids)
        {
            var context = new FilterContext { Form = this };
            // An empty id set returns an empty list without looking up order names or showing an
            // alert.
            if (!ids.Any())
            {
                return new List<int>();
            }

            var _lstOrderIdProvider = await BuildOrderLookupAsync(ids);
            context.OrderIds = ids.ToList();

            // Every id that appears as a key in the lookup counts as in use. For example, ids
            // {1,2,3} with lookup keys {2} leave OrderIds as {1,3}, and the alert is given the
            // entry for order 2.
            if (_lstOrderIdProvider.Any())
            {
                var busyIds = _lstOrderIdProvider.Keys.Distinct();
                context.OrderIds = ids.Except(busyIds).ToList();
                ShowConcurrenceAlert(_lstOrderIdProvider);
            }

            // OrderIds is narrowed before this call, so GetOrderIds works only on ids that were
            // not in the lookup.
            await Task.Run(context.GetOrderIds);
            return context.OrderIds;
        }

        /// <summary>
        /// Crea las facturas per diem de las facturas sin cargos activos.
        /// </summary>
        /// <returns></returns>
        private async Task CreatePerDiemInvoicesAsync()
        {
            var context = new PerDiemOrderFilter();
            // Only visible grid rows that pass HasNoActiveCharges supply ids, so hidden rows are
            // ignored.
            var ids = invoices.GetVisibleRows()
                      .Where(DelegateCache.Instance.HasNoActiveCharges)
                      .Select(DelegateCache.Instance.GetInvoiceRowId2)
                      .ToList();

            context.CreateConfig = await LoadPerDiemConfigAsync(ids);
            // When there is no configuration to create, the method returns before the message
            // dialog is shown.
            if (!context.CreateConfig.Any())
            {
                return;
            }

            DialogResult result = MessageDialogs.ShowMessage(Resources.CreateInvoicePerdiemAlert, ResourceStrings.GetString2(308173),
            ResourceStrings.GetString2(106295), ResourceStrings.GetString2(159609), ReviewStage.Draft, MessageBoxButtons.AbortRetryIgnore, "", this, SwitchState.On);

            switch (result)
            {
                // Abort builds the per-diem form under a splash and shows it modally. It then
                // assigns charges for the configured order ids, whatever result that form returns.
                case DialogResult.Abort:
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    var perDiemForm = await PerDiemInvoiceForm.CreateForConfigAsync(context.CreateConfig);
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(perDiemForm, this);
                    AssignCharges(context.CreateConfig.orderIds);
                    break;
                // Cancel only filters the grid to rows whose orders are in the configuration. Any
                // other result leaves the grid unchanged.
                case DialogResult.Cancel:
                    invoices.FilterRows(context.ContainsConfigOrder);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Obtiene los nombres de las órdenes indicadas.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private async Task<Dictionary<int, string>> BuildOrderLookupAsync(IEnumerable<int> ids)
        {
            // The form and ids are handed to GetOrderNames, which runs on a background thread. The
            // keys of the returned dictionary are order ids.
            var closure = new BuildLookupClosure { Form = this, OrderIds = ids };
            return await Task.Run(closure.GetOrderNames);
        }
    }
}
