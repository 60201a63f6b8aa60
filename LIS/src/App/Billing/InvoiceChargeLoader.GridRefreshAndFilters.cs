/*
 * Drives the invoice and charge grids of the billing loader form and queues order background jobs.
 * Filter pickers swap the shared chargeFilter and invoiceFilter delegates, then ask the grids to
 * refresh through InvokeOnUiThread3. The grid-summary helpers and the row styler read GridView
 * state to set labels and highlight cells. Picking invoices filters them, resets the charge grid,
 * then applies them on a pool thread and runs OnReorderCompleted afterwards. ProcessOrderStatuses
 * maps each order's job status to a Hangfire call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.System.Server.Services;
using LIS.Services.Hangfires;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        #region Private Methods

        /// <summary>
        /// Formats with the "c2" currency specifier of the current culture, so 1234.5 becomes
        /// "Total: $1,234.50" under en-US.
        /// </summary>
        private string FormatTotal(decimal value)
        {
            return "Total: " + value.ToString("c2");
        }

        /// <summary>
        /// Uses the same currency format as FormatTotal, but with the "Total IVA: " prefix.
        /// </summary>
        private string FormatCount(decimal value)
        {
            return "Total IVA: " + value.ToString("c2");
        }

        /// <summary>
        /// Reads the TotalAmount column summary from the GridView that raised the event. The
        /// summary must be a boxed decimal: unboxing null or another numeric type throws.
        /// </summary>
        private void UpdateTotalLabel(object sender)
        {
            object data = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).Columns["TotalAmount"].SummaryItem.SummaryValue;
            amountTotalLabel.Text = FormatTotal((decimal)data);
        }

        /// <summary>
        /// Reads the IvaAmount column summary, not a row count. It has the same boxed-decimal
        /// precondition as UpdateTotalLabel.
        /// </summary>
        private void UpdateCountLabel(object sender)
        {
            object ivaSummaryValue = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).Columns["IvaAmount"].SummaryItem.SummaryValue;
            countSummaryLabel.Text = FormatCount((decimal)ivaSummaryValue);
        }

        #endregion Private Methods

        #region  Event Handlers

        /// <summary>
        /// Maps the picked ChargesFilters value to a cached predicate. Any value other than All or
        /// WithPrice falls through to the active zero-price predicate.
        /// </summary>
        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            var userFilter = (ChargesFilters)e.SelectedValue;
            if (userFilter == ChargesFilters.All)
            {
                chargeFilter = DelegateCache.Instance.AcceptAllCharges;
            }
            else if (userFilter == ChargesFilters.WithPrice)
            {
                chargeFilter = DelegateCache.Instance.HasPricedActiveCharge;
            }
            else
            {
                chargeFilter = DelegateCache.Instance.IsActiveZeroPriceCharge;
            }

            // chargeFilter has already been replaced when the grid refresh is requested.
            RefreshChargeGrid();
        }

        /// <summary>
        /// Maps the picked MissingTypes value to a cached invoice predicate. A value outside the
        /// three cases leaves invoiceFilter unchanged, but the refresh and clear below still run.
        /// </summary>
        private void OnMissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            MissingTypes missingTypes = (MissingTypes)e.SelectedValue;
            switch (missingTypes)
            {
                case MissingTypes.Both:
                    invoiceFilter = DelegateCache.Instance.AcceptAllInvoices;
                    break;

                case MissingTypes.Amount:
                    invoiceFilter = DelegateCache.Instance.HasZeroAmountCharges;
                    break;

                case MissingTypes.Quantity:
                    invoiceFilter = DelegateCache.Instance.HasNoZeroAmountCharges;
                    break;
            }
            RefreshInvoiceGrid();
            // After the invoice refresh is requested, invoiceGrid is cleared and the IVA label is
            // rebuilt from the sender cast as a GridView.
            invoiceGrid.Clear();
            UpdateCountLabel(sender);
        }

        /// <summary>
        /// Paints only TotalAmount cells, and only in rows that are not selected. The cell turns
        /// yellow when the charge is Active, its Amount is exactly 0 and it has no PriceRuleId.
        /// Rows that fail any test keep the default appearance.
        /// </summary>
        private void OnRowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (e.Column.FieldName == "TotalAmount")
            {
                bool res = view.IsRowSelected(e.RowHandle);
                // The row is cast without a null check, so every row handle that reaches this
                // point must map to a ChargeClientPatientDTO.
                ChargeClientPatientDTO row = (ChargeClientPatientDTO)view.GetRow(e.RowHandle);
                if (!res)
                {
                    if (row.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Active)
                    {
                        if (row.Amount == 0m)
                        {
                            if (!row.PriceRuleId.HasValue)
                            {
                                e.Appearance.BackColor = Color.Yellow;
                            }
                        }
                    }
                }
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// Hands ClearChargeSelection to InvokeOnUiThread3 instead of calling it directly.
        /// OnChargesFilterChanged calls this after swapping the filter.
        /// </summary>
        private void RefreshChargeGrid()
        {
            InvokeOnUiThread3(ClearChargeSelection);
        }

        /// <summary>
        /// Hands ClearInvoiceAndChargeSelection to InvokeOnUiThread3. It is called after
        /// invoiceFilter changes.
        /// </summary>
        private void RefreshInvoiceGrid()
        {
            InvokeOnUiThread3(ClearInvoiceAndChargeSelection);
        }

        /// <summary>
        /// Hands DisableChargeSelection to InvokeOnUiThread3.
        /// </summary>
        private void RefreshSelectionState()
        {
            InvokeOnUiThread3(DisableChargeSelection);
        }

        /// <summary>
        /// Shows or hides four column groups of invoiceClientPatients. The first group follows
        /// secondaryVisible and enabled together. The second needs not read-only and
        /// secondaryVisible, whatever enabled is. The third needs not read-only plus the first
        /// group's condition. The last follows primaryVisible and enabled. Example: with isReadOnly
        /// false, secondaryVisible true and enabled false, only the second group shows.
        /// </summary>
        private void UpdateColumnStates(bool primaryVisible, bool secondaryVisible, bool enabled)
        {
            bool visible = secondaryVisible & enabled;
            invoiceClientPatients.SetColumnsVisibility(visible, new string[]
            {
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(337860),
                ResourceStrings.GetString2(215375),
                ResourceStrings.GetString2(337919),
                ResourceStrings.GetString2(337974),
                ResourceStrings.GetString2(338025),
                ResourceStrings.GetString2(338072)
            });
            invoiceClientPatients.SetColumnsVisibility(!isReadOnly & secondaryVisible, new string[]
            {
                ResourceStrings.GetString2(210373)
            });
            invoiceClientPatients.SetColumnsVisibility(!isReadOnly & visible, new string[]
            {
                ResourceStrings.GetString2(338386),
                ResourceStrings.GetString2(338437),
                ResourceStrings.GetString2(338474),
                ResourceStrings.GetString2(338115),
                ResourceStrings.GetString2(338160),
                ResourceStrings.GetString2(338223),
                ResourceStrings.GetString2(347704),
                ResourceStrings.GetString2(338329),
                ResourceStrings.GetString2(338513),
                ResourceStrings.GetString2(338560),
                ResourceStrings.GetString2(338599),
                ResourceStrings.GetString2(338691)
            });
            invoiceClientPatients.SetColumnsVisibility(primaryVisible & enabled, new string[]
            {
                ResourceStrings.GetString2(215330)
            });
            // This works out to isReadOnly OR visible. Read-only mode always enables Save, while
            // editable mode enables it only when the first column group is shown.
            saveButton.Enabled = (!isReadOnly & visible) ? true : isReadOnly;
        }

        private void OnInvoicesSelected(List<InvoiceClientPatientDTO> results)
        {
            // The closure is built before the empty check, so an empty result returns with nothing
            // changed.
            var closure = new InvoiceApplyClosure();
            closure.Owner = this;
            if (!results.Any())

                return;
            // Select-all on the charge grid is turned off before the background work starts.
            chargeGrid.EnableSelectAll(false);

            // Only the filtered invoices are applied, and their invoice numbers are added to
            // expandedIds.
            closure.Invoices = ApplyInvoiceFilter(results);
            expandedIds.AddRange(System.Linq.Enumerable.ToArray(closure.Invoices.Select(DelegateCache.Instance.SelectInvoiceNumber)));

            // ApplyInvoices runs on the thread pool. ContinueWith without options runs
            // OnReorderCompleted after it finishes, whether it completed or faulted.
            Task.Run(new Action(closure.ApplyInvoices))
                .ContinueWith(OnReorderCompleted);
        }

        /// <summary>
        /// Keeps only invoices for which IsStandardBillingMode returns true and selects each
        /// through the context. Selected rows for which context.IsNotExcluded is true are then
        /// deselected. The charge grid's layout is saved, all its rows are unselected, and
        /// invoiceGrid is cleared. An empty input is returned at once, with no grid changes.
        /// </summary>
        private List<InvoiceClientPatientDTO> ApplyInvoiceFilter(List<InvoiceClientPatientDTO> delegateParam)
        {
            var context = new InvoiceFilterContext();
            context.Owner = this;
            if (!delegateParam.Any())
            {
                return delegateParam;
            }

            var filteredInvoices = delegateParam.Where(DelegateCache.Instance.IsStandardBillingMode).ToList();
            filteredInvoices.ForEach(context.SelectInvoice);
            // ExcludedOrderIds is a deferred Select over filteredInvoices. It must be assigned
            // before the Where below, because ToList evaluates that query immediately.
            context.ExcludedOrderIds = filteredInvoices.Select(DelegateCache.Instance.SelectInvoiceRecordId);
            invoiceClientPatients.GetSelectedRows3()
                                 .Where(context.IsNotExcluded)
                                 .ToList()
                                 .ForEach(context.DeselectInvoice);

            // The layout is saved before the charge rows are unselected.
            chargeGrid.SaveLayout(false);
            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();
            return filteredInvoices;
        }

        /// <summary>
        /// Parses each order's JobStatus string into OrderRequisitionStatus and acts per status.
        /// Statuses other than Registered, Preliquidated and Liquitated are skipped. Connection
        /// strings are looked up again for each order.
        /// </summary>
        private void ProcessOrderStatuses(List<InvoiceClientPatientDTO> charges)
        {
            foreach (var charge in charges)
            {
                switch (EnumHelper.StringToValue<OrderRequisitionStatus>(charge.JobStatus))
                {
                    case OrderRequisitionStatus.Registered:
                    {
                        // If a job already exists for this order it is processed. Otherwise a
                        // creation job and a billing job are enqueued together.
                        if (HangfireBackgroundService.ExistOrderJob(charge.Id))
                        {
                            HangfireBackgroundService.ProcessOrders(new[] { charge.Id });
                        }
                        else
                        {
                            // The OrderService is created through the provider service and
                            // disposed by the using block once the job is enqueued.
                            using (var orderService = GlobalConfiguration.Current.Services
                                                                         .Get<IProviderService>().Create<OrderService>())
                            {
                                var orderMainTabDto = orderService.GetMainTabDTO(charge.Id);
                                // A new order job is built with IsUpdate false. CreateDocument
                                // comes from the general automatic-document setting and UserId
                                // from the current user.
                                var parameter = new OrderCreationParameter
                                                {
                                                    Id = charge.Id,
                                                    LISConnectionString =
                                                        ProfileService
                                                            .Instance
                                                            .GetSqlConnection(ResourceStrings.GetString2(133863))
                                                            .ConnectionString,
                                                    HangfireConnectionString =
                                                        ProfileService
                                                            .Instance
                                                            .GetSqlConnection(ResourceStrings.GetString2(259044))
                                                            .ConnectionString,
                                                    OrderMainTab = orderMainTabDto,
                                                    IsUpdate = false,
                                                    CreateDocument =
                                                        SettingsStore.GetGeneralSetting()
                                                                     .CreateAutomaticOrderDocuments,
                                                    UserId = UserAuthenticator.CurrentUserId
                                                };
                                // The billing parameter carries the header billing status read
                                // from the same main-tab DTO.
                                var orderBillingParam = new OrderBillingParameter
                                                        {
                                                            Id = charge.Id,
                                                            LISConnectionString =
                                                                ProfileService
                                                                    .Instance.
                                                                    GetSqlConnection(ResourceStrings.GetString2(133863)).
                                                                    ConnectionString,
                                                            HangfireConnectionString =
                                                                ProfileService
                                                                    .Instance
                                                                    .GetSqlConnection(ResourceStrings.GetString2(259044))
                                                                    .ConnectionString,
                                                            HeaderBillingStatus =
                                                                orderMainTabDto.BillingStatus
                                                        };
                                HangfireBackgroundService
                                    .EnqueueOrderJob(parameter, orderBillingParam);
                            }
                        }

                        break;
                    }

                    case OrderRequisitionStatus.Preliquidated:
                    {
                        // This mirrors the Registered case, but a missing job gets only a billing
                        // job.
                        if (HangfireBackgroundService.ExistOrderJob(charge.Id))
                        {
                            HangfireBackgroundService
                                .ProcessOrders(new[] { charge.Id });
                        }
                        else
                        {
                            var parameter = new OrderBillingParameter
                                            {
                                                Id = charge.Id,
                                                LISConnectionString =
                                                    ProfileService
                                                        .Instance.
                                                        GetSqlConnection(ResourceStrings.GetString2(133863)).
                                                        ConnectionString,
                                                HangfireConnectionString =
                                                    ProfileService
                                                        .Instance
                                                        .GetSqlConnection(ResourceStrings.GetString2(259044))
                                                        .ConnectionString,
                                            };
                            HangfireBackgroundService
                                .EnqueueOrderBillingJob(parameter);
                        }

                        break;
                    }

                    case OrderRequisitionStatus.Liquitated:
                    {
                        #region Hangfire

                        // A liquidated order never checks for an existing job; a billing job is
                        // enqueued every time.
                        var parameter = new OrderBillingParameter
                                        {
                                            Id = charge.Id,
                                            LISConnectionString =
                                                ProfileService
                                                    .Instance.
                                                    GetSqlConnection(ResourceStrings.GetString2(133863)).
                                                    ConnectionString,
                                            HangfireConnectionString =
                                                ProfileService
                                                    .Instance
                                                    .GetSqlConnection(ResourceStrings.GetString2(259044))
                                                    .ConnectionString,
                                        };

                        // The Boolean result of the enqueue call is stored but not read before the
                        // break.
                        Boolean Error = HangfireBackgroundService
                                    .EnqueueOrderBillingJob(parameter);

                        #endregion

                        break;
                    }
                }
            }
        }
    }
}
