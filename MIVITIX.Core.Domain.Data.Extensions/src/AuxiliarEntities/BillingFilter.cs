/*
 * Groups patient, client, bill type, payer, billing type and order date values into one mutable
 * object; it holds no logic of its own.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities
{
    public class BillingFilter
    {
        public int PatientId { get; set; }
        public int ClientId { get; set; }
        /// <summary>
        /// Null here means no value was set, whereas the int ids above default to 0.
        /// </summary>
        public int? BillTypeId { get; set; }
        public int? PayerId { get; set; }
        public BillingType BillingInfoType { get; set; }
        public DateTime OrderDate { get; set; }
    }
}
