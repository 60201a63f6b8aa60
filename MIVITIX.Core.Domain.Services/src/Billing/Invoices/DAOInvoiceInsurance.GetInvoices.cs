/*
 * Builds insurance invoice rows for a set of order ids by joining two lists that are both loaded
 * into memory first. One list holds the invoice–order pairs, with patient, bill type and payer
 * ids. The other holds the active insurance-billed orders with those ids, flattened into one
 * anonymous shape that carries patient, test, physician, case and client details. The two lists
 * are joined on order id, and each match becomes an InvoiceInsuranceDTO whose Billing value comes
 * from GetInvoiceBillingInfo for that patient and invoice.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        #region Actions
        /// <summary>
        /// Yields one DTO per (order, invoice) pair, so an order on two invoices appears twice and
        /// an order on no invoice does not appear. Orders that are inactive or not billed to
        /// insurance are also left out. An empty orderIds gives an empty result.
        /// </summary>
        private IEnumerable<InvoiceInsuranceDTO> GetInvoices(IEnumerable<int> orderIds)
        {

            // The invoice set is not narrowed here. Narrowing happens through each invoice's
            // Orders in the next step.
            var invoices = _context.GetRepository<BillingInvoiceInsurance>().GetAll();
            // Flattens each invoice into one entry per linked order whose id is in orderIds,
            // keeping the invoice id beside the order's id and patient id. ToList materialises the
            // pairs so the later in-memory Join can use them.
            var invoicesWithOrderId = invoices.SelectMany(t => t.Orders.Where(o => orderIds.Contains(o.Id)), (t, o) => new { invoiceId = t.Id, orderId = o.Id, patientId = o.PatientId, BillTypeId = t.BillTypeId, PayerId = t.PayerId }).ToList();

            // The projection runs at ToArray and names only the needed columns. Only level-0 tests
            // and only cases with HoldBilling set are kept. ClientZipCode appends the extra part
            // when it is not empty, so code 12345 with extra 6789 becomes "12345-6789", and an
            // empty extra leaves just "12345". The Join after ToArray runs in memory, which is
            // where GetInvoiceBillingInfo is called for each match. Outer rows keep the descending
            // id order. Each test is shown by its short name, or by its name when the short name
            // is empty. Physicians and hold-billing case codes are joined with "; ".
            var orders = _context.GetRepository<Order>().GetActives()
            .Include(x => x.Tests)
            .Include(x => x.Physicians)
            .Include(x => x.Cases)
            .Include(x => x.PatientCity)
            .Include(x => x.PatientState)
            .Include(x => x.PatientZipCode)
            .Where(t => orderIds.Contains(t.Id) && t.BillingInfoType == BillingType.Insurance)
            .OrderByDescending(t => t.Id)
            .Select(x => new
            {
                Id = x.Id,
                CodeValue = x.CodeValue,
                BillingInfoType = x.BillingInfoType,
                PatientCode = x.Patient.Code,
                PatientLastName = x.PatientLastName,
                PatientFirstName = x.PatientFirstName,
                PatientClient = x.PatientClient != null ? x.PatientClient.Name : "",
                PatientRoom = x.PatientRoom != null && x.PatientRoom.Unit != null ? x.PatientRoom.Unit.Code : "",
                ZipCodeExtra = x.PatientZipCodeExtra,
                OrderDate = x.OrderDate,
                CollectionDate = x.CollectionDate,
                Active = x.Active,
                Tests = x.Tests.Where(ts => ts.Level == 0).Select(ts => new { ShortName = ts.Test.ShortName, Name = ts.Test.Name }),
                PatientId = x.PatientId,
                Physicians = x.Physicians,
                OrderStatus = x.Status,
                ClientId = x.PatientClientId,
                BillingStatus = x.BillingStatus,
                BillingSystemStatus = x.BillingSystemStatus,
                OrderStatusJob = x.OrderStatusJob,
                Cases = x.Cases.Where(c => c.HoldBilling).Select(c => c.Code),
                Address = x.PatientAddress,
                City = x.PatientCity.Name,
                State = x.PatientState.Name,
                ZipCode = x.PatientZipCode.Code,
                BirthDate = x.Patient.BirthDate,
                Phone = x.Patient.Phone,
                Employer = x.Employer != null ? x.Employer.ShortName : string.Empty,
                Gender = x.Patient.Gender,
                PatientUnit = x.PatientRoom != null ? x.PatientRoom.Unit.Name : string.Empty,
                PatientClientCode = x.PatientClient.Code,
                AttorneyId = x.AttorneyId,
                InjuryDate = x.InjuryDate,
                OrderingPhysicians = x.Physicians.Select(p => new OrderingPhysicianDTO
                {
                    Id = p.Id,
                    Code = p.Code,
                    Name = p.LastName + ", " + p.FirstName
                }),
                ClientAddress = x.PatientClient.Address,
                ClientCityName = x.PatientClient.ZipCode.City.Name,
                ClientState = x.PatientClient.ZipCode.City.State.USPCode,
                ClientZipCode = x.PatientClient.ZipCodeExtra != "" ? x.PatientClient.ZipCode.Code + "-" + x.PatientClient.ZipCodeExtra : x.PatientClient.ZipCode.Code,
                ClientPhone = x.PatientClient.Phone,
                ClientFax = x.PatientClient.Fax,
                ClientEmail = x.PatientClient.Email


            }).ToArray().Join(invoicesWithOrderId, x => x.Id, b => b.orderId, (t, b) => new InvoiceInsuranceDTO
            {
                Id = t.Id,
                BillingStatus = t.BillingStatus,
                Code = t.CodeValue,
                BillingInfoType = t.BillingInfoType,
                PatientCode = t.PatientCode,
                PatientLastName = t.PatientLastName,
                PatientFirstName = t.PatientFirstName,
                PatientDoB = t.BirthDate,
                PatientClient = t.PatientClient,
                PatientRoom = t.PatientRoom,
                OrderDateCurrent = t.OrderDate,
                CollectionDate = t.CollectionDate,
                Active = t.Active,
                IsRequisition = false,
                Tests = string.Join("; ", t.Tests.Select(m => !string.IsNullOrEmpty(m.ShortName) ? m.ShortName : m.Name)),
                PatientID = t.PatientId,
                Physicians = string.Join("; ", t.Physicians.Select(x => x.ToString())),
                OrderStatus = t.OrderStatus,
                ClientId = t.ClientId,
                JobStatus = t.OrderStatusJob,
                Billing = GetInvoiceBillingInfo(b.patientId, b.invoiceId),
                PatientClientCode = t.PatientClientCode,
                PatientUnit = t.PatientUnit,
                PatientGender = t.Gender,
                Employer = t.Employer,
                PatientPhone = t.Phone,
                AttorneyId = t.AttorneyId,
                InjuryDate = t.InjuryDate,
                OrderingPhysicians = t.OrderingPhysicians,
                BillingMode = t.BillingSystemStatus,
                ZipCodeExtra = t.ZipCodeExtra,
                ZipCode = t.ZipCode,
                CasesWithHoldBilling = t.Cases.Any() ? string.Join("; ", t.Cases) : string.Empty,
                ClientAddress = t.ClientAddress,
                ClientCityName = t.ClientCityName,
                ClientState = t.ClientState,
                ClientZipCode = t.ClientZipCode,
                ClientPhone = t.ClientPhone,
                ClientFax = t.ClientFax,
                ClientEmail = t.ClientEmail

            });
            // The Join result is returned unevaluated. Each enumeration repeats the join and calls
            // GetInvoiceBillingInfo again for every row, although both database loads have already
            // finished.
            return orders;

        }
        #endregion
    }
}
