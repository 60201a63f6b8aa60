/*
 * Builds the per-order rows shown for one client invoice. It reads the invoice's active orders
 * through the shared _context, projects only the needed order, patient, client, test, physician
 * and case fields, and materializes them in one query. It then maps each row to an
 * InvoiceClientPatientDTO, flattening collections into "; "-joined strings. Finally it attaches
 * that order's charges through GetChargesByInvoiceId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceClient : DAO<BillingInvoiceClient>, IDAOInvoiceClient
    {
        /// <summary>
        /// Returns one DTO per active order on the invoice. An unknown invoiceId, or an invoice
        /// with no active orders, yields an empty list rather than null.
        /// </summary>
        public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(int invoiceId)
        {
            var result = new List<InvoiceClientPatientDTO>();

            // Only tests at Level 0 are projected, and only cases with HoldBilling set. Physician
            // names are built in the query as "LastName, FirstName". ToList runs the query once,
            // so the formatting in the loop below happens in memory.
            var invoices = _context.GetRepository<BillingInvoiceClient>().GetAll(false).Where(x => x.Id == invoiceId)
                                .SelectMany(o => o.Orders.Where(x => x.Active == true))
                                .Select(o => new
                                {
                                    o.Id,
                                    o.BillingStatus,
                                    o.CodeValue,
                                    o.BillingInfoType,
                                    o.OrderDate,
                                    o.CollectionDate,
                                    o.Status,
                                    o.OrderStatusJob,
                                    o.PatientId,
                                    PatientCode = o.Patient.Code,
                                    o.PatientLastName,
                                    o.PatientFirstName,
                                    PatientBirthDate = o.Patient.BirthDate,
                                    o.BillingSystemStatus,
                                    PatientRoom = o.PatientRoom.Unit.Code,
                                    PatientPhone = o.Patient.Phone,
                                    PatientClientId = o.PatientClientId,
                                    PatientClientCode = o.PatientClient.Code,
                                    PatientClientName = o.PatientClient.Name,
                                    Tests = o.Tests.Where(t => t.Level == 0).Select(t => new { ShortName = t.Test.ShortName, t.Test.Name }),
                                    Physicians = o.Physicians.Select(p => new { Name = p.LastName + ", " + p.FirstName }),
                                    Cases = o.Cases.Where(c => c.HoldBilling).Select(c => new {c.Code})
                                }).ToList();

            // Rows keep the order returned by the query, and each row produces exactly one DTO.
            foreach (var i in invoices)
            {
                // Tests prefers ShortName and falls back to Name when ShortName is null or empty.
                // For example, tests ("CBC", …) and ("", "Glucose") become "CBC; Glucose".
                // OrderDate uses the "g" short date/time format of the current culture. JobStatus
                // is the upper-cased ToString of OrderStatusJob.
                var x = new InvoiceClientPatientDTO
                {
                    Id = i.Id,
                    Active = true,
                    IsRequisition = false, //always false
                    ChargesFullyLoaded = true,
                    Code = i.CodeValue,
                    BillingMode = i.BillingSystemStatus,
                    OrderDate = i.OrderDate.ToString("g"),
                    JobStatus = i.OrderStatusJob.ToString().ToUpper(),
                    PatientID = i.PatientId,
                    PatientCode = i.PatientCode,
                    PatientLastName = i.PatientLastName,
                    PatientFirstName = i.PatientFirstName,
                    PatientRoom = i.PatientRoom,
                    PatientPhone = i.PatientPhone,
                    ClientId = i.PatientClientId,
                    PatientClient = i.PatientClientName,
                    ClientCode = i.PatientClientCode,
                    //Tests
                    Tests = string.Join("; ", i.Tests.Select(m => string.IsNullOrEmpty(m.ShortName) ? m.Name : m.ShortName)),
                    Physicians = (i.Physicians != null && i.Physicians.Any()) ? string.Join("; ", i.Physicians.Select(p => p.Name)) : string.Empty,
                    CasesWithHoldBilling = i.Cases.Any() ? string.Join("; ", i.Cases.Select(c => c.Code)) : string.Empty,
                    OrderBillingStatus = i.BillingStatus,
                    BillingInfoType = i.BillingInfoType,
                    PatientDoB = i.PatientBirthDate,
                    OrderCollectionDate = i.CollectionDate,
                    Status = i.Status
                };

                // The single-order list limits charges to this order within the invoice, which
                // means one charge lookup runs for each order row.
                x.Charges = GetChargesByInvoiceId(invoiceId, new List<int> { i.Id }).ToList();
                result.Add(x);
            }

            // The result is a fully built list, not a deferred query, so callers can enumerate it
            // repeatedly without hitting the database again.
            return result;
        }
    }
}
