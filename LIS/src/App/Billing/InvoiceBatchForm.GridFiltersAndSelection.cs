/*
 * Drives the invoice batch form's grids: it queues background order and billing jobs for invoices,
 * shades empty required cells, swaps the charge and invoice filter predicates, and reacts to row
 * selection. Filter handlers assign the chargeFilter or invoiceFilter delegate field first and
 * only then reset the matching selection, so the reset sees the new predicate. Row selection sets
 * column visibility and the action button through SetButtonStates, then either reloads charges or
 * clears the charge grid and total. The balance label is recomputed after selection, missing-type
 * and refresh events.
 */
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.System.Server.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LIS.Services.Hangfires;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        #region Methods

        /// <summary>
        /// Each invoice's JobStatus string is parsed into OrderRequisitionStatus, and that status
        /// picks the Hangfire work to schedule. A status other than Pending, Invoiced or Printed
        /// throws, which ends the loop: invoices earlier in the list stay queued and later ones are
        /// not reached.
        /// </summary>
        private void QueueOrderJobs(List<InvoiceClientPatientDTO> invoices)
        {
            foreach (InvoiceClientPatientDTO invoice in invoices)
            {
                switch (EnumHelper.StringToValue<OrderRequisitionStatus>(invoice.JobStatus))
                {
                    case OrderRequisitionStatus.Pending:
                        // When a job already exists for this order id, it is processed directly
                        // rather than enqueued again, so the order does not get a second creation
                        // job.
                        if (HangfireBackgroundService.ExistOrderJob(invoice.Id))
                        {
                            HangfireBackgroundService.ProcessOrders(new[] { invoice.Id });
                        }
                        else
                        {
                            using OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();

                            // The main tab is read once here and feeds two things: the creation
                            // parameter and the billing parameter's HeaderBillingStatus.
                            var orderMainTab = orderService.GetMainTabDTO(invoice.Id);

                            // A pending order with no existing job gets the full pipeline: this
                            // creation parameter and the billing parameter below are enqueued
                            // together. CreateDocument follows the general setting for automatic
                            // order documents, and the job runs under the current user id.
                            var orderImage = new OrderCreationParameter
                            {
                                Id = invoice.Id,
                                LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                HangfireConnectionString = ProfileService.Instance
                                    .GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                                OrderMainTab = orderMainTab,
                                IsUpdate = false,
                                CreateDocument = SettingsStore.GetGeneralSetting().CreateAutomaticOrderDocuments,
                                UserId = UserAuthenticator.CurrentUserId
                            };

                            //Billing
                            var billing = new OrderBillingParameter
                            {
                                Id = invoice.Id,
                                LISConnectionString = ProfileService.Instance
                                    .GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                HangfireConnectionString = ProfileService.Instance
                                    .GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                                HeaderBillingStatus = orderMainTab.BillingStatus
                            };

                            HangfireBackgroundService.EnqueueOrderJob(orderImage, billing);
                        }

                        break;
                    // For an invoiced order, an existing job is processed. Otherwise only a
                    // billing job is enqueued, with no order creation parameter and no header
                    // billing status.
                    case OrderRequisitionStatus.Invoiced:
                        if (HangfireBackgroundService.ExistOrderJob(invoice.Id))
                        {
                            HangfireBackgroundService.ProcessOrders(new[] { invoice.Id });
                        }
                        else
                        {
                            //Only about Billing
                            HangfireBackgroundService.EnqueueOrderBillingJob(new OrderBillingParameter
                            {
                                Id = invoice.Id,
                                LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                HangfireConnectionString = ProfileService.Instance
                                    .GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                            });

                        }
                        break;
                    // For a printed order, a billing job is enqueued without first checking
                    // whether a job already exists for the order.
                    case OrderRequisitionStatus.Printed:
                        //Only about Billing
                        HangfireBackgroundService.EnqueueOrderBillingJob(new OrderBillingParameter
                        {
                            Id = invoice.Id,
                            LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                            HangfireConnectionString = ProfileService.Instance
                                .GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString
                        });

                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Cell-style handler that paints four columns yellow when a row is not selected and the
        /// cell is null or renders as an empty string. Selected rows keep their selection colours.
        /// For example, an unselected row with InsuranceName "" turns yellow. The value is tested
        /// through ToString, so any value whose text is empty is shaded too.
        /// </summary>
        private void HighlightEmptyCells(object sender, RowCellStyleEventArgs e)
        {
            GridView v = sender as GridView;
            // Each block matches the column's field name and reads that same field from the row,
            // so only the empty cell itself is coloured, not the whole row.
            if (e.Column.FieldName == "DoctorsRequesting")
            {
                var isSelected = v.IsRowSelected(e.RowHandle);
                var hasValue = v.GetRowCellValue(e.RowHandle, "DoctorsRequesting");
                if (!isSelected)
                {

                    if (hasValue == null || String.IsNullOrEmpty(hasValue.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == "PaymentMethodComplex")
            {
                var isSelected = v.IsRowSelected(e.RowHandle);
                var hasValue = v.GetRowCellValue(e.RowHandle, "PaymentMethodComplex");
                if (!isSelected)
                {
                    if (hasValue == null || String.IsNullOrEmpty(hasValue.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == "BillingMethodComplex")
            {
                var isSelected = v.IsRowSelected(e.RowHandle);
                var hasValue = v.GetRowCellValue(e.RowHandle, "BillingMethodComplex");
                if (!isSelected)
                {
                    if (hasValue == null || String.IsNullOrEmpty(hasValue.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }

            if (e.Column.FieldName == "InsuranceName")
            {
                var isSelected = v.IsRowSelected(e.RowHandle);
                var hasValue = v.GetRowCellValue(e.RowHandle, "InsuranceName");
                if (!isSelected)
                {
                    if (hasValue == null || String.IsNullOrEmpty(hasValue.ToString()))
                    {
                        e.Appearance.BackColor = Color.Yellow;
                    }
                }
            }

        }

        /// <summary>
        /// A refresh only recomputes the balance label; it does not reload grids or reapply
        /// filters.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            UpdateBalanceLabel(sender);
        }

        /// <summary>
        /// Any value other than All or WithPrice falls through to the zero-amount filter.
        /// </summary>
        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            // With WithPrice, a charged row passes whenever its amount is not zero, so negative
            // amounts such as -5.00 pass as well as positive ones.
            var selectedValue  = (ChargesFilters)e.SelectedValue;
            if (selectedValue == ChargesFilters.All)
            {
                chargeFilter = dto => true;
            }
            else if (selectedValue == ChargesFilters.WithPrice)
            {
                chargeFilter = dto => dto.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Charged && dto.Amount != decimal.Zero;
            }
            else
            {
                chargeFilter = dto => dto.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Charged && dto.Amount == decimal.Zero;

            }
            // The predicate is replaced above before this call so that the selection reset works
            // with the new filter.
            ApplyChargeFilter();
        }

        
        private void ApplyChargeFilter()
        {
            // ResetChargeSelection is handed to InvokeOnUiThread3 rather than called directly;
            // chargeFilter must already hold the wanted predicate at this point.
            InvokeOnUiThread3(ResetChargeSelection);
        }

        private void OnMissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            // ReadyToPost accepts every invoice, the same as applying no filter. A value not
            // listed leaves invoiceFilter unchanged, but the reset, charge clearing and label
            // update below still run.
            switch ((MissingTypes)e.SelectedValue)
            {
                case MissingTypes.Complete:
                    invoiceFilter = dto => dto.IsComplete;
                    break;
                case MissingTypes.Incomplete:
                    invoiceFilter = dto => !dto.IsComplete;
                    break;
                case MissingTypes.ReadyToPost:
                    invoiceFilter = dto => true;
                    break;
            }
            ApplyInvoiceFilter();
            // Changing the invoice filter resets the invoice selection, so charges shown for the
            // previous selection are cleared instead of being left stale.
            chargeGrid.Clear();
            UpdateBalanceLabel(sender);
        }

        private void ApplyInvoiceFilter()
        {
            InvokeOnUiThread3(ResetInvoiceSelection);
        }

        private void OnGridRowSelected(object sender, RowselectedEventArgs e)
        {
            // All returns true for an empty selection. In that case hasRows is false, which keeps
            // the columns hidden and the button disabled.
            bool allAreComplete = e.ListDto.Cast<InvoiceClientPatientDTO>().All(dto => dto.IsComplete);
            // Example: three selected rows, one of them incomplete, gives hasRows true,
            // onlyOneSelected false and allAreComplete false, so every guarded column is hidden.
            var hasRows = e.RowCount > 0;
            var onlyOneSelected = e.RowCount == 1;
            SetButtonStates(onlyOneSelected, hasRows, allAreComplete);
            if (hasRows)
            {
                // The charges (and so the totals) are reloaded asynchronously; the label may show
                // the old total until the reload completes.
                ReloadCharges();
            }
            else
            {
                // With nothing selected, the total is shown as zero and the charge grid is
                // emptied, so there is no reload to wait for.
                totalLabel.Text = FormatTotal(0.0M);
                chargeGrid.Clear();
            }
            SetButtonStates(onlyOneSelected, hasRows, allAreComplete);
            // The balance label is updated last, after the charge grid has been either reloaded or
            // cleared.
            UpdateBalanceLabel(sender);
        }

        /// <summary>
        /// Visibility rules: the first column group and the action button need at least one
        /// selected row, all of them complete. The second group also needs isEditAllowed to be
        /// false. The single column in the third group needs exactly one complete row. Example: two
        /// complete rows with editing allowed shows the first group, hides the second and third,
        /// and enables the button.
        /// </summary>
        private void SetButtonStates(bool onlyOneSelected, bool hasRows, bool allAreComplete)
        {
            var enabled = hasRows && allAreComplete;
            invoiceList.SetColumnsVisibility(
                        enabled,
                        new[]
                        {
                            ResourceStrings.GetString2(210336),
                            ResourceStrings.GetString2(210307),
                            ResourceStrings.GetString2(337860),
                            ResourceStrings.GetString2(215375),
                            ResourceStrings.GetString2(337919),
                            ResourceStrings.GetString2(340865),
                            ResourceStrings.GetString2(338025),
                            ResourceStrings.GetString2(338072)
                        });
            invoiceList.SetColumnsVisibility(
                        !isEditAllowed && enabled,
                        new[]
                        {
                            ResourceStrings.GetString2(210373),
                            ResourceStrings.GetString2(338386),
                            ResourceStrings.GetString2(338437),
                            ResourceStrings.GetString2(338474),
                            ResourceStrings.GetString2(338115),
                            ResourceStrings.GetString2(338160),
                            ResourceStrings.GetString2(338223),
                            ResourceStrings.GetString2(338278),
                            ResourceStrings.GetString2(338329),
                            ResourceStrings.GetString2(338513),
                            ResourceStrings.GetString2(338560),
                            ResourceStrings.GetString2(338599),
                            ResourceStrings.GetString2(338691),
                            ResourceStrings.GetString2(340916)
                        });
            invoiceList.SetColumnsVisibility(onlyOneSelected && allAreComplete,
                                              new[] { ResourceStrings.GetString2(215330) });

        
            // The button shares the enabled flag with the first column group, so it is usable
            // exactly when that group is shown.
            actionButton2.Enabled = enabled;
        }

        #endregion Methods
    }
}
