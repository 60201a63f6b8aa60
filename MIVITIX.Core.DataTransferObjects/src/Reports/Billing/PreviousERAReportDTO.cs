/*
 * Describes one previous ERA payment for a report: the payment, invoice and order, then patient,
 * insured and payer details, totals and hold/overbilled flags. The charge lines go in
 * PaymentCharges. The full-name and full-address properties are built on every read by joining the
 * stored parts.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Reports.Billing
{
    public class PreviousERAReportDTO : LISDTO
    {
        public int PaymentId { get; set; }
        public DateTime PaymentDate { get; set; }
        public string InvoiceCode { get; set; }
        public DateTime InvoiceDate { get; set; }
        public string OrderCode { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        /// <summary>
        /// Last name first, e.g. "Smith, Ann". A null part becomes an empty string, so both null
        /// gives ", ".
        /// </summary>
        public string PatientFullName => PatientLastName + ", " + PatientFirstName;
        public DateTime? PatientBirthDate { get; set; }
        public string PatientAddress { get; set; }
        public string PatientCity { get; set; }
        public string PatientState { get; set; }
        public string PatientZipCode { get; set; }
        public string PatientGender { get; set; }
        /// <summary>
        /// The separators are always added: "12 Main St", "Springfield", "IL", "62701" gives "12
        /// Main St, Springfield, IL 62701", and empty parts leave bare ", " pieces.
        /// </summary>
        public string PatientAddressFull => PatientAddress + ", " + PatientCity + ", " + PatientState + " " + PatientZipCode;

        public string InsuredFirstName { get; set; }
        public string InsuredLastName { get; set; }
        /// <summary>
        /// Same "Last, First" form as PatientFullName, built from the insured's names.
        /// </summary>
        public string InsuredFullName => InsuredLastName + ", " + InsuredFirstName;
        public string InsuredID { get; set; }
        public string InsuredGroup { get; set; }
        public string RelationshipToPatient { get; set; }
        public string InsurancePlanName { get; set; }
        public string InsuredAddress { get; set; }
        public string InsuredCity { get; set; }
        public string InsuredState { get; set; }
        public string InsuredZipCode { get; set; }
        public string InsuredGender { get; set; }
        public DateTime? InsuredBirthDate { get; set; }
        /// <summary>
        /// Same layout and separator behaviour as PatientAddressFull.
        /// </summary>
        public string InsuredAddressFull => InsuredAddress + ", " + InsuredCity + ", " + InsuredState + " " + InsuredZipCode;

        public string Client { get; set; }
        public string Payer { get; set; }
        public string PayerCode { get; set; }
        public string BillType { get; set; }
        public string PaymentIdentifier { get; set; }
        public string CheckNumber { get; set; }
        public string ImportedPaymentStatus { get; set; }
        public string PaymentCode { get; set; }
        /// <summary>
        /// Totals and Balance are stored values; nothing here sums them from PaymentCharges.
        /// </summary>
        public decimal TotalBilled { get; set; }
        public decimal TotalPaid { get; set; }
        public decimal TotalAdjusted { get; set; }
        public decimal TotalPatientResponsibility { get; set; }
        public decimal Balance { get; set; }
        public DateTime? CollectionDate { get; set; }
        public bool OnHold { get; set; }
        public bool OverBilled { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until a list is assigned.
        /// </summary>
        public List<PreviousERAPaymentChargeDTO> PaymentCharges { get; set; }
    }
}
