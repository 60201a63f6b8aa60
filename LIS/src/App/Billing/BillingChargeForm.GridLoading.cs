/*
 * Keeps the billing form's invoice and charge grids up to date and starts background order and
 * billing jobs for the loaded invoices. The charge filter and the invoice filter are delegates,
 * created once and cached in DelegateCache, then stored in the chargeFilter and invoiceFilter
 * fields by the selector handlers. Those fields are read whenever the grids are rebound. When a
 * row is selected, the invoices of the selected orders are reloaded from InvoiceClientService, the
 * missing grid is refreshed, and the charges of the selected invoices are bound to the charge
 * list. A full reload reads invoices for the current row ids, keeps the billable ones, rebinds and
 * reselects rows, and then sends each invoice to the Hangfire service according to its job status.
 */
using LIS.Express.Forms.Billing.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using LIS.Express;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.System.Server.Services;
using HtmlAgilityPack;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        /// <summary>
        /// Returns only the billable invoices and removes from the grid selection any selected row
        /// whose id is not among them. It also clears the grid selection and the charge grid. An
        /// empty input list is returned at once and leaves the grids untouched.
        /// </summary>
        private List<InvoiceClientPatientDTO> TakeSelectedInvoices(List<InvoiceClientPatientDTO> invoices)
        {
            FilterClosure closure = new FilterClosure();
            closure.Owner = this;
            if (!invoices.Any())
                return invoices;
            // The delegate is built on first use, kept in DelegateCache, and reused on later
            // calls.
            var billable = DelegateCache.InvoiceFilterD ?? (DelegateCache.InvoiceFilterD = new Func<InvoiceClientPatientDTO, bool>(DelegateCache.Instance.IsBillableInvoice));
            var selected = invoices.Where(billable).ToList();
            selected.ForEach(closure.AddSelectedInvoice);
            // ExcludedIds holds a deferred Select over selected, so it is evaluated each time
            // IsNotExcluded enumerates it.
            closure.ExcludedIds = selected.Select(DelegateCache.InvoiceIntSelectorC ?? (DelegateCache.InvoiceIntSelectorC = new Func<InvoiceClientPatientDTO, int>(DelegateCache.Instance.GetInvoiceIdForLookup)));
            // ToList materializes the rows to remove before ForEach runs, so removing selections
            // does not change the sequence being walked.
            invoiceSource.GetSelectedRows3().Where(closure.IsNotExcluded).ToList().ForEach(closure.RemoveSelectedInvoice);
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
            // The charge grid is cleared because the invoices whose charges it showed are no
            // longer selected.
            chargeGrid.Clear();
            return selected;
        }

        /// <summary>
        /// For each invoice, parses JobStatus into OrderRequisitionStatus and picks an action.
        /// Created queues a full order job, InProgress queues a billing job, and Billed always
        /// queues a billing job. For Created and InProgress, an invoice whose order job already
        /// exists is only passed to ProcessOrders. Any other status does nothing.
        /// </summary>
        private void DispatchOrderJobs(List<InvoiceClientPatientDTO> invoices)
        {
            foreach (var invoice in invoices)
                switch (EnumHelper.StringToValue<OrderRequisitionStatus>(invoice.JobStatus))
                {
                    case OrderRequisitionStatus.Created:
                        if (LIS.Services.Hangfires.HangfireBackgroundService.ExistOrderJob(invoice.Id))
                            LIS.Services.Hangfires.HangfireBackgroundService.ProcessOrders(new[] { invoice.Id });
                        else
                            using (MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>())
                            {
                                // The main tab DTO provides the order data for the job and the
                                // header billing status for the billing parameter.
                                OrderMainTabDTO orderMainTab = service.GetMainTabDTO(invoice.Id);
                                var param = new MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders.OrderCreationParameter { Id = invoice.Id };
                                // Both connection strings are read from the profile service by
                                // resource key, and the same two keys are used for every job
                                // parameter in this method.
                                param.LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString;
                                param.HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString;
                                param.OrderMainTab = orderMainTab;
                                // IsUpdate is false because this branch runs only when no order
                                // job exists for the id.
                                param.IsUpdate = false;
                                param.CreateDocument = SettingsStore.GetGeneralSetting().CreateAutomaticOrderDocuments;
                                param.UserId = UserAuthenticator.CurrentUserId;
                                var billingParameter = new MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders.OrderBillingParameter
                                {
                                    Id = invoice.Id,
                                    LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                    HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                                    HeaderBillingStatus = orderMainTab.BillingStatus
                                };
                                // The creation and billing parameters are enqueued together as one
                                // order job.
                                LIS.Services.Hangfires.HangfireBackgroundService.EnqueueOrderJob(param, billingParameter);
                            }
                        break;
                    case OrderRequisitionStatus.InProgress:
                        if (LIS.Services.Hangfires.HangfireBackgroundService.ExistOrderJob(invoice.Id))
                            LIS.Services.Hangfires.HangfireBackgroundService.ProcessOrders(new[] { invoice.Id });
                        else
                        {
                            // No order job exists here, so only the billing step is queued,
                            // without a main tab or header billing status.
                            LIS.Services.Hangfires.HangfireBackgroundService.EnqueueOrderBillingJob(new MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders.OrderBillingParameter
                            {
                                Id = invoice.Id,
                                LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                            });
                        }
                        break;
                    case OrderRequisitionStatus.Billed:
                        LIS.Services.Hangfires.HangfireBackgroundService.EnqueueOrderBillingJob(new MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders.OrderBillingParameter
                        {
                            Id = invoice.Id,
                            LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                            HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                        });
                        break;
                }
        }

        /// <summary>
        /// Any filter value other than All or WithPrice falls through to the free-charge filter.
        /// </summary>
        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            var chargeFilters = (ChargesFilters)e.SelectedValue;
            if (chargeFilters == ChargesFilters.All)
                chargeFilter = DelegateCache.ChargeFilterA ?? (DelegateCache.ChargeFilterA = new Func<ChargeClientPatientDTO, bool>(DelegateCache.Instance.IsChargeAccepted));
            else if (chargeFilters == ChargesFilters.WithPrice)
                chargeFilter = DelegateCache.ChargeFilterB ?? (DelegateCache.ChargeFilterB = new Func<ChargeClientPatientDTO, bool>(DelegateCache.Instance.IsChargeBillable));
            else
                chargeFilter = DelegateCache.ChargeFilterC ?? (DelegateCache.ChargeFilterC = new Func<ChargeClientPatientDTO, bool>(DelegateCache.Instance.IsChargeFree));
            // The grid is rebuilt so the newly chosen filter takes effect.
            RefreshChargesGrid();
        }

        private void RefreshChargesGrid()
        {
            // ResetChargeSelection is passed to InvokeOnUiThread3 rather than called directly.
            InvokeOnUiThread3(ResetChargeSelection);
        }

        private void OnMissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            // A value outside the three cases leaves invoiceFilter unchanged, but the grid is
            // still refreshed and the charges are still cleared.
            switch ((MissingTypes)e.SelectedValue)
            {
                case MissingTypes.NoHmoMemberID:
                    invoiceFilter = DelegateCache.InvoiceFilterE ?? (DelegateCache.InvoiceFilterE = new Func<InvoiceClientPatientDTO, bool>(DelegateCache.Instance.IsInvoiceAccepted));
                    break;
                case MissingTypes.NoClientICD:
                    invoiceFilter = DelegateCache.InvoiceFilterF ?? (DelegateCache.InvoiceFilterF = new Func<InvoiceClientPatientDTO, bool>(DelegateCache.Instance.HasFreeChargeOrNoCharges));
                    break;
                case MissingTypes.NoClientCPT:
                    invoiceFilter = DelegateCache.InvoiceFilterG ?? (DelegateCache.InvoiceFilterG = new Func<InvoiceClientPatientDTO, bool>(DelegateCache.Instance.HasNoFreeCharges));
                    break;
            }
            RefreshMissingGrid();
            // The charges are cleared because the invoice selection may change under the new
            // filter.
            chargeGrid.Clear();
            UpdateSubtotalLabel(sender);
        }

        private void RefreshMissingGrid()
        {
            InvokeOnUiThread3(ResetInvoiceSelection);
        }

        /// <summary>
        /// This handler is async void, so an exception thrown after the await cannot be observed by
        /// the caller. After ConfigureAwait(false), the following lines are not tied to the
        /// caller's context.
        /// </summary>
        private async void OnGridRowSelected(object sender, RowselectedEventArgs e)
        {
            await ProcessOrderIdsAsync(invoiceGrid.SelectedEntityIds).ConfigureAwait(false);
            invoiceGrid.RefreshRows();
            // LoadChargesFromInvoicesAsync contains no await, so it runs to completion before this
            // handler returns, even though its Task is not awaited.
            LoadChargesFromInvoicesAsync();
        }

        private void UpdateButtonStates(bool primaryVisible, bool detailsVisible, bool editable)
        {
            var columnsVisible = detailsVisible & editable;
            invoiceSource.SetColumnsVisibility(detailsVisible, new[] { ResourceStrings.GetString2(210373) });
            invoiceSource.SetColumnsVisibility(columnsVisible, new[] { ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210307), ResourceStrings.GetString2(337860), ResourceStrings.GetString2(215375), ResourceStrings.GetString2(337919), ResourceStrings.GetString2(337974), ResourceStrings.GetString2(338025), ResourceStrings.GetString2(338072), ResourceStrings.GetString2(338386), ResourceStrings.GetString2(338437), ResourceStrings.GetString2(338474), ResourceStrings.GetString2(338115), ResourceStrings.GetString2(338160), ResourceStrings.GetString2(338223), ResourceStrings.GetString2(338278), ResourceStrings.GetString2(338329), ResourceStrings.GetString2(338513) });
            invoiceSource.SetColumnsVisibility(primaryVisible & editable, new[] { ResourceStrings.GetString2(215330) });
            chargesActionButton.Enabled = columnsVisible;
        }

        /// <summary>
        /// Flattens the charges of every invoice that has any into a single list, binds it, applies
        /// the current chargeFilter, and sorts by charge status.
        /// </summary>
        private void LoadChargesFromInvoices(IEnumerable<InvoiceClientPatientDTO> invoices)
        {
            var hasCharges = DelegateCache.InvoiceFilterI ?? (DelegateCache.InvoiceFilterI = new Func<InvoiceClientPatientDTO, bool>(DelegateCache.Instance.HasCharges));
            var charges = invoices.Where(hasCharges).SelectMany(DelegateCache.InvoiceChargesSelector ?? (DelegateCache.InvoiceChargesSelector = new Func<InvoiceClientPatientDTO, IEnumerable<ChargeClientPatientDTO>>(DelegateCache.Instance.GetCharges2))).ToList();
            chargeList.BindRows(charges);
            chargeList.AddFilters(new[] { chargeFilter });
            // The column path is taken from the lambda, so renaming Status keeps the sort in step.
            var sortColumn = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(charge => charge.Status);
            var status = EnumHelper.StringToValue<BillingChargeStatus>(ResourceStrings.GetString2(265731)).ToString().ToUpper();
            // The sort expression is built by joining resource text around the column path and the
            // upper-cased status name.
            var sortExpression = ResourceStrings.GetString2(263271) + sortColumn + ResourceStrings.GetString2(338740) + status + ResourceStrings.GetString2(329880);
            chargeList.SortBy(sortColumn, sortExpression);
            chargeGrid.SaveLayout(false);
            chargeGrid.UnSelectAllRow();
        }

        /// <summary>
        /// Reads the selected invoice rows and either clears the charge grid when there are none or
        /// rebinds and resets the charge selection. The reload parameter is not read.
        /// </summary>
        private async Task LoadChargesFromInvoicesAsync(bool reload = false)
        {
            InvokeOnUiThread3(() => RefreshMissingGrid());
            var invoices = invoiceSource.GetSelectedRows3().ToList();
            if (invoices.Count == 0)
                chargeGrid.Clear();
            else
            {
                LoadChargesFromInvoices(invoices);
                ResetChargeSelection();
            }
        }

        /// <summary>
        /// Reloads every invoice currently in the grid and rebinds the rows. Dispatching jobs comes
        /// after binding, so the grid already shows the new rows when the jobs are queued.
        /// </summary>
        private async void ReloadGridAsync()
        {
            InvokeOnUiThread3(() => BeginReload());
            // The current row ids are captured before loading and serve as the load criteria.
            var criteria = invoiceSource.GetRowIds().ToList();
            var invoices = await LoadInvoicesAsync(criteria).ConfigureAwait(false);
            // Only billable invoices are kept, and the old selection is adjusted before the rows
            // are replaced.
            invoices = TakeSelectedInvoices(invoices);
            // Rows matching the filter are marked (selected) once the new rows are bound.
            invoiceSource.BindRows(new BindingList<InvoiceClientPatientDTO>(invoices));
            // Selection works by id, so every invoice that passes invoiceFilter is selected after
            // binding.
            invoiceSource.SelectRows(invoices.Where(invoiceFilter).Select(i => i.Id).ToList());
            invoiceSource.RefreshView();
            if (invoices.Count > 0)
                DispatchOrderJobs(invoices);
            // The charge selection is reset last, after the invoice rows and selection are final.
            ResetChargeSelection();
        }

        /// <summary>
        /// Reloads the invoices of the given orders from the invoice service and puts them in
        /// place of their rows, so billing status and charges show the stored state.
        /// </summary>
        private async Task ReloadOrderBillingAsync(IEnumerable<int> orderIds)
        {
            // OrderIds is materialized once, so the empty check, the loader and the row predicate
            // all see the same ids.
            var loader = new InvoiceLoader { OrderIds = orderIds.ToList() };
            if (!loader.OrderIds.Any())
                return;
            List<InvoiceClientPatientDTO> invoices;
            // The await sits inside the using block, so the service is disposed only after
            // LoadInvoices has finished on the pool thread.
            using (loader.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
            {
                invoices = await Task.Run(() => loader.LoadInvoices()).ConfigureAwait(false);
            }
            // The row changes are passed to InvokeOnUiThread3 because the continuation after
            // ConfigureAwait(false) may be on a pool thread.
            InvokeOnUiThread3(() =>
            {
                // FilterRows is applied to rows whose id is in the reloaded set before AddRange
                // adds the new invoices. Contains is a list scan, so each row costs one pass over
                // the ids.
                invoiceSource.FilterRows(invoice => loader.OrderIds.Contains(invoice.Id));
                invoiceSource.AddRange(invoices);
            });
        }

        /// <summary>
        /// Reloads the given orders and then refreshes the missing grid, which also goes through
        /// InvokeOnUiThread3.
        /// </summary>
        private async Task ProcessOrderIdsAsync(IEnumerable<int> orderIds)
        {
            await ReloadOrderBillingAsync(orderIds).ConfigureAwait(false);
            RefreshMissingGrid();
        }
    }
}
