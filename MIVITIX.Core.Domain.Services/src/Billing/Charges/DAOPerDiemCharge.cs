/*
 * Stores and reads per-diem charge rows that link billable charges to per-diem invoices.
 * AddToPerDiem enters charges as pending rows, and GetChargesByPatient groups pending rows by
 * patient, charge, type and CPT code into priced lines. UpdateCharges or CreatePerDiemCharge write
 * those lines to an invoice as invoice data rows, and GetChargesByInvoice reads them back.
 * DeleteChargePerDiem removes per-diem rows and marks their underlying charges for cancellation.
 * Each write method queues inserts, updates or deletes on the shared context and saves them with
 * one BulkCommit at its end.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
    public class DAOPerDiemCharge : DAO<BillingPerDiemCharge>, IDAOPerDiemCharge
    {
        /// <summary>
        /// Charge-level lookups built on the same context as this DAO, so both work in one unit of
        /// work.
        /// </summary>
        private readonly IDAOCharge _daoCharge;

        public DAOPerDiemCharge(EfUnitOfWork context)
            : base(context)
        {
            _daoCharge = new DAOCharge(context);
        }

        /// <summary>
        /// The base constructor sets up _context from the connection string, and the charge DAO is
        /// then built on that same _context.
        /// </summary>
        public DAOPerDiemCharge(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            _daoCharge = new DAOCharge(_context);
        }

        /// <summary>
        /// Each charge becomes one active Pending per-diem row pointing at it by ChargeId. An empty
        /// list inserts nothing but still reaches BulkCommit.
        /// </summary>
        public void AddToPerDiem(IList<ChargeClientPatientDTO> charges)
        {
            foreach (var charge in charges)
            {
                var billingCharge = new BillingPerDiemCharge()
                {
                    ChargeId = charge.Id,
                    Status = BillingChargeStatus.Pending,
                    Active = true
                };

                _context.Insert(billingCharge);
            }

            _context.BulkCommit();
        }

        public IList<PatientPerDiemChargeDTO> GetChargesByPatient(int clientId, DateTime? startDate, DateTime? endDate)
        {
            var data = new List<PatientPerDiemChargeDTO>();

            // Only pending rows tied to a charge are eligible, scoped by the order's client and by
            // order date with both bounds inclusive. Include loads Charge and Order because the
            // loop below reads them.
            var chargesPerDiem = GetAll()
                .Where(
                    x =>
                        x.ChargeId != null && x.Status == BillingChargeStatus.Pending &&
                        x.Charge.Order.PatientClientId == clientId && x.Charge.Order.OrderDate >= startDate.Value &&
                        x.Charge.Order.OrderDate <= endDate.Value).Include(x => x.Charge)
                .Include(x => x.Charge.Order)
                .ToList();

            var orderIds = chargesPerDiem.Select(x => x.Charge.OrderId).Distinct().ToList();

            // Descriptions are fetched once for all distinct orders, then narrowed to charges that
            // have a per-diem row, so the loop below works in memory.
            var allChargeData = _daoCharge.GetChargesByOrderIds(orderIds, clientId).ToList()
                .Where(x => chargesPerDiem.Any(t => t.ChargeId == x.Id)).ToList();

            foreach (var charge in chargesPerDiem)
            {
                // First throws if a per-diem row's charge has no description in allChargeData, so
                // every pending row needs a match returned by GetChargesByOrderIds.
                var dataCharge = allChargeData.First(x => x.Id == charge.ChargeId);

                var cpts = dataCharge.CptCodes.ToList();
                var chargeFromPatient = chargesPerDiem.Where(x => x.Charge.Order.PatientId == charge.Charge.Order.PatientId).ToList();

                // Counts this patient's charges that share ChargeId, Type and CptCodeId with the
                // current one. This count becomes the unit multiplier of the grouped line.
                var chargeCount = allChargeData.Where(x =>
                    chargeFromPatient.Any(t => t.ChargeId == x.Id)).Count(x => x.ChargeId == dataCharge.ChargeId
                                                                               && x.Type == dataCharge.Type &&
                                                                               x.CptCodeId == dataCharge.CptCodeId);

                var dataCptCode = cpts.FirstOrDefault(x => x.Id == charge.Charge.CptCode?.Id);

                // Rows are grouped by patient, ChargeId, charge type name and CPT code. A later
                // row of an existing group only adds its id, because the group's Units were
                // already set from chargeCount when the first row built it. Example: three
                // matching rows with CPT units 2 give one line with Units 6 and three ids.
                var patientCharge = data.FirstOrDefault(x =>
                    x.PatientId == charge.Charge.Order.PatientId && x.ChargeId == dataCharge.ChargeId &&
                    x.ChargeType == Enum.GetName(typeof(BillingCharge), dataCharge.Type) &&
                    x.CptCodeId == dataCptCode?.Id);

                if (patientCharge != null)
                {
                    patientCharge.ChargePerDiemIds.Add(charge.Id);
                    continue;
                }

                data.Add(BuildPatientPerDiemChargeDto(charge, dataCharge, chargeCount, dataCptCode));
            }

            return data;
        }

        public IList<PatientPerDiemChargeDTO> GetChargesByInvoice(BillingInvoicePerDiem invoice)
        {
            var data = new List<PatientPerDiemChargeDTO>();

            // Invoice data rows written by CreatePerDiemCharge carry per-diem rows with a null
            // ChargeId, so they are dropped here. A row with no per-diem charges passes All but is
            // skipped at the null chargeId check below.
            var perDiemData = invoice.BillingInvoicePerDiemData.Where(x => x.BillingPerDiemCharges.All(y => y.ChargeId.HasValue)).ToList();
            var chargePerDiem = perDiemData.SelectMany(x => x.BillingPerDiemCharges).Select(x => x.ChargeId).ToList();

            var allChargesData = _daoCharge.GetChargeDescriptionDtoByIds(chargePerDiem).ToList();

            foreach (var invoiceData in perDiemData)
            {
                // The first per-diem row stands for the whole invoice line: its charge supplies
                // description, type and CPT code. Price and Units come from the invoice data row
                // as it was saved, and the Patient navigation must be loaded on that row.
                var chargeId = invoiceData.BillingPerDiemCharges.FirstOrDefault()?.ChargeId;

                if (!chargeId.HasValue) continue;
                var chargeData = allChargesData.FirstOrDefault(x => x.Id == chargeId.Value);

                if (chargeData == null) continue;

                data.Add(new PatientPerDiemChargeDTO()
                {
                    PatientId = invoiceData.PatientId,
                    ChargeId = chargeData.Id,
                    OrderId = chargeData.OrderId,
                    ChargeType = Enum.GetName(typeof(BillingCharge), chargeData.Type),
                    Description = chargeData.Description,
                    CptCodeId = chargeData.CptCodeId,
                    CptCode = chargeData.CptCodeId == null ? string.Empty : chargeData.CptCodes.FirstOrDefault(x => x.Id == chargeData.CptCodeId)?.Code ?? string.Empty,
                    Price = invoiceData.Price,
                    Units = invoiceData.Units,
                    Amount = invoiceData.Price * invoiceData.Units,
                    PatientLastName = invoiceData.Patient.LastName,
                    PatientFirstName = invoiceData.Patient.FirstName,
                    ChargePerDiemIds = invoiceData.BillingPerDiemCharges.Select(x => x.Id).ToList()
                });
            }

            return data;

        }

        public void UpdateCharges(IList<PatientPerDiemChargeDTO> chargeDto, BillingChargeStatus status, BillingInvoicePerDiem invoice)
        {
            // Per-diem ids from every line are loaded in one GetById call before the loop.
            var chargeIds = chargeDto.SelectMany(x => x.ChargePerDiemIds).ToList();

            //get all charges involve in the per diem 
            var chargesPerDiem = GetById(chargeIds).ToList();

            foreach (var charge in chargeDto)
            {
                // Each DTO becomes one invoice data row on the given invoice. Its Price and Units
                // are the values GetChargesByInvoice later reports.
                var invoiceData = new BillingInvoicePerDiemData()
                {
                    PatientId = charge.PatientId,
                    Price = charge.Price,
                    Units = charge.Units,
                    Active = true,
                    BillingInvoicePerDiem = invoice
                };

                _context.Insert(invoiceData);

                // Only the per-diem rows listed in this DTO's ChargePerDiemIds are moved onto the
                // new invoice row and given the new status.
                foreach (var currentCharge in chargesPerDiem.Where(x => charge.ChargePerDiemIds.Contains(x.Id)).ToList())
                {
                    currentCharge.BillingInvoicePerDiemData = invoiceData;
                    currentCharge.Status = status;
                    _context.Update(currentCharge);
                }
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Unlike UpdateCharges, no existing charge is attached. Each DTO gets a new invoice data
        /// row plus a per-diem row with a null ChargeId, so GetChargesByPatient and
        /// GetChargesByInvoice exclude these lines through their ChargeId filters.
        /// </summary>
        public void CreatePerDiemCharge(IList<PatientPerDiemChargeDTO> chargeDto, BillingChargeStatus status, BillingInvoicePerDiem invoice)
        {
            foreach (var charge in chargeDto)
            {
                var invoiceData = new BillingInvoicePerDiemData()
                {
                    PatientId = charge.PatientId,
                    Price = charge.Price,
                    Units = charge.Units,
                    Active = true,
                    BillingInvoicePerDiem = invoice
                };

                _context.Insert(invoiceData);

                var perDiemCharge = new BillingPerDiemCharge()
                {
                    ChargeId = null,
                    Status = status,
                    BillingInvoicePerDiemData = invoiceData,
                    Active = true
                };

                _context.Insert(perDiemCharge);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Delete the any charge related to the per diem 
        /// </summary>
        /// <returns>All order that will be update because the charge have been cancel</returns>
        public IList<int> DeleteChargePerDiem(IList<PatientPerDiemChargeDTO> chargeDto)
        {

            //get all charges related to the per-diem
            var chargePerDiem = chargeDto.Where(x => x.ChargePerDiemIds != null)
                .SelectMany(x => x.ChargePerDiemIds)
                .ToList()
                .Split(1000)
                .SelectMany(chunkIds => GetById(chunkIds).Include(x => x.Charge))
                .ToList();

            // DTOs with null ChargePerDiemIds are skipped, and the ids are passed to GetById in
            // chunks made by Split(1000) with Charge included. Order ids are collected before any
            // row is deleted.
            var orderIds = chargePerDiem.Select(x => x.Charge.OrderId)
                .Distinct()
                .ToList();

            foreach (var charge in chargePerDiem)
            {
                //now all charges will be changed to Cancel
                charge.Charge.Status = BillingChargeStatus.Pending;
                // The underlying charge goes back to Pending with bill mode Cancel. The change is
                // queued through Update on the per-diem row before the next loop deletes that row.
                charge.Charge.BillMode = BillingChargeBillMode.Cancel;
                _context.Update(charge);
            }

            foreach (var charge in chargePerDiem)
            {
                //now all charge per diem will be delete
                _context.Delete(charge);
            }

            // The charge updates and the per-diem deletions are saved together in this single
            // commit.
            _context.BulkCommit();

            return orderIds;
        }

        /// <summary>
        /// Builds one grouped line from the first per-diem row of its group. Price prefers the
        /// charge's own price, then the CPT code price, then zero. Units is chargeCount times the
        /// CPT units, or just chargeCount when no CPT code matched.
        /// </summary>
        private PatientPerDiemChargeDTO BuildPatientPerDiemChargeDto(BillingPerDiemCharge charge, ChargeDescriptionDTO dataCharge, int chargeCount, CptCodeDataDTO cptCode = null)
        {
            return new PatientPerDiemChargeDTO
            {
                Id = charge.Id,
                PatientId = charge.Charge.Order.PatientId,
                ChargeId = dataCharge.ChargeId,
                ChargeType = Enum.GetName(typeof(BillingCharge), dataCharge.Type),
                Description = dataCharge.Description,
                CptCodeId = cptCode?.Id,
                CptCode = cptCode?.Code ?? string.Empty,
                Price = (dataCharge.Price ?? cptCode?.Price) ?? decimal.Zero,
                PatientLastName = charge.Charge.Order.PatientLastName,
                PatientFirstName = charge.Charge.Order.PatientFirstName,
                Units = chargeCount * (cptCode?.Units ?? 1),
                OrderId = charge.Charge.OrderId
            }.With(x =>
            {
                // Runs after the initializer, so Price and Units are already set; for example,
                // Price 40 and Units 6 give Amount 240. The id list starts with this row's own id,
                // and GetChargesByPatient appends the rest of the group.
                x.Amount = x.Price * x.Units;
                x.ChargePerDiemIds = new List<int>()
                {
                    x.Id
                };
            });
        }
    }
}
