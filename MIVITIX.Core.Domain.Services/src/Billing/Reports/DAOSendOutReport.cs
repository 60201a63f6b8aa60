/*
 * Builds send-out report rows for chosen orders from one Entity Framework unit of work that the
 * constructor opens and configures and Dispose releases. GetItems first collects the patient ids
 * of the active chosen orders. It then loads billing and diagnosis rows for those patients and
 * projects one row per test that has a reference lab. The billing and diagnosis lists are joined
 * to each row in memory by PatientId. Every database query runs while GetItems executes, so only
 * the final mapping to SendOutDTO is deferred.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Services.Billing.Reports
{
    /// <summary>
    /// Builds the send-out report, opening its own unit of work. Disposing this instance disposes
    /// that context.
    /// </summary>
    public class DAOSendOutReport : IDAOSendOutReport, IDisposable
    {
        protected readonly string _connectionString;
        protected readonly SqlConfiguration _configuration;
        /// <summary>
        /// Single context shared by every query in GetItems. It is created in the constructor and
        /// disposed only through Dispose.
        /// </summary>
        protected EfUnitOfWork _context;
        public DAOSendOutReport(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // The context is opened here rather than passed in, so this instance owns it and is
            // responsible for releasing it.
            _context = new EfUnitOfWork(connectionString);
            // With a null configuration the context keeps Entity Framework's default proxy,
            // change-detection and lazy-loading settings.
            if (configuration != null)
            {
                // These settings apply to every later query on this context, including the
                // projections in GetItems.
                _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
                _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
                _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
            }
        }

        public void Dispose()
        {
            // GetItems has already materialized all of its database results when it returns. Its
            // returned sequence can therefore still be enumerated after the context is disposed.
            _context?.Dispose();
        }
        /// <summary>
        /// Yields one row per test on the chosen orders that has a reference lab. Orders without
        /// such tests give no rows. orderIds is enumerated by three separate queries.
        /// </summary>
        public IEnumerable<SendOutDTO> GetItems(IEnumerable<int> orderIds)
        {
            // Patient ids are collected first so the billing and diagnosis lookups can each run as
            // one query and be matched to rows in memory.
            var patientIds = _context.GetRepository<Order>()
                .GetActives()
                .Where(t => orderIds.Contains(t.Id))
                .Select(t => t.PatientId)
                .ToArray();
            // Each payer line is labelled with the payer's name, or with the bill type's name when
            // no payer is set. It is kept as an anonymous row keyed by PatientId. Later each
            // report row takes the entries whose PatientId matches and formats them as
            // name[insuranceId]. For example, payer "PayerA" with insurance id "X1" becomes
            // "PayerA[X1]".
            var billings = _context.GetRepository<PatientBillingInformation>()
                .GetActives()
                .Where(t => patientIds.Contains(t.PatientId))
                .OrderBy(t => t.BillingOrder)
                .Take(3)
                .Select(t => new
                {
                    PatientId = t.PatientId,
                    BillingName = (t.Payer != null) ? t.Payer.Name : t.BillType.Name,
                    InsuranceId = t.InsuranceId
                })
                .ToArray();
            // Diagnoses relate to patients many-to-many. SelectMany therefore emits one
            // (PatientId, DxCode) pair for every patient linked to a kept diagnosis, including
            // patients outside patientIds. For example, a code linked to patients 5 and 9, where
            // only 5 is on a chosen order, yields pairs for both 5 and 9. The pair for 9 is never
            // matched, because report rows only carry patient ids from the chosen orders. A
            // patient with no diagnosis gets an empty Dxs array rather than null.
            var diagnosis = _context.GetRepository<BillingDiagnosis>()
                .GetActives()
                .Where(t => t.Patients.Any(o => patientIds.Contains(o.Id)))
                .SelectMany(o => o.Patients.Select(patient => new { PatientId = patient.Id, DxCode = o.Code }))
                .ToArray();
            // Null navigations inside this projection are evaluated in SQL, so they come back as
            // null values instead of throwing.
            return _context.GetRepository<Order>()
                .GetActives()
                .Where(t => orderIds.Contains(t.Id))
                .SelectMany(o =>
                    o.Tests.Where(t => t.Test.ReferenceLab != null),
                    (o, t) => new
                    {
                        OrderId = o.Id,
                        OrderCode = o.CodeValue,
                        PatientId = o.PatientId,
                        PatientCode = o.Patient.Code,
                        PatientFullName = o.PatientLastName + ", " + o.PatientFirstName,
                        PatientPhone = o.Patient.Phone,
                        PatientUnitName =(o.PatientRoom != null) ?  o.PatientRoom.Unit.Name : string.Empty,
                        PatientRoomName = (o.PatientRoom != null) ?  o.PatientRoom.Name : string.Empty,
                        PatientAddress = o.PatientAddress,
                        PatientCityName = (o.PatientCity != null) ?  o.PatientCity.Name : string.Empty,
                        PatientState =  (o.PatientZipCode.City != null && o.PatientZipCode.City.State != null) ? o.PatientZipCode.City.State.USPCode : string.Empty,
                        patientZipCode = (o.PatientZipCodeExtra !="" ) ? o.PatientZipCode.Code + "-" + o.PatientZipCodeExtra : o.PatientZipCode.Code,
                        BirthDate = o.Patient.BirthDate,
                        ClientName = o.PatientClient.Name,
                        TestId = t.TestId,
                        TestCode = t.Test.Code,
                        TestName = t.Test.ShortName,
                        ReferenceCode = t.Test.ReferenceLab.Code,
                        ReferenceLabName = t.Test.ReferenceLab.Name,
                        ReferenceLabId = t.Test.ReferenceLab.Id,
                        OrderingPhysicianName = (t.Physician != null) ?  t.Physician.LastName + ", " + t.Physician.FirstName : string.Empty,
                        RefPhone = t.Test.ReferenceLab.Phone,
                        AccountID= t.Test.ReferenceLab.ExportConfiguration .AccountId
                }).ToArray()
                .Select(t => new SendOutDTO()
                {
                    Id = t.OrderId,
                    OrderCode = t.OrderCode,
                    PatientId = t.PatientId,
                    PatientCode = t.PatientCode,
                    PatientFullName = t.PatientFullName,
                    PatientPhone = t.PatientPhone,
                    PatientAddress = t.PatientAddress,
                    PatientCityName = t.PatientCityName,
                    PatientState = t.PatientState,
                    PatientZipCode = t.patientZipCode,
                    PatientBirthDate = t.BirthDate,
                    PatientUnitName = t.PatientUnitName,
                    PatientRoomName = t.PatientRoomName,
                    ClientName = t.ClientName,
                    TestId = t.TestId,
                    TestCode = t.TestCode,
                    TestName = t.TestName,
                    ReferenceCode = t.ReferenceCode,
                    ReferenceLabName = t.ReferenceLabName,
                    ReferenceLabId = t.ReferenceLabId,
                    Dxs = diagnosis.Where(d => d.PatientId == t.PatientId).Select(d => d.DxCode).ToArray(),
                    Billings = billings.Where(d => d.PatientId == t.PatientId).Select(d => d.BillingName + "[" + d.InsuranceId + "]").ToArray(),
                    OrderingPhysicianName = t.OrderingPhysicianName,
                    ReferenceLabPhone = t.RefPhone,
                    AccountID = t.AccountID

                });
        }
    }
}
