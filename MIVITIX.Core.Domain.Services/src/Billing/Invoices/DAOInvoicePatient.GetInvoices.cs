/*
 * Builds invoice rows for patient-billed orders. It keeps the orders among the given ids, from the
 * repository's GetActives query, whose billing type matches. It reads patient, client, level-0
 * test, physician and held-case data in one projected database query, then formats the rows into
 * DTOs in memory. ToArray splits the two stages. The first stage is translated to SQL by Entity
 * Framework, while the second uses string.Join and ToString calls that run only over the
 * materialized rows.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {
        /// <summary>
        /// An empty orderids gives an empty result. The returned sequence is a lazy Select over the
        /// array, so each enumeration builds fresh DTO objects.
        /// </summary>
        private IEnumerable<InvoiceClientPatientDTO> GetInvoices(IEnumerable<int> orderids, BillingType billtype = BillingType.TransactionReference)
        {
            // orderids.Contains becomes an IN list in the SQL, and the two Where filters combine
            // with AND, so an order must match both an id and billtype.
            IQueryable<Order> xq = _context.GetRepository<Order>().GetActives()
                .Include(t => t.Tests)
                .Include(t => t.Physicians)
                .Include(t => t.Cases)
                .Where(t => orderids.Contains(t.Id))
                .Where(t => t.BillingInfoType == billtype);

            // The explicit null checks turn a missing client, patient or room unit into an empty
            // string. The other navigation reads have no such check in this projection. Only tests
            // with Level 0 are kept. ClientZipCode appends the extra part when it is not empty:
            // code 12345 with extra 6789 gives "12345-6789", and with "" gives "12345".
            var q = xq.Select(o => new
            {
                o.Id,
                o.CodeValue,
                o.BillingInfoType,
                o.Patient.Code,
                o.PatientLastName,
                o.PatientFirstName,
                o.Patient.BirthDate,
                PatientClient = o.PatientClient == null ? "" : o.PatientClient.Name,
                ClientCode = o.PatientClient == null ? "" : o.PatientClient.Code,
                PatientPhone = o.Patient == null ? "" : o.Patient.Phone,
                PatientRoom = o.PatientRoom != null && o.PatientRoom.Unit != null ? o.PatientRoom.Unit.Code : "",
                o.PatientAddress,
                PatientCity = o.PatientCity.Name,
                PatientState = o.PatientState.Name,
                PatientZipCode = o.PatientZipCode.Code,
                o.BillingSystemStatus,
                o.OrderDate,
                o.CollectionDate,
                o.Active,
                Tests = o.Tests.Where(ts =>ts.Level==0).Select(ts => new { ShortName = ts.Test.ShortName, Name = ts.Test.Name }),
                o.PatientId,
                o.Physicians,
                o.Patient.BillingInformation,
                o.Status,
                o.PatientClientId,
                o.BillingStatus,
                o.OrderStatusJob,
                CasesWithHoldBilling = o.Cases.Where(x => x.HoldBilling),
                ClientAddress = o.PatientClient.Address,
                ClientCityName = o.PatientClient.ZipCode.City.Name,
                ClientState = o.PatientClient.ZipCode.City.State.USPCode,
                ClientZipCode = o.PatientClient.ZipCodeExtra != "" ? o.PatientClient.ZipCode.Code + "-" + o.PatientClient.ZipCodeExtra : o.PatientClient.ZipCode.Code,
                ClientPhone = o.PatientClient.Phone,
                ClientFax = o.PatientClient.Fax
            }).ToArray();

            // Each test shows its ShortName, or its Name when ShortName is empty. For example,
            // "CBC" plus an unnamed-short "Lipid Panel" gives "CBC; Lipid Panel". OrderDate uses
            // the "g" short date-time format of the current culture. JobStatus is the upper-cased
            // enum name. IsRequisition is always false here.
            return q.Select(t => new InvoiceClientPatientDTO
            {
                Id = t.Id,
                Code = t.CodeValue,
                PatientCode = t.Code,
                PatientLastName = t.PatientLastName,
                PatientFirstName = t.PatientFirstName,
                PatientClient = t.PatientClient,
                ClientCode = t.ClientCode,
                PatientPhone = t.PatientPhone,
                Address = t.PatientAddress,
                City = t.PatientCity,
                State = t.PatientState,
                ZipCode = t.PatientZipCode,
                BillingMode = t.BillingSystemStatus,
                PatientRoom = t.PatientRoom,
                OrderDate = t.OrderDate.ToString("g"),
                Active = t.Active,
                IsRequisition = false,
                Tests = string.Join("; ", t.Tests.Select(m => string.IsNullOrEmpty(m.ShortName) ? m.Name : m.ShortName)),
                PatientID = t.PatientId,
                Physicians = string.Join("; ", t.Physicians.Select(x => x.ToString())),
                ClientId = t.PatientClientId,
                JobStatus = t.OrderStatusJob.ToString().ToUpper(),
                CasesWithHoldBilling = t.CasesWithHoldBilling.Any() ? string.Join("; ", t.CasesWithHoldBilling.Select(x => x.Code)) : string.Empty,
                ClientAddress = t.ClientAddress,
                ClientCityName = t.ClientCityName,
                ClientState = t.ClientState,
                ClientZipCode = t.ClientZipCode,
                ClientPhone = t.ClientPhone,
                ClientFax = t.ClientFax,
                OrderBillingStatus = t.BillingStatus,
                BillingInfoType = t.BillingInfoType,
                PatientDoB = t.BirthDate,
                OrderCollectionDate = t.CollectionDate,
                Status = t.Status
            });
        }
    }
}
