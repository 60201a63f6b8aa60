/*
 * An online payment with a code of up to 20 characters, a date, card details, a status, an email
 * of up to 50 characters and approved payments. ClientId and PatientId are both nullable, so a
 * payment can name a client, a patient, both or neither.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class OnlinePayment : LISEntity, ICoded
    {
        /// <summary>
        /// ApprovedPayments starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public OnlinePayment()
        {
            this.ApprovedPayments = new List<ApprovedPayment>();
        }
        [MaxLength(20)]
        public string Code { get; set; }
        public DateTime Date { get; set; }
        public CreditCard CreditCard { get; set; }
        public virtual ICollection<ApprovedPayment> ApprovedPayments { get; set; }

        public int? ClientId { get; set; }

        public virtual Client Client { get; set; }

        public int? PatientId { get; set; }

        public virtual Patient Patient { get; set; }


        public OnlinePaymentStatus Status { get; set; }

        [MaxLength(50)]
        public string Email { get; set; }
    }
}
