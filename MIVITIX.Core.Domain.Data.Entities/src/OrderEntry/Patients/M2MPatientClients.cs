/*
 * Links a patient to a client by bare ids only, with no navigation references, and keeps a medical
 * record id of up to 20 characters for that pair.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients
{
    public class M2MPatientClients : LISEntity
    {
        public int PatientId { get; set; } 
        public int ClientId { get; set; }

		[MaxLength(20)]
		public string MedicalRecordId { get; set; }
    }
}
