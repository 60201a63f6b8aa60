/*
 * Carries one requisition's fields as strings. It is the element type of the collections passed to
 * the requisition notification and stat body builders.
 */
using System.Collections.Generic;

namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class RequisitionViewModel
    {
        public string Number { get; set; }
        public string Client { get; set; }
        public string Patient { get; set; }
        public string PatientDOB { get; set; }
        public string CollectionDate { get; set; }
        public string Tests { get; set; }
        public string RoomBed { get; set; }
        public string Alerts { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// This property has no initializer, so it stays null until assigned.
        /// </summary>
        public IList<string> CancellationReasons { get; set; } 
    }
}
