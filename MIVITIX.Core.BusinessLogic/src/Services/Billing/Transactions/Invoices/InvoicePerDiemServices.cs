/*
 * Builds per diem billing summaries for one client's patients over a date range, and works out the
 * setup values for creating per diem charges from a set of order ids. GetPatientPerDiem gathers
 * unbilled patient bills and existing per diem charge rows. It turns the bills into extra per diem
 * lines, then attaches every line and their summed amount to each matching patient.
 * GetPerDiemCharges merges per diem charge rows with charge type data from an
 * InvoiceChargeServices that shares this instance's unit of work. All queries run through the
 * single unit of work created in the constructor, so calls must come before Dispose.
 */
using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    /// <seealso cref="MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices.IInvoicePerDiemServices" />
    public class InvoicePerDiemServices : IInvoicePerDiemServices, IDisposable
    {
        #region Properties and Constructors

        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;

        /// <summary>
        /// Unit of work owned by this instance; every repository query here uses it, and it is also
        /// passed to InvoiceChargeServices.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="InvoicePerDiemServices"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The configuration.</param>
        public InvoicePerDiemServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;

            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Releases the unit of work; after this the service can no longer run queries.
            _context?.Dispose();
        }

        #endregion

        #region Read & Parse Data

        /// <summary>
        /// Lista de totales de cobro per diem por paciente
        /// </summary>
        public IEnumerable<PatientPerDiemDTO> GetPatientPerDiem(int clientId, DateTime startDate, DateTime endDate)
        {
            var patientIds = new List<int>();

            // Only bills not yet marked Billed are taken, with the bill Date inside the range,
            // both ends inclusive.
            var patientBills = _context.GetRepository<PatientBill>()
                .GetAll()
                .Where(x => x.ClientId == clientId && x.Date >= startDate && x.Date <= endDate && !x.Billed)
                .ProjectTo<PatientBillDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .ToList();

            // Materialized as a list so the lines built from patient bills can be appended to it
            // further down.
            var charges = GetPerDiemCharges(clientId, startDate, endDate).ToList();

            //verifiyting data before
            if (!patientBills.Any() &&
                !charges.Any())
            {
                // Nothing to bill from either source, so the patient query is skipped and an empty
                // list is returned.
                return new List<PatientPerDiemDTO>();
            }


            if (patientBills.Any())
            {
                patientIds.AddRange(patientBills.Select(x => x.PatientId).Distinct().ToList());
            }

            var chPatientId = charges.Select(x => x.PatientId).Distinct().ToList();

            // When at least one charge patient is new, all charge patient ids are appended, which
            // can repeat ids. For example, bills give {1,2} and charges give {2,3}, so the list
            // becomes {1,2,2,3}. The Contains filter below still returns patients 1, 2 and 3 once
            // each.
            if (charges.Any() && (chPatientId.Except(patientIds).Any()))
            {
                patientIds.AddRange(chPatientId);
            }

            // Each patient's bills collapse into one line: Units is the bill count, Price is the
            // first bill's ClientPerRate, and Amount is rate times count. For example, 3 bills at
            // 100 give Units 3 and Amount 300. These lines carry no Id or ChargeId.
            var perdiemCharges = GetPerDiemChargeByPatientBill(patientBills);

            charges.AddRange(perdiemCharges);

            // Only patients found in the repository get a result row; lines for ids with no
            // patient record are not returned.
            var result = _context.GetRepository<Patient>()
                .GetAll()
                .Where(x => patientIds.Contains(x.Id))
                .ProjectTo<PatientPerDiemDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .ToList();

            result.ForEach(t =>
            {
                // Price is the total of Amount over all of the patient's lines, both existing
                // charges and bill-derived lines. For example, lines of 60 and 300 give 360.
                t.PatientPerDiemCharges = charges
                    .Where(x => x.PatientId == t.Id).ToList();

                t.Price = charges
                    .Where(x => x.PatientId == t.Id)
                    .Sum(x => x.Amount);
            });

            return result;
        }

        /// <summary>
        /// Parámetros para la creación de cobro per diem
        /// </summary>
        public CreateConfigPerDiemDTO GetCreateConfigPerdiem(IEnumerable<int> orderIds)
        {
            // Order ids are checked in chunks of 1000, one Any query per chunk. If no chunk has a
            // per diem charge in Charge status, an empty configuration is returned.
            if (
                !orderIds.Split(1000).Select(shunk =>
                    _context.GetRepository<Charge>().GetAll().Any(
                        t => t.BillMode == BillingChargeBillMode.PER_DIEM
                             && t.Status == BillingChargeStatus.Charge
                             && shunk.Contains(t.OrderId))).Any(t => t))
            {
                return new CreateConfigPerDiemDTO();
            }

            // Distinct ids of the orders that have at least one per diem charge in Charge status.
            var orders = _context.GetRepository<Charge>()
                .GetAll()
                .Where(t =>
                    t.BillMode == BillingChargeBillMode.PER_DIEM &&
                    t.Status == BillingChargeStatus.Charge &&
                    orderIds.Contains(t.OrderId)
                )
                .Select(t => t.OrderId)
                .Distinct()
                .ToList();

            // Grouping by Active gives one group per Active value, and only the first group is
            // used. Its first order supplies ClientId, and its earliest and latest OrderDate give
            // the range. orderIds carries every id from the charge query. If no order matches, an
            // empty configuration is returned.
            var result = _context.GetRepository<Order>()
                .GetActives()
                .Where(t => orders.Contains(t.Id))
                .GroupBy(t => t.Active)
                .Select(t => new CreateConfigPerDiemDTO
                {
                    ClientId = t.Select(x => x.PatientClientId).FirstOrDefault(),
                    StartDate = t.Min(x => x.OrderDate),
                    EndDate = t.Max(x => x.OrderDate),
                    orderIds = orders
                })
                .FirstOrDefault() ?? new CreateConfigPerDiemDTO();


            return result;
        }

        /// <summary>
        /// Obtiene cargos por diem de acuerdo a los parámetros de clientId, tipo de cobro, status, fecha
        /// </summary>
        private IEnumerable<PatientPerDiemChargeDTO> GetPerDiemCharges(int clientId, DateTime startDate,
            DateTime endDate)
        {
            // Only rows linked to a charge and in Charge status are kept. Unlike the bill query,
            // the date range here applies to the order's OrderDate, inclusive on both ends.
            var charges = _context.GetRepository<BillingPerDiemCharge>()
                .GetAll()
                .Where(x => x.ChargeId != null && x.Status == BillingChargeStatus.Charge && x.Charge.Order.PatientClientId == clientId &&
                            x.Charge.Order.OrderDate >= startDate && x.Charge.Order.OrderDate <= endDate)
                .ProjectTo<PerDiemChargeBaseDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .ToList();

            // Deferred sequence of charge ids handed to GetChargeType to fetch type data for each
            // charge.
            var idCharges = charges.Select(t => t.ChargeId);

            // The helper is built on the same unit of work, so its queries share this instance's
            // context.
            IList<ChargeInfoDTO> chargesType = new InvoiceChargeServices(_context).GetChargeType(idCharges);

            // The inner join drops rows that have no matching charge type data. Rows with the same
            // patient, charge type, charge id, CPT code and description are merged. Units are
            // summed, Amount sums Price times Units, and Price comes from the first row. For
            // example, rows (20×1) and (20×2) give Units 3 and Amount 60. ChargePerDiemIds keeps
            // the ids of all merged rows.
            return charges.Join(
                    chargesType,
                    t => t.ChargeId,
                    c => c.Id,
                    (t, c) => new {t, c}
                ).GroupBy(g => new
                {
                    g.t.PatientId,
                    g.c.ChargeType,
                    g.c.Id,
                    g.t.CptCodeId,
                    g.t.Description
                })
                .Select(g => new PatientPerDiemChargeDTO
                {
                    Id = g.Select(x => x.t.Id).FirstOrDefault(),
                    PatientId = g.Key.PatientId,
                    ChargeId = g.Key.Id,
                    ChargeType = Enum.GetName(typeof(BillingCharge), g.Key.ChargeType),
                    Description = g.Key.Description,
                    CptCodeId = g.Key.CptCodeId,
                    CptCode = g.Select(x => x.t.CptCode).FirstOrDefault(),
                    Price = g.Select(x => x.t.Price).FirstOrDefault(),
                    PatientLastName = g.Select(x => x.t.PatientLastName).FirstOrDefault(),
                    PatientFirstName = g.Select(x => x.t.PatientFirstName).FirstOrDefault(),
                    Units = g.Sum(x => x.t.Units),
                    OrderId = g.Select(x => x.t.OrderId).FirstOrDefault(),
                    Amount = g.Sum(x => x.t.Price * x.t.Units),
                    ChargePerDiemIds = g.Select(x => x.t.Id).ToList()
                }).ToList();
        }

        /// <summary>
        /// Obtiene cargos del paciente sin creación de cargo
        /// </summary>
        private IEnumerable<PatientPerDiemChargeDTO> GetPerDiemChargeByPatientBill(
            IEnumerable<PatientBillDTO> patientBills) =>
            patientBills.GroupBy(t => t.PatientId)
                .Select(t => new PatientPerDiemChargeDTO
                {
                    PatientId = t.First().PatientId,
                    ChargeType = Enum.GetName(typeof(BillingCharge), BillingCharge.PerDiem),
                    Description = "Per Diem Charge",
                    Price = (decimal)t.First().ClientPerRate,
                    Units = t.Count(),
                    PatientLastName = t.First().PatientLastName,
                    PatientFirstName = t.First().PatientFirstName,
                    Amount = (decimal)t.First().ClientPerRate * t.Count()
                }).ToList();

        #endregion
    }
}
