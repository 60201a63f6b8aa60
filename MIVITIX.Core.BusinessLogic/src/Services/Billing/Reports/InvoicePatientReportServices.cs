/*
 * Builds patient invoice report rows from the database and attaches each row's transactions,
 * responsible parties, billed items and an order-level money summary. GetInvoices runs several
 * independent queries, each over the invoice ids split by Split(1000), and turns every result into
 * a list. It then joins those lists in memory by invoice id and patient record id. For each
 * resulting row it calls GetSummaryTransactionbyOrder, which runs its own queries for that order's
 * insurance charges, insurance payments and patient responsibility. Both methods share the one
 * unit of work that the constructor opens and Dispose releases, so they must be called before
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports;

/// <summary>
/// Report service that owns a database unit of work for its whole lifetime, so one instance serves
/// many report calls and is disposed once when they are finished.
/// </summary>
public class InvoicePatientReportServices : IInvoicePatientReportServices, IDisposable
{
    /// <summary>
    /// Connection string kept from the constructor; it is used only to build the unit of work
    /// below.
    /// </summary>
    private readonly string _connectionString;
    /// <summary>
    /// Stored from the constructor; no method shown here reads it.
    /// </summary>
    private readonly SqlConfiguration _configuration;
    /// <summary>
    /// Shared by every query in both methods, which run one after another against this single unit
    /// of work.
    /// </summary>
    private readonly EfUnitOfWork _context;

    /// <summary>
    /// Opens the unit of work straight away. A bad connection string will therefore show up here or
    /// at the first query, not later at Dispose.
    /// </summary>
    public InvoicePatientReportServices(string connectionString, SqlConfiguration configuration)
    {
        _connectionString = connectionString;
        _configuration = configuration;
        // Created here and owned by this instance; nothing outside the class gets a reference to
        // it.
        _context = new EfUnitOfWork(_connectionString);
    }

    public void Dispose()
    {
        // The null-conditional guards against a null context. Repeated Dispose calls are passed on
        // to the unit of work unchanged.
        _context?.Dispose();
    }

    /// <summary>
    /// Returns one row per invoice and order pair for the given invoice ids. invoiceIds is read
    /// once into a list, so a lazy sequence is not enumerated again by each of the chunked queries.
    /// An empty input yields empty lists everywhere and an empty result.
    /// </summary>
    public IEnumerable<InvoicePatientDTO> GetInvoices(IEnumerable<int> invoiceIds)
    {
        // x chunks of 1000
        var invoicesList = invoiceIds.ToList();
        // Loads every transaction whose parent is one of the invoices, chunk by chunk. Rows with
        // no parent are filtered out first, so ParentTransactionId.Value in the projection cannot
        // throw. The later loop matches these rows to invoices by ParentTransactionId.
        var transactions = invoicesList.Split(1000)
                                       .SelectMany(chunkIds => _context.GetRepository<BillingTransaction>().GetActives()
                                                      .Where(t => t.ParentTransactionId != null &&
                                                                  chunkIds.Contains(t.ParentTransactionId.Value))
                                                      .Select(t => new TransactionDTO
                                                      {
                                                          Code                  = t.Code,
                                                          TransactionType        = t.TransactionType,
                                                          AmountValue                = t.Amount,
                                                          Date                  = t.Date,
                                                          ParentTransactionId = t.ParentTransactionId.Value
                                                      }))
                                       .ToList();

        // Collects the patient of each requested invoice, in chunk order. Ids are not
        // deduplicated, so two invoices for one patient put that patient id in the list twice, and
        // possibly in two different chunks.
        var patientsIds = invoicesList.Split(1000)
                                      .SelectMany(chunkIds => _context.GetRepository<BillingInvoicePatient>().GetActives()
                                                      .Where(t => chunkIds.Contains(t.Id))
                                                      .Select(t => t.PatientId))
                                      .ToList();

        // Unfiltered query used as the inner side of the contact GroupJoin below. It is not run
        // here; it becomes part of each chunk's query.
        var contactQuery = _context.GetRepository<ResponsiblePartyContacts>().GetAll();
        // The GroupJoin matches rows on PatientId, so the ordered first match becomes
        // the guarantor. When nothing matches, DefaultIfEmpty adds a null element, and
        // FirstOrDefault then yields an empty or null contact.
        var contacts = patientsIds.Split(1000)
                                  .SelectMany(chunkIds => _context.GetRepository<ResponsiblePartyContacts>().GetActives()
                                                                  .Where(t => chunkIds.Contains(t.PatientId))
                                                                  .GroupJoin(contactQuery,
                                                                             p => p.PatientId,
                                                                             p => p.PatientId,
                                                                             (patient, contact) => new
                                                                                                   {
                                                                                                       Patient = patient,
                                                                                                       Contact = contact.DefaultIfEmpty()
                                                                                                   })
                                                                  .Select(t => new
                                                                               {
                                                                                   PatientId = t.Patient.PatientId,
                                                                                   Contact = t.Contact
                                                                                              .OrderBy(c => c.Order)
                                                                                              .Select(c => new ResponsiblePartyDTO
                                                                                                           {
                                                                                                               GuarantorName = c.Contact.LastName + ", " + c.Contact.FirstName,
                                                                                                               GuarantorAddress = c.Contact.Address,
                                                                                                               CityName = c.Contact.City.Name,
                                                                                                               State = c.Contact.State.USPCode,
                                                                                                               ZipCode = c.Contact.ZipCodeExtra != "" ? c.Contact.ZipCode.Code + "-" + c.Contact.ZipCodeExtra : c.Contact.ZipCode.Code
                                                                                                           }).FirstOrDefault()
                                                                               }))
                                  .ToList();


        // Inner side of the attorney GroupJoin, built the same way as contactQuery.
        var attorneyQuery = _context.GetRepository<ResponsiblePartyAttorney>().GetAll();
        // Mirrors the contact query for attorneys: each active attorney row of a patient in the
        // chunk is joined to all attorney rows of that patient. The row with the lowest Order is
        // projected to a ResponsiblePartyDTO, and the zip code is built as described for the
        // patient zip below.
        var attorneys = patientsIds.Split(1000)
                                   .SelectMany(chunkIds => _context.GetRepository<ResponsiblePartyAttorney>().GetActives()
                                                                   .Where(t => chunkIds.Contains(t.PatientId))
                                                                   .GroupJoin(attorneyQuery,
                                                                              p => p.PatientId,
                                                                              p => p.PatientId,
                                                                              (patient, attorney) => new
                                                                                                     {
                                                                                                         Patient = patient,
                                                                                                         Attorney = attorney.DefaultIfEmpty()
                                                                                                     })
                                                                   .Select(t => new
                                                                                {
                                                                                    PatientId = t.Patient.PatientId,
                                                                                    Attorney = t.Attorney
                                                                                                .OrderBy(c => c.Order)
                                                                                                .Select(c => new ResponsiblePartyDTO
                                                                                                             {
                                                                                                                 GuarantorName = c.Attorney.LastName + ", " + c.Attorney.FirstName,
                                                                                                                 GuarantorAddress = c.Attorney.Address,
                                                                                                                 CityName = c.Attorney.City.Name,
                                                                                                                 State = c.Attorney.State.USPCode,
                                                                                                                 ZipCode = c.Attorney.ZipCodeExtra != "" ? c.Attorney.ZipCode.Code + "-" + c.Attorney.ZipCodeExtra : c.Attorney.ZipCode.Code
                                                                                                             }).FirstOrDefault()
                                                                                }))
                                   .ToList();

        // Loads the billed line items of every invoice, each with its price, units, charge name
        // and CPT code. OwnerId carries the invoice id so the loop can group the items per invoice
        // in memory.
        var billedItemsDetails = invoicesList.Split(1000)
                                             .SelectMany(chunkIds => _context.GetRepository<BillingInvoiceData>().GetAll()
                                                             .Where(t => chunkIds.Contains(t.InvoiceId))
                                                             .Select(i => new BilledItemDTO
                                                                          {
                                                                              OwnerId = i.InvoiceId,
                                                                              Id = i.Id,
                                                                              SinglePrice = i.Price,
                                                                              CptCode = i.Charge.CptCode.Code,
                                                                              Name = i.Charge.ChargeName,
                                                                              UnitCount = i.Units
                                                                          }))
                                             .ToList();

        // SelectMany over Orders yields one DTO per order on the invoice. An invoice with three
        // orders gives three rows with the same Id, and an invoice with no orders gives no row at
        // all. PatientId holds the patient's code, while PatientRecordId holds the key that is
        // later matched against the attorney and contact lists. For the zip code, code 12345 with
        // extra 6789 gives "12345-6789", and an empty extra gives "12345".
        var invoicePatient = invoicesList.Split(1000)
                                         .SelectMany(chunkIds => _context.GetRepository<BillingInvoicePatient>().GetActives()
                                                         .Where(t => chunkIds.Contains(t.Id))
                                                         .SelectMany(t => t.Orders,
                                                                     (t, o) => new InvoicePatientDTO
                                                                               {
                                                                                   Id = t.Id,
                                                                                   OrderId = o.Id,
                                                                                   OrderCode = o.CodeValue,
                                                                                   OrderDate = o.OrderDate,
                                                                                   BilledDate = t.Date,
                                                                                   Balance = t.Balance,
                                                                                   InvoiceCode = t.Code,
                                                                                   PatientId = t.Patient.Code,
                                                                                   PatientRecordId = t.PatientId,
                                                                                   InvoiceStatus = t.Status,
                                                                                   PatientFullName = t.Patient.LastName + ", " + t.Patient.FirstName,
                                                                                   PatientAddress = t.Patient.Address,
                                                                                   PatientCityName = t.Patient.City.Name,
                                                                                   PatientState = t.Patient.State.USPCode,
                                                                                   PatientZipCode = t.Patient.ZipCodeExtra != "" ? t.Patient.ZipCode.Code + "-" + t.Patient.ZipCodeExtra : t.Patient.ZipCode.Code,
                                                                                   SecretCode = t.SecretCode,
                                                                                   Comment = t.ReportComment
                                                                               })).ToList();
        // All joins below run over the in-memory lists built above, so no further database work
        // happens here except the summary call.
        foreach (var item in invoicePatient)
        {
            // Rows that share an invoice Id (one per order) each get their own list holding the
            // same transactions.
            item.Transactions = transactions.Where(t => t.ParentTransactionId == item.Id).ToList();
            // A patient id can appear more than once in the attorney list, so the first entry is taken. That
            // happens whenever one patient's invoices fall into different chunks, or when two ids
            // in one chunk belong to the same patient, because each chunk query returns one entry
            // per matching attorney row.
            item.ResponsiblePartyAttorney = attorneys.FirstOrDefault(t => t.PatientId == item.PatientRecordId)?.Attorney;
            // Contacts follow the same rule as attorneys. A patient that appears more than once in
            // the contact list takes its first entry.
            item.ResponsiblePartyContact = contacts.FirstOrDefault(t => t.PatientId == item.PatientRecordId)?.Contact;
            // The same rule applies to billed items: every order row of an invoice receives all of
            // that invoice's items.
            item.BilledItems = billedItemsDetails.Where(t => t.OwnerId == item.Id).ToList();
            // Runs the summary queries once per row. Two rows for the same order therefore compute
            // the same summary twice.
            item.SummaryInvoiceTransaction = GetSummaryTransactionbyOrder(item.OrderId);
        }

        // The list is returned already materialized, so callers can enumerate it after Dispose.
        return invoicePatient;
    }

    /// <summary>
    /// Totals money for one order across every invoice that includes it. It first finds those
    /// invoice ids, then sums the insurance amounts on those ids that are not in status 3 or 4.
    /// Next it adds up the payments whose parent is one of those insurance ids and whose hold
    /// criteria is None. Finally it sums the patient share of the order's non-canceled
    /// patient-billed charges.
    /// </summary>
    public SummaryInvoiceTransactionDTO GetSummaryTransactionbyOrder(int orderId)
    {
        // Starts from a fresh DTO, so any total that is not set below keeps its default value.
        var result = new SummaryInvoiceTransactionDTO();
        // GetInvoices
        var invoiceIds = _context.GetRepository<BillingInvoice>().GetAll()
                                 .Where(t => t.Orders.Any(o => o.Id == orderId))
                                 .Select(t => t.Id).ToList();

        // GetInvoice Insurance
        var insAmount = _context.GetRepository<BillingInvoiceInsurance>().GetAll()
                                .Where(t => ((int) t.Status != 3 && (int) t.Status != 4) && invoiceIds.Contains(t.Id)) // !Cancelada && !Paid
                                .GroupBy(t => t.Id) // by Id
                                .Select(t => new
                                             {
                                                 Id = t.Key,
                                                 TotalInsurance = t.Sum(i => i.Amount)
                                             })
                                .ToList();

        // Only insurance ids that passed the status filter take part in the payment total, so
        // payments on excluded ones are not counted.
        var insuranceIds = insAmount.Select(t => t.Id).ToList();

        // Sums in memory over the grouped list, so no matching insurance rows gives 0.
        result.TotalChargesToInsurance = insAmount.Sum(t => t.TotalInsurance);

        // Get Insurance Payment
        result.TotalPaidByInsurance = _context.GetRepository<BillingTransaction>().GetActives()
                                              .Where(t => t.TransactionType == BillingTransactionType.Payment && insuranceIds.Contains((int) t.ParentTransactionId!) && t.HoldCriteria == BillingHoldCriteria.None)
                                              .Sum(t => (decimal?)t.Amount) ??
                                      0;

        // PR Boleteo
        result.TotalPatientResponsability = _context.GetRepository<Charge>().GetAll()
                                                    .Where(t => t.OrderId == orderId &&
                                                                t.BillMode == BillingChargeBillMode.Patient &&
                                                                t.Status != BillingChargeStatus.Canceled)
                                                    .Sum(t => (decimal?) (t.CoIns + t.CoPay + t.Deductible + t.PatientResponsabilityAmount)) ?? 0;

        // Example: insurance amounts 300 and 200 give TotalChargesToInsurance 500; payments of 100
        // and 50 with no hold give TotalPaidByInsurance 150. A charge with CoIns 10, CoPay 20,
        // Deductible 0 and PatientResponsabilityAmount 5 adds 35 to TotalPatientResponsability.
        // When no rows match, the nullable casts and ?? 0 turn the empty sums into 0.
        return result;
    }
}
