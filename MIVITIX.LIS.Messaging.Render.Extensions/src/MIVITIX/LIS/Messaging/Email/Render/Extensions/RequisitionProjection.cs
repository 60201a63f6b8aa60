/*
 * Turns a requisition into its email view model with display-ready dates, tests, room and
 * cancellation reasons.
 */
using System.Linq;
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.LIS.Messaging.Email.Render.Extensions
{
    public static class RequisitionProjection
    {
        public static RequisitionViewModel Requisition2RequisitionViewModelProjection(this Requisition requisition)
        {
            var vm = new RequisitionViewModel
            {
                Number = requisition.CodeValue,
                Client = requisition.ClientName(),
                Patient = requisition.PatientFullName(),
                PatientDOB = requisition.PatientDOB() == null ? "" : string.Format("{0:d}", requisition.PatientDOB().Value),
                CollectionDate = requisition.CollectionDate.ToString("dd-MM-yyyy HH:mm"),
                Tests = requisition.RootTestsDisplay(),
                RoomBed = !string.IsNullOrEmpty(requisition.PatientRoomAndBed()) ? @" (" + requisition.PatientRoomAndBed() + ")" : "",
                Alerts = requisition.OrderEntryAlert,
                Comments = requisition.RequisitionComments,
                CancellationReasons = requisition.CancellationReasons.Select(e => e.Name).ToList()
            };


            return vm;
        }
    }
}
