/*
 * Narrows the invoice grid's order rows and their charges, keeps the grid selection in step with
 * the narrowed rows, queues background order jobs based on each row's job status, and marks empty
 * required cells. Two predicate fields are shared across these methods: invoiceFilter and
 * chargeFilter. The filter-change handlers set them and then run the matching clear routine on the
 * UI thread through InvokeOnUiThread3. FilterInvoices reads both fields to pick rows and attach
 * charges. UpdateButtonStates turns selection flags into column visibility and the action button's
 * enabled state.
 */
using AutoMapper;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using LIS.Express.Core;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Billing;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.System.Server.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LIS.Services.Hangfires;
using LIS.Express.Forms.Billing.Enums;


namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        private List<InvoiceClientPatientDTO> FilterInvoices(List<InvoiceClientPatientDTO> data)
        {
            // An empty list is returned at once, so no service is created and the grid selection,
            // layout and charge grid are left as they were.
            if (!data.Any())
                return data;

            // Enumerable.Where throws on a null predicate, so invoiceFilter must already be set
            // when this runs; chargeFilter, by contrast, is checked for null below.
            var filteredDataCollection = data
                .Where(invoiceFilter)
                .ToList();
            // The rows are orders: their charges are read as the pending-order pass reads them
            // (InvoicePatientService.GetChargesByOrderIds), already typed by test or procedure.
            using (var invoicePatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            filteredDataCollection.ForEach(w =>
            {
                // The service is called once per surviving row with a one-element id list, and
                // each returned entry's Value collection is flattened into a single list of
                // charges for that row.
                var chargesinBill = invoicePatientService.GetChargesByOrderIds(new List<int> { w.Id }).SelectMany(x => x.Value).ToList();
                // A null chargeFilter keeps every charge; otherwise only charges passing the
                // predicate are attached.
                foreach (var charge in chargeFilter is null ? chargesinBill : chargesinBill.Where(chargeFilter))
                {
                    // Charges are appended to the row's Charges collection, so anything the row
                    // already held stays alongside the new entries.
                    w.Charges.Add(charge);
                }
            });
            // selectedIds is a deferred query over the filtered list, re-enumerated on each
            // Contains call below.
            var selectedIds = filteredDataCollection.Select(w => w.Id);
            // Grid rows that are selected but no longer pass the filter are unselected one by one.
            // For example, if rows 5 and 8 are selected and only 5 survives, row 8 is found by
            // FindRow and unselected.
            fieldAccess.GetSelectedRows3()
                .Where(w => !selectedIds.Contains(w.Id))
                .ToList()
                .ForEach(w => fieldAccess.GetGridView().UnselectRow(fieldAccess.GetGridView().FindRow(w)));
            // The layout is saved before the selection is dropped and the charge grid is emptied,
            // so the caller receives the filtered rows with no selection and no charges shown.
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();

            return filteredDataCollection;
        }

        /// <summary>
        /// Each row's JobStatus string is parsed into OrderRequisitionStatus; statuses other than
        /// Save, Finalized and Billed fall through the switch and queue nothing.
        /// </summary>
        private void ProcessOrderJobs(List<InvoiceClientPatientDTO> data)
        {
            foreach (var item in data)
            {
                switch(EnumHelper.StringToValue<OrderRequisitionStatus>(item.JobStatus))
                {
                    case OrderRequisitionStatus.Save:
                        // When a job already exists for the order, it is processed by id instead
                        // of queuing new work.
                        if(HangfireBackgroundService.ExistOrderJob(item.Id))
                        {
                            HangfireBackgroundService.ProcessOrders(new[] { item.Id });
                        }
                        else
                        {
                            using (var orderService = GlobalConfiguration.Current.Services
                                .Get<IProviderService>().Create<OrderService>())
                            {
                                // The main tab is loaded first because its BillingStatus becomes
                                // HeaderBillingStatus in the billing parameters below.
                                var orderMainTab = orderService.GetMainTabDTO(item.Id);
                                // Both parameter objects read the same two named connections, so
                                // the creation and billing jobs point at the same databases.
                                var orderCreationJobData = new OrderCreationParameter
                                {
                                    Id = item.Id,
                                    LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                    HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                                    OrderMainTab = orderMainTab,
                                    IsUpdate = false,
                                    CreateDocument = SettingsStore.GetGeneralSetting().CreateAutomaticOrderDocuments,
                                    UserId = UserAuthenticator.CurrentUserId
                                };

                                var orderBillingJobData = new OrderBillingParameter
                                {
                                    Id = item.Id,
                                    LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                    HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                                    HeaderBillingStatus = orderMainTab.BillingStatus
                                };
                                // Creation and billing parameters are enqueued together in one
                                // call, unlike the Finalized and Billed branches, which enqueue
                                // billing alone.
                                var jobCreated = HangfireBackgroundService.EnqueueOrderJob(orderCreationJobData, orderBillingJobData);
                            }
                        }
                        break;
                    // Finalized orders already exist, so only a billing job is enqueued when no
                    // job is found.
                    case OrderRequisitionStatus.Finalized:
                        if (HangfireBackgroundService.ExistOrderJob(item.Id))
                        {
                            HangfireBackgroundService.ProcessOrders(new[] { item.Id });
                        }
                        else
                        {
                            var jobCreated = HangfireBackgroundService.EnqueueOrderBillingJob(new OrderBillingParameter
                            {
                                Id = item.Id,
                                LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                            });
                        }
                        break;
                    // Billed orders get a billing job without checking ExistOrderJob first, so
                    // every call queues another one.
                    case OrderRequisitionStatus.Billed:
                        var jobCreated1 = HangfireBackgroundService.EnqueueOrderBillingJob(new OrderBillingParameter
                        {
                            Id = item.Id,
                            LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                            HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                        });
                        break;
                }
            }
        }
        
        /// <summary>
        /// Row-cell style handler: for four required columns, a cell in an unselected row whose
        /// value is null or converts to an empty string is painted yellow. Selected rows keep the
        /// grid's selection appearance.
        /// </summary>
        private void ColorEmptyRequiredCells(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // The cast uses as, so this handler relies on being attached to a GridView's style
            // event.
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.Column.FieldName == ResourceStrings.GetString2(160717))
            {
                bool rowSelected = view.IsRowSelected(e.RowHandle);
                object fieldValue = view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(160717));
                if (!rowSelected) // Evaluate the out conditions only if the row is not selected.
                {
                    if (fieldValue == null || string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
            if (e.Column.FieldName == ResourceStrings.GetString2(285799))
            {
                bool rowSelected = view.IsRowSelected(e.RowHandle);
                object fieldValue = view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(285799));
                if (!rowSelected) // Evaluate the out conditions only if the row is not selected.
                {
                    if (fieldValue == null || string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
            if (e.Column.FieldName == ResourceStrings.GetString2(285700))
            {
                bool rowSelected = view.IsRowSelected(e.RowHandle);
                object fieldValue = view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(285700));
                if (!rowSelected) // Evaluate the out conditions only if the row is not selected.
                {
                    if (fieldValue == null || string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
            if (e.Column.FieldName == ResourceStrings.GetString2(337845))
            {
                bool rowSelected = view.IsRowSelected(e.RowHandle);
                object fieldValue = view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(337845));
                if (!rowSelected) // Evaluate the out conditions only if the row is not selected.
                {
                    if (fieldValue == null || string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
        }
        
        /// <summary>
        /// Maps the chosen ChargesFilters value to a cached predicate; any value other than
        /// WithoutPrice or WithPrice falls back to AcceptCharge. The chosen predicate is then
        /// applied through ApplyChargeFilter.
        /// </summary>
        private void OnChargesFilterChanged(object arg1, SelectedValueEventArgs arg2)
        {
            var value = (ChargesFilters)arg2.SelectedValue;
            if (value == ChargesFilters.WithoutPrice)
            {
                chargeFilter = DelegateCache.Instance.IsAuthorizedChargeWithoutPrice;
            }
            else if (value == ChargesFilters.WithPrice)
            {
                chargeFilter = DelegateCache.Instance.IsAuthorizedChargeWithPrice;
            }
            else
            {
                chargeFilter = DelegateCache.Instance.AcceptCharge;
            }
            ApplyChargeFilter();

        }

        /// <summary>
        /// ClearChargeFilter is marshalled to the UI thread because it touches grid controls.
        /// </summary>
        private void ApplyChargeFilter()
        {
            InvokeOnUiThread3(new Action(ClearChargeFilter));
        }

        /// <summary>
        /// Sets invoiceFilter from the chosen MissingTypes value; a value matching none of the
        /// cases leaves the previous predicate in place.
        /// </summary>
        private void OnMissingTypeChanged(object arg1, SelectedValueEventArgs arg2)
        {
            switch ((MissingTypes)arg2.SelectedValue)
            {
                case MissingTypes.Missing:
                    // Both amounts must be positive. For example, CurrentBalance 20 with SubTotal
                    // 0 is excluded, and CurrentBalance 0 with SubTotal 50 is also excluded.
                    invoiceFilter = w => w.CurrentBalance > 0 && w.SubTotal > 0;
                    break;
                case MissingTypes.Unfixable:
                    invoiceFilter = DelegateCache.Instance.IsIncompleteInvoice;
                    break;
                case MissingTypes.Untreated:
                    invoiceFilter = DelegateCache.Instance.IsJobPending;
                    break;
            }

            // After the rows are refiltered, the charge grid is emptied and the balance is
            // recomputed, with the sender passed through to UpdateBalance.
            ApplyInvoiceFilter();
            chargeGrid.Clear();
            UpdateBalance(arg1);
        }

        private void ApplyInvoiceFilter()
        {
            InvokeOnUiThread3(new Action(ClearInvoiceFilter));
        }

        /// <summary>
        /// Forwards the row-selected event to OnRowSelected with a false flag, passing the sender
        /// as both the first and last argument.
        /// </summary>
        private async void OnRowSelected2(object arg1, RowselectedEventArgs arg2)
        {
            // The invoice grid selection is handled by the row-selected handler in
            // InvoiceBatchProcessor.RowSelection.cs (button states, charge reload and balance).
            OnRowSelected(arg1, false, arg2, arg1);
        }

        /// <summary>
        /// Three column groups are switched independently. The first shows whenever anything is
        /// selected. The large group needs a selection that is also eligible. The last needs a
        /// single eligible selection.
        /// </summary>
        private void UpdateButtonStates(bool isSingleSelection, bool hasSelection, bool isEligible)
        {
            // Non-short-circuit & on two bools gives the same result as &&. For example,
            // hasSelection true and isEligible false shows only the first group and disables the
            // action button.
            var canProcess = hasSelection & isEligible;
            fieldAccess.SetColumnsVisibility(hasSelection, new[]
            {
                ResourceStrings.GetString2(210373)
            });
            fieldAccess.SetColumnsVisibility(canProcess, new[]
            {
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(337860),
                ResourceStrings.GetString2(215375),
                ResourceStrings.GetString2(337919),
                ResourceStrings.GetString2(337974),
                ResourceStrings.GetString2(338025),
                ResourceStrings.GetString2(338072),
                ResourceStrings.GetString2(338386),
                ResourceStrings.GetString2(338437),
                ResourceStrings.GetString2(338474),
                ResourceStrings.GetString2(338115),
                ResourceStrings.GetString2(338160),
                ResourceStrings.GetString2(338223),
                ResourceStrings.GetString2(338278),
                ResourceStrings.GetString2(338329),
                ResourceStrings.GetString2(338513)
            });
            // A multi-row eligible selection shows the large group but hides this column, which
            // appears only for a single eligible row.
            fieldAccess.SetColumnsVisibility(isSingleSelection & isEligible, new[]
            {
                ResourceStrings.GetString2(215330)
            });
            actionButton.Enabled = canProcess;
        }

    }
}
