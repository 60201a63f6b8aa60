using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl
    {
        /// <summary>
        /// Loads the requisition header of one standing order (its patient's information), as
        /// LoadRequisitionAsync does for a patient.
        /// </summary>
        private async Task RefreshAsync(int standingOrderId)
        {
            PatientOrderRequisitionDTO patientInfo;
            using (var standingOrderService = providerService.Create<StandingOrderService>())
                patientInfo = await Task.Run(() => standingOrderService.GetPatientInfo(standingOrderId));

            requisitionHeader.SetInfo(patientInfo);
        }

        /// <summary>
        /// A patient chosen in the finder opens the control on that patient (as InitializeAsync(int)
        /// does).
        /// </summary>
        private void RefreshGridAsync(int patientId)
        {
            this.patientId = patientId;
            patientFinder.Visible = false;
            requisitionHeader.SetPatientId(patientId);
            requisitionHeader.ShowAllAlerts();
            OnPatientChanged(patientId);
        }
    }
}
