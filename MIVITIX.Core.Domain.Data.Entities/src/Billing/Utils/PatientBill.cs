/*
 * Ties one patient and one client to a bill date and a creation date, with a Billed flag. Both ids
 * are non-nullable, so every record names a patient and a client.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Utils
{
    public class PatientBill : LISEntity
    {
        public int PatientId { set; get; }
        public virtual Patient Patient { set; get; }
        public int ClientId { set; get; }
        public virtual Client Client { set; get; }
        public DateTime Date { set; get; }
        public DateTime CreationDate { set; get; }
        public bool Billed { set; get; }
    }
}
