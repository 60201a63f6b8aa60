/*
 * Builds invoice rows for patient-billed orders among the given order ids, then fills in each
 * row's mailing address from patient data. One query gathers the distinct patients of those
 * orders, with the patient's own address and the addresses of linked contacts and attorneys. A
 * second query projects the matching orders into InvoiceClientPatientDTO values. Each DTO is then
 * matched to its patient and given the first contact's address, else the first attorney's, else
 * the patient's own.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;
  public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
  {
    /// <summary>
    /// orderIds is read by two separate query filters, so it is enumerated more than once; an empty
    /// sequence yields an empty list.
    /// </summary>
    private IEnumerable<InvoiceClientPatientDTO> GetPatientInvoices(IEnumerable<int> orderIds)
    {
      // Distinct plus ToList gives an in-memory id list that the patient query below can filter
      // on.
      var patientIds = _context.GetRepository<Order>().GetAll(false).Where(x => orderIds.Contains(x.Id)).Select(x => x.PatientId).Distinct().ToList();
      var sc = _context.GetRepository<Patient>().GetAll(false).Where(x => patientIds.Contains(x.Id));
      // ToList runs the patient query here. City, State and ZipCode come from the patient's,
      // contact's or attorney's own navigation names, not from the client's zip code chain used
      // for the Client fields.
      var psc = sc.Select(x => new { PatientId = x.Id , x.Address , City = x.City.Name , State = x.State.Name , ZipCode = x.ZipCode.Code , Attorneys = x.Attorney.Select(a => new { a.AttorneyId , AttorneyAddress = a.Attorney.Address , City = a.Attorney.City.Name , State = a.Attorney.State.Name , ZipCode = a.Attorney.ZipCode.Code }) , Contacts = x.Contacts.Select(c => new { c.ContactId , ContactAddress = c.Contact.Address , City = c.Contact.City.Name , State = c.Contact.State.Name , ZipCode = c.Contact.ZipCode.Code }) }).ToList();
      var osc1 = _context.GetRepository<Order>().GetActives().Include(t => t.Tests).Include(t => t.Physicians).Include(t => t.Cases);
      // Only orders whose ids were passed are kept, and the next filter further drops any whose
      // BillingInfoType is not Patient.
      var osc2 = osc1.Where(t => orderIds.Contains(t.Id));
      // The anonymous projection runs in the database up to ToList; the string building after it
      // runs in memory. Only level-0 tests are listed, using ShortName or else Name, so "CBC" plus
      // an empty-short-name "Lipid Panel" gives "CBC; Lipid Panel". ClientZipCode joins a
      // non-empty extra, e.g. "12345-6789". CasesWithHoldBilling is empty when no case holds
      // billing.
      var osc = osc2.Where(t => t.BillingInfoType == BillingType.Patient).Select(o => new { Id = o.Id, CodeValue = o.CodeValue, BillingInfoType = o.BillingInfoType, PatientCode = o.Patient.Code, PatientLastName = o.PatientLastName, PatientFirstName = o.PatientFirstName, BirthDate = o.Patient.BirthDate, PatientClient = o.PatientClient != null ? o.PatientClient.Name : "", ClientCode = o.PatientClient != null ? o.PatientClient.Code : "", PatientPhone = o.Patient != null ? o.Patient.Phone : "", PatientRoom = o.PatientRoom != null && o.PatientRoom.Unit != null ? o.PatientRoom.Unit.Code : "", BillingSystemStatus = o.BillingSystemStatus, OrderDate = o.OrderDate, CollectionDate = o.CollectionDate, Active = o.Active, Tests = o.Tests.Where(ts => ts.Level == 0).Select(ts => new { ShortName = ts.Test.ShortName, Name = ts.Test.Name }), PatientId = o.PatientId, Physicians = o.Physicians, PatientBillingInformations = o.Patient.BillingInformation, OrderStatus = o.Status, ClientId = o.PatientClientId, BillingStatus = o.BillingStatus, OrderStatusJob = o.OrderStatusJob, Cases = o.Cases.Where(x => x.HoldBilling), ClientAddress = o.PatientClient.Address, ClientCityName = o.PatientClient.ZipCode.City.Name, ClientState = o.PatientClient.ZipCode.City.State.USPCode, ClientZipCode = o.PatientClient.ZipCodeExtra != "" ? o.PatientClient.ZipCode.Code + "-" + o.PatientClient.ZipCodeExtra : o.PatientClient.ZipCode.Code, ClientPhone = o.PatientClient.Phone, ClientFax = o.PatientClient.Fax, ClientEmail = o.PatientClient.Email }).ToList().Select(t => new InvoiceClientPatientDTO { Id = t.Id, Code = t.CodeValue, PatientCode = t.PatientCode, PatientLastName = t.PatientLastName, PatientFirstName = t.PatientFirstName, PatientClient = t.PatientClient, ClientCode = t.ClientCode, PatientPhone = t.PatientPhone, BillingMode = t.BillingSystemStatus, PatientRoom = t.PatientRoom, OrderDate = t.OrderDate.ToString("g"), Active = t.Active, IsRequisition = false, Tests = string.Join("; ", t.Tests.Select(m => (!string.IsNullOrEmpty(m.ShortName)) ? m.ShortName : m.Name)), PatientID = t.PatientId, Physicians = string.Join("; ", t.Physicians.Select(x => (x.ToString()))), ClientId = t.ClientId, JobStatus = t.OrderStatusJob.ToString().ToUpper(), CasesWithHoldBilling = t.Cases.Any() ? string.Join("; ", t.Cases.Select(x => x.Code)) : string.Empty, ClientAddress = t.ClientAddress, ClientCityName = t.ClientCityName, ClientState = t.ClientState, ClientZipCode = t.ClientZipCode, ClientPhone = t.ClientPhone, ClientFax = t.ClientFax, ClientEmail = t.ClientEmail, OrderBillingStatus = t.BillingStatus, BillingInfoType = t.BillingInfoType, PatientDoB = t.BirthDate, OrderCollectionDate = t.CollectionDate, Status = t.OrderStatus });
      var srv = psc.ToList();
      // osc is a deferred in-memory Select, so ToList is needed to fix the DTO instances;
      // otherwise re-enumerating would create fresh DTOs and lose the addresses set below.
      var srv2 = osc.ToList();
      foreach (var invoiceClientPatientDto in srv2)
      {
        // SingleOrDefault would throw on two entries with the same id; the patient ids were made
        // distinct, so each patient appears once.
        var z = srv.SingleOrDefault(x => x.PatientId == invoiceClientPatientDto.PatientID);
        if (z != null)
        {
          // Contacts take precedence over attorneys, and First takes whichever comes first since
          // no ordering is applied.
          if (z.Contacts.Any())
          {
            var contact = z.Contacts.First();
            invoiceClientPatientDto.Address = contact.ContactAddress;
            invoiceClientPatientDto.City = contact.City;
            invoiceClientPatientDto.State = contact.State;
            invoiceClientPatientDto.ZipCode = contact.ZipCode;
          }
          else if (z.Attorneys.Any())
          {
            var attorney = z.Attorneys.First();
            invoiceClientPatientDto.Address = attorney.AttorneyAddress;
            invoiceClientPatientDto.City = attorney.City;
            invoiceClientPatientDto.State = attorney.State;
            invoiceClientPatientDto.ZipCode = attorney.ZipCode;
          }
          else
          {
            // With no contact or attorney, the patient's own address is used.
            invoiceClientPatientDto.Address = z.Address;
            invoiceClientPatientDto.City = z.City;
            invoiceClientPatientDto.State = z.State;
            invoiceClientPatientDto.ZipCode = z.ZipCode;
          }
        }
      }
      // Rows whose patient was not found are returned without these address fields set.
      return srv2;
    }
  }
}
