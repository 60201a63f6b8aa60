/*
 * Loads the control's data through services made by providerService, running each service call on
 * a worker thread with Task.Run and then writing the result to the grid list, quantity buttons or
 * requisition header. InitializeAsync awaits the standing orders, the patient history and the
 * history list in turn. Its patient overload runs that full load first, then fixes the control on
 * one patient. Reloads of the standing orders re-sort them by Edit and reset the grid selection.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        /// <summary>
        /// Loads the standing orders and the lookup data
        /// </summary>
        internal async Task<StandingOrderControl> InitializeAsync()
        {
            // Each load is awaited before the next starts, so an exception in one skips the loads
            // after it.
            await LoadStandingOrdersAsync();
            await LoadPatientHistoryAsync();
            await LoadHistoryListAsync();

            return this;
        }

        /// <summary>
        /// Shows the number of diagnoses and additional fees on the quantity buttons
        /// </summary>
        /// <summary>
        /// Initializes the control, then opens it on the given patient (as choosing the patient
        /// in the finder does).
        /// </summary>
        internal async Task<StandingOrderControl> InitializeAsync(int patientId)
        {
            // The full parameterless load finishes before the patient is stored and
            // OnPatientChanged runs.
            await InitializeAsync();

            this.patientId = patientId;
            // The finder is hidden because the patient is already chosen by the caller.
            patientFinder.Visible = false;
            requisitionHeader.SetPatientId(patientId);
            requisitionHeader.ShowAllAlerts();
            OnPatientChanged(patientId);

            return this;
        }

        async Task RefreshQuantitiesAsync()
        {
            using (var diagnosisService = providerService.Create<DiagnosisService>())
            using (var aditionalFeeService = providerService.Create<AditionalFeeService>())
            {
                // The two counts run one after the other, and both services are disposed only
                // after both awaits finish.
                quantityButtonOne.TotalAmount = await Task.Run(() => diagnosisService.GetAll().Count());
                quantityButtonMiddle.TotalAmount = await Task.Run(() => aditionalFeeService.GetAll().Count());
            }
        }

        async Task SubmitAndSubscribeAsync()
        {
            await LoadHistoryListAsync();

            // The handler is attached only if LoadHistoryListAsync completes without throwing.
            backButton.ItemSelected += RefreshGridAsync;
        }

        /// <summary>The grid's reload (and a modified requisition) loads the standing orders again.</summary>
        private async void OnLoadAsync(object sender, EventArgs e)
        {
            // As an async void handler, its caller cannot await the reload.
            await LoadStandingOrdersAsync();
        }

        async Task LoadStandingOrdersAsync()
        {
            using (var orderRequestService = providerService.Create<StandingOrderService>())
            {
                // Clear and AddRange run only after this fetch returns, so a failed fetch leaves
                // the current list in place.
                var @loadedOrders = await Task.Run(() => orderRequestService.GetAll());
                standingOrders.Clear();
                // Newest Edit first: orders with Edit values 3, 7 and 5 are added as 7, 5, 3.
                standingOrders.AddRange( @loadedOrders.OrderByDescending(standingOrder => standingOrder.Edit));
            }

            // Runs after the service is disposed and the list is refilled.
            SetGridSelection(true, true);
        }        
        
        async Task LoadRequisitionAsync(int patientId)
        {
            PatientOrderRequisitionDTO @patientOrderRequisitionDTO = null;
            using (var patientService = providerService.Create<PatientService>())
                @patientOrderRequisitionDTO = await Task.Run(() => patientService.GetById(patientId));

            // The service is already disposed here; only the fetched DTO is used.
            requisitionHeader.SetInfo(@patientOrderRequisitionDTO);

            return;
        }

        async Task<StandingOrderControl> DisableControlsAsync(int standingOrderId)
        {
            // The standing orders are reloaded before the buttons are disabled and the grid is
            // refreshed with the given id.
            await LoadStandingOrdersAsync();

            moreOptionsButton.Enabled = false;
            backButton.Enabled = false;
            
            RefreshGridAsync(standingOrderId);

            return this;
        }
    }
}
