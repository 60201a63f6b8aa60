/*
 * Gives the invoice form its grid feedback and travel-fee billing. A cell-style handler paints one
 * column yellow for unselected scheduled charges that have a zero amount and no price rule. On a
 * row selection change, the total of non-cancelled charges across all invoice rows is recomputed.
 * The same change shows or hides charge-grid columns based on form mode, selection count, the
 * first selected charge's type and any pending order job. Travel fees are added for every invoice
 * row id while a locked splash form is shown.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// Non-data rows, selected rows and rows that are not ChargeClientPatientDTO return early,
        /// so the selection highlight is not overridden.
        /// </summary>
        private void HighlightUnpricedCharges(object sender, RowCellStyleEventArgs e)
        {
            GridView view = (GridView)sender;

            if (!view.IsDataRow(e.RowHandle)) return;

            if (view.IsRowSelected(e.RowHandle)) return;

            if (!(view.GetRow(e.RowHandle) is ChargeClientPatientDTO charge)) return;

            if (e.Column.FieldName == ResourceStrings.GetString2(170995))
            {
                if (view.IsRowSelected(e.RowHandle)) return;

                // All three must hold for the highlight: a scheduled 0.00 charge with PriceRuleId
                // 5 stays uncolored.
                if (charge.ChargeStatus == BillingChargeStatus.Scheduled)
                {
                    if (charge.Amount == decimal.Zero)
                    {
                        if (!charge.PriceRuleId.HasValue)
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FormatTotal and FormatSummary use the same number format and differ only in their
        /// prefix.
        /// </summary>
        private string FormatTotal(decimal total)
        {
            return ResourceStrings.GetString2(338751) + total.ToString(ResourceStrings.GetString2(338784));
        }

        private string FormatSummary(decimal total)
        {
            return ResourceStrings.GetString2(338803) + total.ToString(ResourceStrings.GetString2(338784));
        }

        /// <summary>
        /// Sums over every invoice row, not only the selected ones. Charges of rows that have them
        /// are flattened, cancelled ones are dropped and the amounts are added, giving zero when
        /// nothing remains.
        /// </summary>
        private void UpdateTotalLabel(object sender)
        {
            var generalTotal = invoiceSource.GetRows()
                .Where(DelegateCache.Instance.HasCharges)
                .SelectMany(DelegateCache.Instance.GetChargesCollection)
                .Where(DelegateCache.Instance.IsNotCancelledCharge)
                .Sum(DelegateCache.Instance.GetChargeAmount);

            statusLabel2.Text = FormatTotal(generalTotal);
        }

        private void UpdateSummaryLabel(object sender)
        {
            if (!(sender is GridView view)) return;

            var totalSelected = view.Columns[ResourceStrings.GetString2(338830)].SummaryItem.SummaryValue;

            summaryLabel.Text = FormatSummary((decimal)totalSelected);
        }

        private void OnRowSelectionChanged(object sender, RowselectedEventArgs e)
        {
            // addMode means exactly one row is selected; the toggles below that need a single
            // charge depend on it.
            var addMode = e.RowCount == 1;

            // A pending order job on any invoice row hides every column toggled below.
            var pendingOrderJobs = invoiceSource.GetRows().Any(DelegateCache.Instance.HasPendingOrderJob);

            UpdateTotalLabel(sender);

            // In Update mode these two columns show whenever at least one row is selected.
            chargeSource.SetColumnsVisibility(formStatus == InvoiceFormStatus.Update && e.RowCount >= 1 && !pendingOrderJobs,
                new[] { ResourceStrings.GetString2(338847), ResourceStrings.GetString2(338896) });
            chargeSource.SetColumnsVisibility(
                formStatus == InvoiceFormStatus.Add & addMode && !pendingOrderJobs, 
                new[] { ResourceStrings.GetString2(162639) });

            // With one row selected in Add mode, this column shows unless that charge is a health
            // insurance copayment. The next toggle shows its column for copayments in any form
            // mode.
            chargeSource.SetColumnsVisibility((formStatus == InvoiceFormStatus.Add && addMode) && (((e.ListDto.FirstOrDefault() as ChargeClientPatientDTO)?.ChargeType) != BillingCharge.HealthInsuranceCopayment) && !pendingOrderJobs,  
                new[] { ResourceStrings.GetString2(323361) });

            chargeSource.SetColumnsVisibility(
                addMode && ((e.ListDto.FirstOrDefault() as ChargeClientPatientDTO)?.ChargeType) == BillingCharge.HealthInsuranceCopayment && !pendingOrderJobs, 
                new[] { ResourceStrings.GetString2(338933) });
        }

        private void GenerateTravelFeeBilling(StatusEventArgs args)
        {
            var assignment = new TravelFeeAssignment();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Locked);

            assignment.OrderIds = invoiceSource.GetRowIds().ToList();

            // The event's Code carries the billing units and its Count carries the travel fee id;
            // one fee entry built from them applies to all order ids.
            int billingUnits = args.Code;
            int travelFeeId = args.Count;

            assignment.TravelFees = new List<M2MBillingTravelFeeOrderDTO>()
            {
                new M2MBillingTravelFeeOrderDTO() { TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };

            // The service is created for this call only and is disposed in finally, even if
            // AddTravelFees throws.
            assignment.Travel = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
            try
            {
                // AddTravelFees runs on a thread-pool task while this thread blocks on Wait, so an
                // exception arrives wrapped in an AggregateException.
                Task.Run(new Action(assignment.AddTravelFees)).Wait();
            }
            finally
            {
                if (assignment.Travel != null)
                {
                    ((IDisposable)assignment.Travel).Dispose();
                }
            }

            SplashHelper.CloseSplash(true);
        }
    }
}
