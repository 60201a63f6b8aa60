/*
 * Describes an order that is missing a required field, flattening order, patient and client
 * details into one row. RequiredField names what is missing, and Id reuses the order's Id.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
   [Obsolete("This wont be used anymore.")]
    public class RequiredResult : LISEntity
    {
        public string Code { get; set; }
        public string PatientCode { get; set; }
        public string PatientFullName { get; set; }
        public DateTime? PatientDOB { get; set; }
        public DateTime OrderDate { get; set; }
        public string PatientPhone { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public string ClientCode { get; set; }
        public string PatientRoomAndBed { get; set; }
        public string PatientUnit { get; set; }

        public RequiredResult() { }

        public RequiredResult(int id) { Id = id; }

        /// <summary>
        /// Most patient and client values come from Order extension methods, so their null handling
        /// lives there.
        /// </summary>
        public RequiredResult(Order ord, string required)
        {
            Code = ord.CodeValue;
            Id = ord.Id;
            ClientAddress = ord.ClientAddress();
            ClientCode = ord.ClientCode();
            ClientName = ord.ClientName();
            OrderDate = ord.OrderDate;
            PatientCode = ord.PatientCode();
            PatientDOB = ord.PatientDOB();
            PatientFullName = ord.PatientFullName();
            RequiredField = required;
            PatientPhone = ord.PatientPhone();
            // Joins the room name and bed with a hyphen, for example room "204" and bed "B" give
            // "204-B"; without a room the value is empty.
            PatientRoomAndBed = ord.PatientRoom != null ? ord.PatientRoom.Name + "-" + ord.PatientBed : String.Empty;
            // Reads PatientRoom.Unit.Name, so Unit must be loaded whenever the order has a room.
            PatientUnit = ord.PatientRoom != null ? ord.PatientRoom.Unit.Name : String.Empty;
        }

        public string Type { get; set; }
        public string RequiredField { get; set; }
    }
}
