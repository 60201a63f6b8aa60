/*
 * Processes selected patient invoices, dispatches order jobs, highlights empty grid cells, applies
 * filters and sets button visibility for the patient invoicing form. ProcessInvoices passes the
 * selection through FilterChargeableInvoices, which keeps only checked invoices and clears the UI
 * selection and the charge grid. It then records their ChargeIds in pendingOrderIds before
 * SaveInvoiceList runs on a pool thread, with OnReorderCompleted as its continuation.
 * DispatchOrderJobs picks a Hangfire action for each order from its JobStatus. The filter handlers
 * replace the chargeFilter and invoiceFilter predicates held by the form, then refresh through
 * InvokeOnUiThread3, while UpdateButtonState derives visibility and confirmButton state from three
 * flags and the form's isBusy field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.System.Server.Services;
using MIVITIX.Core.BusinessLogic.Utils;
using LIS.Services.Hangfires;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        /// <summary>
        /// Procesa las facturas seleccionadas y las envía a procesar en segundo plano
        /// </summary>
        /// <param name="transactionsSelected">Listado de las facturas seleccionadas</param>
        private void ProcessInvoices(List<InvoiceClientPatientDTO> transactionsSelected)
        {
            // An empty selection returns before select-all is disabled or any background work
            // starts, so the grid is left untouched.
            if (!transactionsSelected.Any())
            {
                return;
            }

            // Select-all is switched off before the background save begins, and this method does
            // not switch it back on.
            invoiceGrid.EnableSelectAll(false);

            // Filtering runs on the calling thread because it changes grid state; only the checked
            // invoices it returns go on to the save.
            var copyListTransactionsApprove = FilterChargeableInvoices(transactionsSelected);
            // The ChargeIds are added before the task starts, so pendingOrderIds already lists
            // them while SaveInvoiceList runs.
            pendingOrderIds.AddRange( copyListTransactionsApprove.Select(x => x.ChargeId).ToArray());
            // SaveInvoiceList runs on a thread-pool thread, and ContinueWith calls
            // OnReorderCompleted when the task finishes, whether it completed, faulted or was
            // cancelled, because no continuation options are passed; this method returns before
            // the save finishes.
            var t = Task.Run(() => SaveInvoiceList(copyListTransactionsApprove)).ContinueWith(OnReorderCompleted);
        }

        /// <summary>
        /// Filtra las facturas seleccionadas y limpia la selección de la interfaz de usuario
        /// </summary>
        /// <param name="transactionsSelected">Facturas seleccionadas</param>
        private List<InvoiceClientPatientDTO> FilterChargeableInvoices(List<InvoiceClientPatientDTO> transactionsSelected)
        {
            // With an empty list the same instance is returned, and the grid selection and charge
            // grid stay as they are.
            if (!transactionsSelected.Any())
            {
                return transactionsSelected;
            }

            // Only invoices whose IsChecked is true are kept; for example, of three selected
            // invoices with one unchecked, two are returned and processed.
            var transactionsReject = transactionsSelected.Where(e => e.IsChecked).ToList();

            // Each checked invoice goes through AddInvoiceIdIfAbsent before the grid rows are
            // reset.
            transactionsReject.ForEach(AddInvoiceIdIfAbsent);

            // ids is a deferred query over the checked list and is not materialised, so each
            // enumeration re-reads that list.
            var ids = transactionsReject.Select(e => e.ChargeId);

            // Rows from GetSelectedRows3 are tested against the checked ChargeIds with
            // IsNotExcluded, and each match goes to RemoveAndResetStatus; ToList copies the
            // matches first, so the handler works on a fixed snapshot rather than on the live
            // enumeration.
            invoiceActions.GetSelectedRows3().Where(e => IsNotExcluded(e, ids)).ToList().ForEach(RemoveAndResetStatus);

            // The row selection is cleared only after the selected rows have been read in the
            // previous step.
            invoiceGrid.UnSelectAllRow();

            invoiceGrid.UnSelectAllRow();

            // The charge grid is emptied along with the invoice selection.
            chargeGrid.Clear();

            // The result holds only the checked invoices, in their original order.
            return transactionsReject;
        }

        /// <summary>
        /// Procesa las Órdenes Seleccionadas
        /// </summary>
        /// <param name="ordersApprovedSelecteds">Ordenes Seleccionadas</param>
        private void DispatchOrderJobs(List<InvoiceClientPatientDTO> ordersApprovedSelecteds)
        {
            // Orders are dispatched one at a time, so an exception from any Hangfire or service
            // call ends the loop and later orders are not dispatched.
            foreach (var itemOrden in ordersApprovedSelecteds)
            {
                // JobStatus is a string parsed to OrderRequisitionStatus; a status other than
                // SavedOrder, SuccessOrder or BillingDone matches no case, and the order is
                // skipped.
                switch (EnumHelper.StringToValue<OrderRequisitionStatus>(itemOrden.JobStatus))
                {
                    case OrderRequisitionStatus.SavedOrder:
                        {

                            // When a job already exists for the order, it is passed to
                            // ProcessOrders and no new parameters are built.
                            if (HangfireBackgroundService.ExistOrderJob(itemOrden.Id))
                            {
                                HangfireBackgroundService.ProcessOrders(new[] { itemOrden.Id });
                            }
                            else
                            {
                                // The OrderService created here is disposed by the using block
                                // after the job is enqueued.
                                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                                {
                                    // The main tab is loaded so that the creation parameter
                                    // carries it and the billing parameter carries its
                                    // BillingStatus.
                                    OrderMainTabDTO orderMainTabDTO = orderService.GetMainTabDTO(itemOrden.Id);

                                    OrderCreationParameter orderCreationParameter = new OrderCreationParameter()
                                    {
                                        Id = itemOrden.Id,
                                    };
                                    // Both connection strings come from ProfileService by resource
                                    // key, and the same two keys feed every parameter object in
                                    // this method.
                                    orderCreationParameter.LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString;
                                    orderCreationParameter.HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString;
                                    orderCreationParameter.OrderMainTab = orderMainTabDTO;
                                    orderCreationParameter.IsUpdate = false;
                                    // CreateDocument follows the CreateAutomaticOrderDocuments
                                    // general setting as read at dispatch time.
                                    orderCreationParameter.CreateDocument = SettingsStore.GetGeneralSetting().CreateAutomaticOrderDocuments;
                                    orderCreationParameter.UserId = UserAuthenticator.CurrentUserId;

                                    // Only this billing parameter sets HeaderBillingStatus; the
                                    // other two cases leave it unset.
                                    OrderBillingParameter orderBillingParameter = new OrderBillingParameter()
                                    {
                                        Id                       = itemOrden.Id,
                                        LISConnectionString      = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                        HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                                        HeaderBillingStatus      = orderMainTabDTO.BillingStatus
                                    };

                                    // The creation and billing parameters are enqueued together in
                                    // one call.
                                    HangfireBackgroundService.EnqueueOrderJob(orderCreationParameter, orderBillingParameter);
                                }
                            }

                            break;
                        }

                    // SuccessOrder skips order creation: without an existing job it enqueues only
                    // a billing job and does not load the main tab.
                    case OrderRequisitionStatus.SuccessOrder:
                        {
                            if (HangfireBackgroundService.ExistOrderJob(itemOrden.Id))
                            {
                                HangfireBackgroundService.ProcessOrders(new[] { itemOrden.Id });
                            }
                            else
                            {
                                OrderBillingParameter orderBillingParameter = new OrderBillingParameter()
                                {
                                    Id = itemOrden.Id,
                                    LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                    HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                                };

                                var itemProcessOrder = HangfireBackgroundService.EnqueueOrderBillingJob(orderBillingParameter);
                            }
                            break;
                        }

                    // BillingDone enqueues a billing job with no ExistOrderJob check, so
                    // dispatching the same order again enqueues another job each time.
                    case OrderRequisitionStatus.BillingDone:
                        {
                            OrderBillingParameter orderBillingParameter = new OrderBillingParameter()
                            {
                                Id = itemOrden.Id,
                                LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                            };

                            HangfireBackgroundService.EnqueueOrderBillingJob(orderBillingParameter);
                            break;
                        }

                }
            }
        }

        /// <summary>
        /// RowCellStyle handler that paints a cell yellow when it belongs to
        /// AdmUserKeyProfessional, LabNumber, CTClientId or CTPayerId, its row is not selected, and
        /// its value is null or has empty text.
        /// </summary>
        private void HighlightEmptyCells(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // The sender is cast with as and then used in every block below, so the handler
            // expects to be attached only to a GridView.
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;


            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.AdmUserKeyProfessional))
            {
                // Selected rows keep their selection colour; only unselected rows get the
                // highlight.
                bool Selected = view.IsRowSelected(e.RowHandle);

                var fieldValue = view.GetRowCellValue(e.RowHandle, nameof(ChargeClientPatientDTO.AdmUserKeyProfessional));

                if (!Selected)
                {
                    // The test uses the value's text, so a zero or a whitespace-only value is not
                    // highlighted, because its text is not empty.
                    if (fieldValue == null || string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }


            // The column checks are independent, and since a cell has one FieldName, at most one
            // block applies on each call.
            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.LabNumber))
            {
                bool Selected = view.IsRowSelected(e.RowHandle);

                var fieldValue = view.GetRowCellValue(e.RowHandle, nameof(ChargeClientPatientDTO.LabNumber));

                if (!Selected)
                {
                    if (fieldValue == null || string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }


            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.CTClientId))
            {
                bool Selected = view.IsRowSelected(e.RowHandle);

                var fieldValue = view.GetRowCellValue(e.RowHandle, nameof(ChargeClientPatientDTO.CTClientId));

                if (!Selected)
                {
                    if (fieldValue == null || string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.CTPayerId))
            {
                bool Selected = view.IsRowSelected(e.RowHandle);

                var fieldValue = view.GetRowCellValue(e.RowHandle, nameof(ChargeClientPatientDTO.CTPayerId));

                if (!Selected)
                {
                    if (fieldValue == null || string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
            }
        }

        #region Events Handler

        private void OnGridRefresh(object sender, EventArgs e)
        {
            // After a grid refresh, the total is recomputed by passing the sender to
            // UpdateAmountTotal.
            UpdateAmountTotal(sender);
        }

        #endregion

        /// <summary>
        ///  Refresca la grilla de Determinaciones
        /// </summary>
        private void ApplyChargesFilter()
        {
            // ClearChargeSelection is passed to InvokeOnUiThread3 rather than called directly.
            InvokeOnUiThread3(ClearChargeSelection);
        }

        /// <summary>
        /// Procesa los filtros del cambio de valor en el combo box de tipo de filtro de cargos
        /// </summary>
        /// <param name="sender">Objeto sender</param>
        /// <param name="e">Tipo de filtro</param>
        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            // The selected value is unboxed to ChargesFilters, and the chosen predicate is kept in
            // chargeFilter for later use.
            var enumSelected = (ChargesFilters)e.SelectedValue;

            switch (enumSelected)
            {
                case ChargesFilters.All:
                    // All accepts every charge.
                    this.chargeFilter = (x) => true;
                    break;
                case ChargesFilters.WithPrice:
                    this.chargeFilter = DelegateCache.Instance.HasPricedPendingCharge;
                    break;
                default:
                    // The default case covers WithoutPrice and every other filter value.
                    this.chargeFilter = DelegateCache.Instance.HasZeroPriceCharge;
                    break;
            }

            // The refresh runs only after chargeFilter has been replaced.
            ApplyChargesFilter();
        }


        /// <summary>
        /// Evento que controla los tipos de filtro en diferentes operaciones.
        /// </summary>
        /// <param name="sender">Objeto</param>
        /// <param name="e">Evento que activa la ejecución</param>
        private void OnMissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            // A MissingTypes value outside these three cases leaves invoiceFilter unchanged, while
            // the refresh, clearing and total below still run.
            switch ((MissingTypes)e.SelectedValue)
            {
                case MissingTypes.NOSELECT:
                    // NOSELECT keeps checked invoices and NOTSELECT keeps unchecked ones.
                    this.invoiceFilter = (x) => x.IsChecked;

                    break;
                case MissingTypes.NOTSELECT:
                    this.invoiceFilter = (x) => !x.IsChecked;

                    break;
                case MissingTypes.ALL:
                    this.invoiceFilter = (x) => true;
                    break;
            }

            this.ApplyMissingTypeFilter();

            // The charge grid is emptied and the total recomputed after the invoice filter
            // changes.
            chargeGrid.Clear();

            UpdateAmountTotal(sender);
        }

        /// <summary>
        ///  Refresca la grilla de facturas según el tipo de filtro de faltantes
        /// </summary>
        private void ApplyMissingTypeFilter()
        {
            // ResetSelections goes through InvokeOnUiThread3, as the charge refresh does.
            InvokeOnUiThread3(ResetSelections);
        }

        /// <summary>
        /// Actualiza la visibilidad de las columnas y el estado del botón de confirmación.
        /// </summary>
        /// <param name="hasSelectedChargesDefined">Valor de cargos</param>
        /// <param name="hasSelectedTransactionsDefined">Valor de transacción</param>
        /// <param name="IsTransactionCharge">Valor Transacción de Carga</param>
        private void UpdateButtonState(bool hasSelectedChargesDefined,
            bool hasSelectedTransactionsDefined,
            bool IsTransactionCharge)
        {
            // Enable needs both a defined transaction selection and IsTransactionCharge; for
            // example, true and false give false.
            bool Enable = hasSelectedTransactionsDefined && IsTransactionCharge;

            // The approve button shows only when the form is not busy and transactions are
            // selected, whatever IsTransactionCharge is.
            invoiceActions.SetColumnsVisibility(!isBusy && hasSelectedTransactionsDefined, new[] { "invoiceApproveButton" });
            // These controls follow Enable alone, so they stay visible while the form is busy.
            invoiceActions.SetColumnsVisibility(Enable, new[] { "buttonApproveDeterminaciones", "lbAprobarPendientes",
                "simpleButtonSelectedChargeRemove", "teApprovalComment", "lbI态nicioAprobacion",
                "lbRemoverDeterminaciones", "lbAprobarDeterminaciones", ResourceStrings.GetString2(338072) });
            // This group also hides while isBusy is true.
            invoiceActions.SetColumnsVisibility(!isBusy && Enable, new[] {
                ResourceStrings.GetString2(338386), ResourceStrings.GetString2(338437), ResourceStrings.GetString2(338474),
                ResourceStrings.GetString2(338115), ResourceStrings.GetString2(338160), ResourceStrings.GetString2(338223),
                ResourceStrings.GetString2(338278), ResourceStrings.GetString2(338329), ResourceStrings.GetString2(338513),
                ResourceStrings.GetString2(338560), ResourceStrings.GetString2(338599), ResourceStrings.GetString2(338691) });
            // This control depends on the charge selection rather than the transaction selection,
            // combined with IsTransactionCharge.
            invoiceActions.SetColumnsVisibility(hasSelectedChargesDefined && IsTransactionCharge, new[] { ResourceStrings.GetString2(215330) });
            // The expression reduces to isBusy or Enable: while busy the button is enabled
            // whatever the flags are, and otherwise it follows Enable.
            confirmButton.Enabled = (!isBusy && Enable) || isBusy;

        }
    }
}
