/*
 * Flattens the order, patient and client details that EDI validation reports need into one row.
 * RequiredResultDTO copies these fields into its own when it builds a row from this source, using
 * OrderId as both its Id and its OrderId.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI
{
    public class InvoiceExtraEdiDTO: LISDTO
    {
        public DateTime? OrderCollectionDate { get; set; }
        public string OrderPriorAuth { get; set; }
        public string OrderCode { get; set; }
        public string PatientFullName { get; set; }
        public string PatientCode { get; set; }
        /// <summary>
        /// Birth and order dates are kept as strings, so they arrive already formatted, while the
        /// collection date stays a nullable DateTime.
        /// </summary>
        public string PatientDOB { get; set; }
        public string OrderDate { get; set; }
        public string PatientPhone { get; set; }
        public string ClientAddress { get; set; }        
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string PatientRoomAndBed { get; set; }
        public string PatientUnit { get; set; }
        public int OrderId { get; set; }
        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }
        public string ClientPhone { get; set; }
        public string ClientFax { get; set; }
        public string ClientEmail { get; set; }
    }
}
