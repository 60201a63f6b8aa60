/*
 * Groups order code, priority and dates, patient name and birth date, client, unit, room and bed,
 * and tests with the order status, next to the time and text state of the last send.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Views
{
    /// <summary>
    /// Read-only row shape for order lists with Ixtevo transmission state; inherits Id, Active
    /// and RowVersion from LISEntity.
    /// </summary>
    public class vwOrderIxtevo : LISEntity
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; set; }

        public int PatientId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? BirthDate { get; set; }

        public int ClientId { get; set; }
        public string Client { get; set; }

        public string Unit { get; set; }
        public int? UnitId { get; set; }
        public string Room { get; set; }
        public string Bed { get; set; }

        public string TestNames { get; set; }

        public OrderStatus Status { get; set; }
        /// <summary>
        /// Nullable, unlike OrderDate, so a row without a send time reads null.
        /// </summary>
        public DateTime? LastSentToIxtevo { get; set; }
        /// <summary>
        /// Plain text rather than an enum like Status, so its values are not checked by the type.
        /// </summary>
        public string TransmissionStatus { get; set; }
    }
}
