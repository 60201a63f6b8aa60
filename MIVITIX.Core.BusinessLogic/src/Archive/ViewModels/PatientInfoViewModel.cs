/*
 * Holds a patient's identity, contact and location details as display strings, with birth date and
 * gender already formatted as text rather than typed values.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using System;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class PatientInfoViewModel
    {
        public int Id { get; set; }
		public string FullName { get; set; }
        public string Code { get; set; }
        public string BirtDate { get; set; }
        public string Phone { get; set; }
        public string UnitName { get; set; }
        public string RoomName { get; set; }
        public string RoomAndBed { get; set; }
        public string Gender { get; set; }
        public string FullAddress { get; set; }
    }
}
