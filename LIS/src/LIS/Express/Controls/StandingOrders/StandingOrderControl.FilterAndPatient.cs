/*
 * Filters the standing order grid by status and pushes patient details to the standing orders that
 * pass that filter. ApplyStatusFilter turns the grid's filter index into a status, rebuilds
 * standingOrderFilter from it and refreshes the grid selection. ConfirmPatientRefresh and
 * UpdatePatientOrders both read the rows that currently pass standingOrderFilter, so the filter
 * chosen at that moment decides which orders are affected. Dispose releases the control's owned
 * disposable members.
 */
using App.Billing;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Shared.Enums;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        /// <summary>
        /// Index 0 maps to All, 1 to Cancelled, 2 to Ended and 3 to Live; any other index keeps the
        /// initial All, so it clears the filters.
        /// </summary>
        private void ApplyStatusFilter(object sender, SelectedValueEventArgs e)
        {
            var soStatus = StandingOrderStatus.All;
            switch (gridEdit.GetFilterIndex())
            {
                case 0:
                    soStatus = StandingOrderStatus.All;
                    break;
                case 1:
                    soStatus = StandingOrderStatus.Cancelled;
                    break;
                case 2:
                    soStatus = StandingOrderStatus.Ended;
                    break;
                case 3:
                    soStatus = StandingOrderStatus.Live;
                    break;
                default:
                    break;
            }

            // All is handled by clearing the filters rather than adding a predicate, so every row
            // passes.
            if(soStatus == StandingOrderStatus.All)
            {
                standingOrderFilter.Filters.Clear();
            }
            else
            {
                // A Live, Ended or Cancelled choice replaces any filters already added with a
                // single status predicate; choosing All clears them.
                standingOrderFilter.AddFilters(new Func<StandingOrderDTO, bool>[] { standingOrderDTO => standingOrderDTO.Status == soStatus });
            }
            
            // Runs after both branches, so the grid selection is set again whenever the filter
            // changes.
            SetGridSelection(true, true);
        }

        /// <summary>
        /// Works only on the rows passing the current filter, and returns without showing the
        /// splash if none pass; the header argument is not read.
        /// </summary>
        private void UpdatePatientOrders(ExpressOrderRequisitionHeader.ExpressOrderRequisitionHeader header)
        {
            var standingOrderDTOs = standingOrderFilter.GetRows().ToList();

            if (!standingOrderDTOs.Any())
            {
                return;
            }

            var functionName = "Patient-Info";
            SplashHelper.ShowSplashForm(ParentForm, true, true, functionName, "Please wait :-)", false, false, ParentFormState.Locked);

            try
            {
                using (var standingOrderService = providerService.Create<StandingOrderService>())
                {
                    // The ids of the filtered rows are sent along with this.patientId; the using
                    // block disposes the service when the call ends.
                    var closedStandingOrdersCount = standingOrderService.UpdatePatientInformation(this.patientId, standingOrderDTOs.Select(x => x.Id));
                }
            }
            finally
            {
                // The splash is closed and the parent form unlocked even if the update call throws.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The prompt is shown only when filtered rows exist; with none, e.Cancel is left
        /// unchanged, and otherwise a No answer sets it to true.
        /// </summary>
        private void ConfirmPatientRefresh(ExpressOrderRequisitionHeader.ExpressOrderRequisitionHeader header, CancelEventArgs e)
        {
            var standingOrderDTOs = standingOrderFilter.GetRows().ToList();

            if (!standingOrderDTOs.Any())
            {
                return;
            }

            DialogResult result = MessageDialogs.ShowMessage(LIS.Properties.Resources.StandingOrderRefreshPatientAlert, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", null);
            e.Cancel = result == DialogResult.No;
        }

        /// <summary>
        /// Owned members are released only when disposing is true; the null-conditional calls skip
        /// any that were never created, and the base class is disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                ownedComponent?.Dispose();
                actionPanelState?.Dispose();
                dialogState?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
