/*
 * Builds one row of an invoice validation report: the order, patient and client a problem belongs
 * to, its severity (Level), what is missing (RequiredField) and, for a charge-level problem, which
 * charge. Four constructors copy from four source shapes, so every row has the same columns. The
 * empty and id-only constructors serve callers that fill the properties themselves.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class RequiredResultDTO : LISDTO
    {
        public RequiredResultDTO()
        {

        }
        /// <summary>
        /// Sets only the inherited Id; every other property keeps its default.
        /// </summary>
        public RequiredResultDTO(int id)
        {
            Id = id;
        }
        /// <summary>
        /// For an order-level problem, leave chargeName and chargeId at their defaults, which gives
        /// an empty ChargeName and a null ChargeId. Pass both for a problem tied to one charge.
        /// </summary>
        public RequiredResultDTO(InvoiceExtraEdiDTO x, RejectionLevel level, string message, string chargeName = "", int? chargeId = null)
        {
            this.ChargeId = chargeId;
            this.ChargeName = chargeName;
            this.Level = level;
            this.RequiredField = message;
            // This source has no separate record id, so its OrderId fills both Id and OrderId.
            this.Id = x.OrderId;
            this.OrderId = x.OrderId;
            // OrderDate and PatientDOB are strings on the source and are copied unchanged.
            this.Code = x.OrderCode;
            this.PatientFullName = x.PatientFullName;
            this.ClientAddress = x.ClientAddress;
            this.ClientCode = x.ClientCode;
            this.ClientName = x.ClientName;
            this.OrderDate = x.OrderDate;
            this.PatientCode = x.PatientCode;
            this.PatientDOB = x.PatientDOB;
            this.PatientPhone = x.PatientPhone;
            this.PatientRoomAndBed = x.PatientRoomAndBed;
            this.PatientUnit = x.PatientUnit;
            this.ClientAddress = x.ClientAddress;
            this.ClientCityName = x.ClientCityName;
            this.ClientState = x.ClientState;
            this.ClientZipCode = x.ClientZipCode;
            this.ClientPhone = x.ClientPhone;
            this.ClientFax = x.ClientFax;
            this.ClientEmail = x.ClientEmail;
        }
        /// <summary>
        /// Unlike the EDI-source constructor, this one takes Id and OrderId from two distinct
        /// source fields.
        /// </summary>
        public RequiredResultDTO(InvoiceInsuranceDTO ord, RejectionLevel level, string required, string chargeName = "", int? chargeId = null)
        {
            this.Code = ord.Code;
            this.Id = ord.Id;
            this.OrderId = ord.OrderId;
            this.ClientCode = ord.PatientClientCode;
            this.ClientName = ord.PatientClient;
            this.OrderDate = ord.OrderDate;
            this.PatientCode = ord.PatientCode;
            this.PatientDOB = ord.BirthDate;
            // Joins the last and first names with " ," in that order, so "Last" and "First" give
            // "Last ,First". Null parts become empty under string concatenation.
            this.PatientFullName = ord.PatientLastName + " ," + ord.PatientFirstName;
            this.RequiredField = required;
            this.PatientPhone = ord.PatientPhone;
            this.PatientRoomAndBed = ord.PatientRoom;
            // This constructor and the EDI one are the two that copy PatientUnit; the other two
            // leave it null.
            this.PatientUnit = ord.PatientUnit;
            this.ChargeId = chargeId;
            this.ChargeName = chargeName;
            this.Level = level;
            this.ClientAddress = ord.ClientAddress;
            this.ClientCityName = ord.ClientCityName;
            this.ClientState = ord.ClientState;
            this.ClientZipCode = ord.ClientZipCode;
            this.ClientPhone = ord.ClientPhone;
            this.ClientFax = ord.ClientFax;
            this.ClientEmail = ord.ClientEmail;

        }


        /// <summary>
        /// Follows the insurance constructor field for field, except that the client code comes
        /// from ClientCode, PatientUnit is left null and the order date is formatted here.
        /// </summary>
        public RequiredResultDTO(InvoiceClientPatientDTO ord, RejectionLevel level, string required, string chargeName = "", int? chargeId = null)
        {
            this.Code = ord.Code;
            this.Id = ord.Id;
            this.OrderId = ord.OrderId;
            this.ClientCode = ord.ClientCode;
            this.ClientName = ord.PatientClient;
            // ToShortDateString uses the current culture, so the stored text depends on the
            // machine's culture settings.
            this.OrderDate = ord.OrderDateTime.ToShortDateString();
            this.PatientCode = ord.PatientCode;
            this.PatientDOB = ord.BirthDate;
            this.PatientFullName = ord.PatientLastName + " ," + ord.PatientFirstName;
            this.RequiredField = required;
            this.PatientPhone = ord.PatientPhone;
            this.PatientRoomAndBed = ord.PatientRoom;

            this.ChargeId = chargeId;
            this.ChargeName = chargeName;
            this.Level = level;
            this.ClientAddress = ord.ClientAddress;
            this.ClientCityName = ord.ClientCityName;
            this.ClientState = ord.ClientState;
            this.ClientZipCode = ord.ClientZipCode;
            this.ClientPhone = ord.ClientPhone;
            this.ClientFax = ord.ClientFax;
            this.ClientEmail = ord.ClientEmail;
        }
        /// <summary>
        /// Maps an OrderDftRejectionDTO: its Id fills both Id and OrderId, and its dates are turned
        /// into text with ToString.
        /// </summary>
        public RequiredResultDTO(OrderDftRejectionDTO ord, RejectionLevel level, string required, string chargeName = "", int? chargeId = null)
        {
            this.Code = ord.Code;
            this.Id = ord.Id;
            this.OrderId = ord.Id;
            this.ClientCode = ord.ClientCode;
            this.ClientName = ord.ClientName;
            // Unlike the short-date text above, these use plain ToString, whose result depends on
            // the source property's type and the current culture.
            this.OrderDate = ord.OrderDate.ToString();
            this.PatientCode = ord.PatientCode;
            this.PatientDOB = ord.PatientBirthDate.ToString();
            this.PatientFullName = ord.PatientFullName;
            this.RequiredField = required;
            this.PatientPhone = ord.PatientPhone;
            this.PatientRoomAndBed = ord.PatientRoom;

            this.ChargeId = chargeId;
            this.ChargeName = chargeName;
            this.Level = level;
            this.ClientAddress = ord.ClientAddress;
            this.ClientCityName = ord.ClientCityName;
            this.ClientState = ord.ClientState;
            this.ClientZipCode = ord.ClientZipCode;
            this.ClientPhone = ord.ClientPhone;
            this.ClientFax = ord.ClientFax;
            this.ClientEmail = ord.ClientEmail;
        }
        public string Code { get; set; }
        public string PatientCode { get; set; }
        public string PatientFullName { get; set; }
        public string PatientDOB { get; set; }     
        public string OrderDate { get; set; }
        public string PatientPhone { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        public string ClientCode { get; set; }
        public string PatientRoomAndBed { get; set; }
        public string PatientUnit { get; set; }
        public int? ChargeId { get; set; }
        public string ChargeName { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// Severity of the problem, passed in by every constructor that takes a source object.
        /// </summary>
        public RejectionLevel Level { get; set; }
        /// <summary>
        /// Left null by every constructor here; callers set it themselves when needed.
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Text naming the missing or invalid item, taken from the message or required argument.
        /// </summary>
        public string RequiredField { get; set; }
        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }
        public string ClientPhone { get; set; }
        public string ClientFax { get; set; }
        public string ClientEmail { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int InvoiceId { get; set; }
    }
}
