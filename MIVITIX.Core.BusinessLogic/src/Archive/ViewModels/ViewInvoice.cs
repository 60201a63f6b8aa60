/*
 * Holds a flat row of invoice, patient, client, order, billing and salesman values used by archive
 * views. The per-diem constructor is the only code here that fills the row from data. It marks the
 * row as per diem, copies identity, dates, code, comment, billed amount and joined internal
 * comments from the invoice, then the client id when the invoice has one. The InvoiceName setter
 * rewrites per-mile charge names on every assignment. InvoiceComparer lets collections of these
 * rows be deduplicated or looked up by Id alone.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    /// <summary>
    /// With IsError set to false, any use of this type produces a warning instead of failing the
    /// build.
    /// </summary>
    [Obsolete("This wont be used anymore.", false)]
    public class ViewInvoice : LISEntity
    {
        /// <summary>
        /// A private auto-property used as the backing store for InvoiceName, so the rename rule
        /// below runs only through the public setter.
        /// </summary>
        private string _invoceName { get; set; }
        public string InvoiceName
        {
            get { return _invoceName; }
            set
            {
                // The match is case-sensitive and on a substring, so "MILEAGE PER MILE" becomes
                // "TRAVEL FEE" while "per mile" is kept as given; a null value throws because
                // Contains is called on it.
                _invoceName = (value.Contains("PER MILE")) ? "TRAVEL FEE" : value;
            }
        }
        public DateTime BilledDate { get; set; }
        public DateTime Date { get; set; }


        public decimal AmountBilled { get; private set; }
        public decimal AmountPaid { get; set; }
        public string InvoiceCode { get; private set; }
        public string Comments { get; set; }
        public decimal Cost { get; private set; }
        public string PatientCode { get; set; }
        public string InvoiceComment { get; private set; }
        public string PatientName { get; set; }
        public int LevelLetter { get; set; }
        public decimal Balance { get; set; }
        public bool IsPerdiem { get; set; }
        public string TransactionType { get; private set; }
        public byte[] Codebar { get; set; }
        public string PatientFullName { get; set; }
        public DateTime? PatientDOB { get; set; }
        public string UnitName { get; private set; }
        public string RoomName { get; private set; }
        public string PatientFullAddress { get; set; }
        public string PatientRoomAndBed { get; private set; }
        public string PatientPhone { get; set; }
        public string PatientFax { get; set; }
        public string PatientAddress { get; set; }
        public string PatientCityStateZipCode { get; set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public DateTime? BirthDate { get; private set; }
        public string ResponsiblePartyFullName { get; private set; }
        public string ResponsiblePartyFullAddress { get; private set; }
        public string ClientName { get; set; }
        public string ClientCode { get; private set; }
        public string ClientPhone { get; private set; }
        public string PatientPrimaryPhysicianName { get; private set; }
        public string ClientFax { get; private set; }
        public string ClientAddress { get; private set; }
        public string ClientCityState { get; set; }
        public string ClientAddressShort { get; set; }
        public int ClientId { get; private set; }
        public string Name { get; private set; }
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public string CollectedBy { get; private set; }
        public string CollectionSitesDisplayText { get; private set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; private set; }
        public DateTime? Reported { get; private set; }
        public string ReportComment { get; private set; }
        public string AdditionalCopies { get; private set; }
        public string OrderStatusValue { get; private set; }
        public bool NotTests { get; private set; }
        public DateTime OrderDate { get; private set; }
        public string OrderingPhysicians { get; private set; }
        public string BillTo { get; private set; }
        public string InsuranceName { get; private set; }
        public string Payer { get; private set; }
        public string InsuranceId { get; private set; }
        public string InstanceGroupId { get; private set; }
        public decimal RealPaid { get; set; }
        public decimal Billed { get; set; }
        public decimal Price { get; set; }
        public decimal SinglePrice { get; private set; }
        public int UnitCount { get; set; }
        public string InvoiceStatusValue { get; private set; }
        public string GetBillableType { get; set; }
        public string CptCodes { get; set; }
        public string CptCodeName { get; set; }
        public int Sort { get; set; }
        public string OnlinePaymentURL { get; set; }
        public bool IncludeOnlinePaymentURL { get; set; }
        public string SecretCode { get; set; }
        public int SalesmanId { get; set; }
        public string SalesmanName { get; set; }
        public float SalesmanCommision { get; set; }
        public int billableEntityOrder { get; set; }


        /// <summary>
        /// Leaves every property at its default, so InvoiceName stays null until assigned.
        /// </summary>
        public ViewInvoice()
        {
        }

        public ViewInvoice(InvoicePerDiem invoice)
        {
            IsPerdiem = true;
            // The flag is set before filling, and ClientId is assigned afterwards; when the
            // invoice has no client id, ClientId stays 0.
            FillInvoice(invoice);
            if (invoice.ClientId.HasValue)
            {
                ClientId = invoice.ClientId.Value;
            }
        }

        private void FillInvoice(InvoiceBase invoice)
        {
            Id = invoice.Id;
            // Both dates come from the single invoice date, so BilledDate and Date always match
            // after filling.
            BilledDate = invoice.Date;
            Date = invoice.Date;
            InvoiceCode = invoice.Code;
            InvoiceComment = invoice.InvoiceComment;
            // The billed amount is not read from the invoice directly but taken from an
            // InvoiceBusinessObject wrapped around it.
            AmountBilled = new InvoiceBusinessObject(invoice).AmountBilled;
            if (invoice.InternalComments != null)
            {
                // Comment texts are joined with CRLF, so two comments "A" and "B" give "A\r\nB";
                // an empty list gives an empty string and a null list leaves Comments null.
                Comments = string.Join("\r\n", invoice.InternalComments.Select(t => t.Text).ToArray());
            }
        }

        /// <summary>
        /// Keeps the first character and lowercases the rest, so "SMITH" becomes "Smith"; an empty
        /// or null name throws before any text is built.
        /// </summary>
        private string formatLowerName(string name)
        {
            var Tail = name.Substring(1, name.Length - 1);
            var head = name.Substring(0, 1);
            return $"{head}{Tail.ToLower()}";

        }

    }

    public class InvoiceComparer : IEqualityComparer<ViewInvoice>
    {
        // Invoices are equal if their Ids are equal.
        public bool Equals(ViewInvoice x, ViewInvoice y)
        {
            return x.Id == y.Id;
        }


        /// <summary>
        /// Returning the Id itself keeps hashing consistent with Equals; both methods throw if
        /// given a null row.
        /// </summary>
        public int GetHashCode(ViewInvoice cr)
        {
            return cr.Id;
        }
    }
}
