/*
 * Reads, updates and creates billing charges through a unit of work. Charges can be read by order,
 * invoice or id, and they can be bulk-updated: price, units, status, insurance modifiers and
 * permitted diagnoses. Charges can also move between billing statuses, and informative
 * patient-responsibility child charges can be derived from payment data. Work that depends on the
 * charge subtype goes to seven per-type charge services, which are built alongside the unit of
 * work in the constructors. Large id sets are split into chunks of 1000 before querying, and each
 * update method stages changes on tracked entities and then persists them with one BulkCommit call
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    /// <summary>
    /// Inserting or reading a specific charge subtype goes to the matching per-type service, while
    /// generic queries and status changes use the Charge repository on the shared unit of work
    /// directly.
    /// </summary>
    public class ChargeServices : IChargeServices
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IUnitOfWork _context;
        /// <summary>
        /// One service per charge subtype; InsertCharges and GetChargesById dispatch to these by
        /// runtime type.
        /// </summary>
        private readonly IAdditionalFeeChargeServices _AdditionalFeeChargeServices;
        private readonly IBillingRuleChargeServices _BillingRuleChargeServices;
        private readonly IOrganismChargeServices _OrganismChargeServices;
        private readonly IProcedureChargeServices _ProcedureChargeServices;
        private readonly ISensitivityChargeServices _SensitivityChargeServices;
        private readonly ITestChargeServices _TestChargeServices;
        private readonly ITravelFeeChargeServices _TravelFeeChargeServices;

        /// <summary>
        /// Builds its own EfUnitOfWork and gives each per-type service the connection string and
        /// configuration, so those services do not receive this instance's unit of work.
        /// </summary>
        public ChargeServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;

            _context = new EfUnitOfWork(_connectionString);
            _AdditionalFeeChargeServices = new AdditionalFeeChargeServices(connectionString, configuration);
            _BillingRuleChargeServices = new BillingRuleChargeServices(connectionString, configuration);
            _OrganismChargeServices = new OrganismChargeServices(connectionString, configuration);
            _ProcedureChargeServices = new ProcedureChargeServices(connectionString, configuration);
            _SensitivityChargeServices = new SensitivityChargeServices(connectionString, configuration);
            _TestChargeServices = new TestChargeServices(connectionString, configuration);
            _TravelFeeChargeServices = new TravelFeeChargeServices(connectionString, configuration);
        }

        /// <summary>
        /// Passes the given unit of work to every per-type service, so changes they stage and
        /// changes staged here go through that one context.
        /// </summary>
        public ChargeServices(IUnitOfWork context)
        {
            _context = context;

            _AdditionalFeeChargeServices = new AdditionalFeeChargeServices(_context);
            _BillingRuleChargeServices = new BillingRuleChargeServices(_context);
            _OrganismChargeServices = new OrganismChargeServices(_context);
            _ProcedureChargeServices = new ProcedureChargeServices(_context);
            _SensitivityChargeServices = new SensitivityChargeServices(_context);
            _TestChargeServices = new TestChargeServices(_context);
            _TravelFeeChargeServices = new TravelFeeChargeServices(_context);
        }

        /// <summary>
        /// Disposes the seven per-type services first and then the unit of work, which includes a
        /// unit of work handed in through the second constructor.
        /// </summary>
        public void Dispose()
        {
            _AdditionalFeeChargeServices.Dispose();
            _BillingRuleChargeServices.Dispose();
            _OrganismChargeServices.Dispose();
            _ProcedureChargeServices.Dispose();
            _SensitivityChargeServices.Dispose();
            _TestChargeServices.Dispose();
            _TravelFeeChargeServices.Dispose();
            _context?.Dispose();
        }

        /// <summary>
        /// Applies edited DTO values to stored charges. Only DTOs with a positive Id and HasChange
        /// set are considered, so new (Id 0) or unchanged DTOs are ignored.
        /// </summary>
        public void UpdateCharges(IEnumerable<ChargeDTO> currentCharges)
        {
            // Materialized once because the list is both filtered for ids and searched again for
            // each loaded entity.
            var currentChargesLst = currentCharges.ToList();

            // Ids are cut into chunks of 1000 and each chunk is loaded by GetById as the
            // enumerator advances, so only one chunk query runs at a time.
            using (var t = currentChargesLst
                .Where(t => t.Id > 0 && t.HasChange)
                .Select(t => t.Id)
                .Split(1000)
                .SelectMany(chunk =>
                    _context.GetRepository<Charge>()
                        .GetById(chunk, split: false, chunkSize: 1000))
                .GetEnumerator())
            {
                while (t.MoveNext())
                {
                    var charge = t.Current;
                    // Single throws if two DTOs carry the same Id, so callers must pass at most
                    // one DTO per charge.
                    var currentCharge = currentChargesLst.Single(t => t.Id == charge.Id);

                    charge.Price = currentCharge.Price;
                    charge.Units = currentCharge.Units;
                    charge.Status = currentCharge.Status;

                    // Modifier and diagnosis rows are only touched when their change flag is set,
                    // leaving them as stored otherwise.
                    if (currentCharge.HasModifiersChange)
                    {
                        UpdateModifiers(charge, currentCharge);
                    }

                    if (currentCharge.HasDiagnosisChange)
                    {
                        UpdatePermittedDiagnosis(charge, currentCharge);
                    }
                }
            }

            // All price, status, modifier and diagnosis changes from the loop are persisted here
            // in one call.
            _context.BulkCommit();
        }

        /// <summary>
        /// Syncs the insurance modifier row with the DTO. If the DTO has one, a missing entity row
        /// is created and the four ids copied. If the DTO has none but the entity does, the row is
        /// deleted. If both are null nothing happens.
        /// </summary>
        private void UpdateModifiers(Charge entity, ChargeDTO charge)
        {
            if (charge.ModifierForInsuranceCharge != null)
            {
                entity.ModifierForInsuranceCharge ??= new ChargeInsuranceModifier();
            }
            else if (entity.ModifierForInsuranceCharge != null)
            {
                _context.Delete(entity.ModifierForInsuranceCharge);
                return;
            }

            // Reached with both sides null only when neither had a modifier; after the first block
            // a non-null DTO always has a non-null entity row.
            if (entity.ModifierForInsuranceCharge == null || charge.ModifierForInsuranceCharge == null)
            {
                return;
            }

            entity.ModifierForInsuranceCharge.Modifier1Id = charge.ModifierForInsuranceCharge.Modifier1Id;
            entity.ModifierForInsuranceCharge.Modifier2Id = charge.ModifierForInsuranceCharge.Modifier2Id;
            entity.ModifierForInsuranceCharge.Modifier3Id = charge.ModifierForInsuranceCharge.Modifier3Id;
            entity.ModifierForInsuranceCharge.Modifier4Id = charge.ModifierForInsuranceCharge.Modifier4Id;
        }

        /// <summary>
        /// Same three-way sync as UpdateModifiers for the diagnosis row, copying four permitted
        /// diagnosis ids plus the rule id.
        /// </summary>
        private void UpdatePermittedDiagnosis(Charge entity, ChargeDTO charge)
        {
            if (charge.DiagnosisForInsuranceCharge != null)
            {
                entity.DiagnosisForInsuranceCharge ??= new ChargeInsuranceDiagnosis();
            }
            else if (entity.DiagnosisForInsuranceCharge != null)
            {
                _context.Delete(entity.DiagnosisForInsuranceCharge);
                return;
            }

            // Returns when neither the DTO nor the entity has a diagnosis row.
            if (entity.DiagnosisForInsuranceCharge == null || charge.DiagnosisForInsuranceCharge == null)
            {
                return;
            }

            entity.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id = charge.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id;
            entity.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id = charge.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id;
            entity.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id = charge.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id;
            entity.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id = charge.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id;
            entity.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId = charge.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId;
        }

        /// <summary>
        /// Sets every charge whose id is in ids to the given status. Charges are loaded in chunks
        /// of 1000 ids and materialized with ToList before any entity is modified.
        /// </summary>
        public void UpdateStatus(IEnumerable<int> ids, BillingChargeStatus status)
        {
            foreach (var charge in ids.Split(1000).SelectMany(chunkIds => _context.GetRepository<Charge>().GetAll(false)
                .Where(t => chunkIds.Contains(t.Id)))
                .ToList())
            {
                // Moving a charge from PendingExport back to PendingToBill first deletes its HL7
                // FT1 billable items, so the charge can be exported again later. Other transitions
                // keep those rows.
                if (charge.Status == BillingChargeStatus.PendingExport && status == BillingChargeStatus.PendingToBill)
                {
                    RemoveExportedBillableItem(charge);
                }

                charge.Status = status;
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Resets charges in two passes. Charges on billable orders go to PendingToBill, and
        /// charges on non-billable orders go to NonBillable. ids is split and enumerated once per
        /// pass.
        /// </summary>
        public void UpdatePendingStatus(IEnumerable<int> ids)
        {
            foreach (var charge in ids.Split(1000).SelectMany(chunkIds => _context.GetRepository<Charge>().GetAll(false)
                .Where(t =>
                    t.Order.NonBillable == false &&
                    chunkIds.Contains(t.Id)))
                .ToList())
            {
                // Same cleanup as in UpdateStatus: a charge leaving PendingExport loses its
                // exported billable items before the status changes.
                if (charge.Status == BillingChargeStatus.PendingExport)
                {
                    RemoveExportedBillableItem(charge);
                }

                charge.Status = BillingChargeStatus.PendingToBill;
            }

            // Second query over the same ids, matching only charges whose order has NonBillable
            // set to true.
            foreach (var charge in ids.Split(1000).SelectMany(chunkIds => _context.GetRepository<Charge>().GetAll(false)
                .Where(t => t.Order.NonBillable == true && chunkIds.Contains(t.Id)))
                .ToList())
            {
                charge.Status = BillingChargeStatus.NonBillable;
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Deletes HL7 FT1 billable items for the charge's order whose type-specific id matches the
        /// charge. A charge type without a case below matches nothing and leaves the items in
        /// place.
        /// </summary>
        private void RemoveExportedBillableItem(Charge charge)
        {
            switch (charge)
            {
                case AdditionalFeeCharge additionalFeeCharge:
                    _context.Delete<HL7FT1BilleableItem>(x =>
                        x.OrderId == charge.OrderId && x.AdditionalFeeId == additionalFeeCharge.AdditionalFeeId);
                    break;
                case OrganismCharge organismCharge:
                    _context.Delete<HL7FT1BilleableItem>(x =>
                        x.OrderId == charge.OrderId && x.OrganismId == organismCharge.OrganismId);
                    break;
                case ProcedureCharge procedureCharge:
                    _context.Delete<HL7FT1BilleableItem>(x =>
                        x.OrderId == charge.OrderId && x.ProcedureId == procedureCharge.ProcedureId);
                    break;
                case TestCharge testCharge:
                    _context.Delete<HL7FT1BilleableItem>(x =>
                        x.OrderId == charge.OrderId && x.TestId == testCharge.TestId);
                    break;
                case TravelFeeCharge travelFeeCharge:
                    _context.Delete<HL7FT1BilleableItem>(x =>
                        x.OrderId == charge.OrderId && x.TravelFeeId == travelFeeCharge.TravelFeeId);
                    break;
            }
        }

        /// <summary>
        /// Projection to ChargeBaseDTO runs inside the query, so only mapped columns are read.
        /// </summary>
        public IList<ChargeBaseDTO> GetChargesByOrderId(int orderId)
        {
            return _context.GetRepository<Charge>()
                .GetAll(false)
                .Where(t => t.OrderId == orderId)
                .ProjectTo<ChargeBaseDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .ToList();
        }

        /// <summary>
        /// One query per chunk of 1000 order ids; the results are concatenated and materialized
        /// into a list.
        /// </summary>
        public IList<ChargeBaseDTO> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            return orderIds.Split(1000).SelectMany(shunk => _context.GetRepository<Charge>()
                .GetAll(false)
                .Where(t => shunk.Contains(t.OrderId))
                .ProjectTo<ChargeBaseDTO>(DataAccessMapper.Instance.ConfigurationProvider))
                .ToList();
        }

        /// <summary>
        /// Follows invoice data rows to their charges. The result is not materialized, so the chunk
        /// queries run each time it is enumerated and need the unit of work still open. A charge
        /// referenced by several invoice data rows is returned once per row.
        /// </summary>
        public IEnumerable<ChargeBaseDTO> GetChargesByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            return invoiceIds.Split(1000).SelectMany(shunk => _context
                .GetRepository<BillingInvoice>()
                .GetAll(false)
                .Where(t => shunk.Contains(t.Id))
                .SelectMany(t => t.InvoiceData)
                .Select(t => t.Charge)
                .ProjectTo<ChargeBaseDTO>(DataAccessMapper.Instance.ConfigurationProvider));
        }

        /// <summary>
        /// When forceRecalculateCharges is true, the order's charges are regenerated through
        /// InvoiceChargeServices on the same unit of work before the read. This lets the query see
        /// the recalculated charges. Charges in Exporting status are always left out.
        /// </summary>
        public IList<ChargeOrderDTO> GetChargesByOrder(int orderId, bool forceRecalculateCharges = false)
        {
            if (forceRecalculateCharges)
            {
                var service = new InvoiceChargeServices(_context);
                service.CreateChargesBySp(new List<int>() { orderId });
            }

            return _context.GetRepository<Charge>()
                .GetAll(false)
                .Where(t => t.OrderId == orderId && t.Status != BillingChargeStatus.Exporting)
                .ProjectTo<ChargeOrderDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .ToList();
        }

        /// <summary>
        /// Collects charges of all seven subtypes whose id is in ids. The test charges are
        /// materialized first, so the following Union calls combine the per-type results as
        /// ordinary enumerables and drop duplicates by DTO equality. The chain is deferred, so the
        /// other per-type queries run when the result is enumerated.
        /// </summary>
        public IEnumerable<ChargeDTO> GetChargesById(IEnumerable<int> ids)
        {
            return _TestChargeServices.GetAll()
                .Where(x => ids.Contains(x.Id))
                .ToList()
                .Cast<ChargeDTO>()

                .Union(_AdditionalFeeChargeServices.GetAll()
                    .Where(x => ids.Contains(x.Id)))

                .Union(_BillingRuleChargeServices.GetAll()
                    .Where(x => ids.Contains(x.Id)))

                .Union(_OrganismChargeServices.GetAll()
                    .Where(x => ids.Contains(x.Id)))

                .Union(_ProcedureChargeServices.GetAll()
                    .Where(x => ids.Contains(x.Id)))

                .Union(_SensitivityChargeServices.GetAll()
                    .Where(x => ids.Contains(x.Id)))

                .Union(_TravelFeeChargeServices.GetAll()
                    .Where(x => ids.Contains(x.Id)));
        }

        /// <summary>
        /// For each given charge that has patient-responsibility amounts from the given deposit
        /// payments, inserts a new informative child charge of the same subtype. For example, if
        /// deposits on charge 5 sum to Deductible 20 and CoPay 10, the child gets ParentChargeId 5,
        /// Deductible 20, CoPay 10, CoIns 0, the parent's price and Units 1.
        /// </summary>
        public void CreateChargesPatientResponsibility(IEnumerable<int> chargeIds, IEnumerable<int> paymentIds)
        {
            // Materialized because the id list is used by two separate lookups.
            var chargeIdsList = chargeIds.ToList();
            var charges = GetChargesById(chargeIdsList).ToList();
            var chargesPaymentResponsability =
                GetImportedChargeInfoPatientResponsability(chargeIdsList, paymentIds);

            var toInsert = new List<ChargeDTO>();
            foreach (var chargeInfo in charges)
            {
                var paymentResponsability =
                    chargesPaymentResponsability.SingleOrDefault(t => t.Id == chargeInfo.Id);

                // Charges with no positive amounts on any matching deposit are absent from the
                // responsibility list and get no child charge.
                if (paymentResponsability != null)
                {
                    ChargeDTO charge;
                    // Only the subtype's identifying ids are copied into the new DTO; the shared
                    // fields are set after the switch.
                    switch (chargeInfo)
                    {
                        case TestChargeDTO testCharge:
                            charge = new TestChargeDTO
                            {
                                TestId = testCharge.TestId
                            };
                            break;
                        case AdditionalFeeChargeDTO additionalFeeCharge:
                            charge = new AdditionalFeeChargeDTO()
                            {
                                AdditionalFeeId = additionalFeeCharge.AdditionalFeeId
                            };
                            break;
                        case ProcedureChargeDTO procedureCharge:
                            charge = new ProcedureChargeDTO
                            {
                                TestId = procedureCharge.TestId,
                                ProcedureId = procedureCharge.ProcedureId
                            };
                            break;
                        case TravelFeeChargeDTO travelFeeCharge:
                            charge = new TravelFeeChargeDTO()
                            {
                                TravelFeeId = travelFeeCharge.TravelFeeId
                            };
                            break;
                        case OrganismChargeDTO organismCharge:
                            charge = new OrganismChargeDTO()
                            {
                                TestId = organismCharge.TestId,
                                OrganismId = organismCharge.OrganismId
                            };
                            break;
                        case SensitivityChargeDTO sensitivityCharge:
                            charge = new SensitivityChargeDTO()
                            {
                                TestId = sensitivityCharge.TestId,
                                OrganismId = sensitivityCharge.OrganismId,
                                SensitivityId = sensitivityCharge.SensitivityId
                            };
                            break;
                        case BillingRuleChargeDTO billingRuleCharge:
                            charge = new BillingRuleChargeDTO
                            {
                                BillingRuleId = billingRuleCharge.BillingRuleId
                            };
                            break;
                        default:
                            // A charge DTO of any other runtime type aborts the whole call before
                            // anything is inserted.
                            throw new ArgumentOutOfRangeException();
                    }

                    charge.ParentChargeId = chargeInfo.Id;
                    charge.Deductible = paymentResponsability?.Deductible ?? 0;
                    charge.CoIns = paymentResponsability?.CoIns ?? 0;
                    charge.CoPay = paymentResponsability?.CoPay ?? 0;
                    charge.PatientResponsabilityAmount = paymentResponsability?.PatientResponsabilityAmount ?? 0;
                    // The child is marked Informative and PendingToBill, and it links back to its
                    // source through ParentChargeId.
                    charge.BillMode = BillingChargeBillMode.Informative;
                    charge.OrderId = chargeInfo.OrderId;
                    charge.OrderingPhysicianId = chargeInfo.OrderingPhysicianId;
                    charge.RenderingProviderId = chargeInfo.RenderingProviderId;
                    charge.Status = BillingChargeStatus.PendingToBill;
                    charge.CptCodeId = chargeInfo.CptCodeId;
                    charge.Price = chargeInfo.Price;
                    charge.Units = 1;
                    charge.InternalComments = chargeInfo.InternalComments;

                    toInsert.Add(charge);
                }
            }

            // Inserted through the per-type services; this method itself does not call BulkCommit.
            InsertCharges(toInsert);
        }

        /// <summary>
        /// Inserts each DTO through the service for its runtime type and writes the returned id
        /// back into the DTO, so the caller's list carries the new ids afterwards. A DTO whose type
        /// matches no case is skipped without error.
        /// </summary>
        public void InsertCharges(List<ChargeDTO> toInsert)
        {
            foreach (var currentCharge in toInsert)
            {
                switch (currentCharge)
                {
                    case AdditionalFeeChargeDTO additionalFee:
                        currentCharge.Id = _AdditionalFeeChargeServices.InsertCharge(additionalFee);
                        break;
                    case BillingRuleChargeDTO billingRule:
                        currentCharge.Id = _BillingRuleChargeServices.InsertCharge(billingRule);
                        break;
                    case OrganismChargeDTO organism:
                        currentCharge.Id = _OrganismChargeServices.InsertCharge(organism);
                        break;
                    case ProcedureChargeDTO procedure:
                        currentCharge.Id = _ProcedureChargeServices.InsertCharge(procedure);
                        break;
                    case SensitivityChargeDTO sensitivity:
                        currentCharge.Id = _SensitivityChargeServices.InsertCharge(sensitivity);
                        break;
                    case TestChargeDTO test:
                        currentCharge.Id = _TestChargeServices.InsertCharge(test);
                        break;
                    case TravelFeeChargeDTO travelFee:
                        currentCharge.Id = _TravelFeeChargeServices.InsertCharge(travelFee);
                        break;
                }
            }
        }


        /// <summary>
        /// Sums deductible, copay, coinsurance and patient-responsibility amounts per charge across
        /// all payment rows. Rows where all four are zero or less are excluded before grouping. For
        /// example, two rows on charge 7 with Deductible 15 and 5 give Deductible 20 for charge 7.
        /// </summary>
        public IEnumerable<ChargePatientResponsabilityDTO> GetChargeInfoPatientResponsability(IEnumerable<int> chargeIds)
        {
            IQueryable<BillingPaymentCharges> q = _context.GetRepository<BillingPaymentCharges>()
                .GetAll(false)
                .Include(t => t.BillingInvoiceData)
                .Where(t => chargeIds.Contains(t.BillingInvoiceData.ChargeId));

            return q.Where(t => t.Deductible > 0 || t.CoPay > 0 || t.CoIns > 0 || t.PatientResponsabilityAmount > 0)
                .GroupBy(t => t.BillingInvoiceData.ChargeId)
                .Select(t => new ChargePatientResponsabilityDTO()
                {
                    Id = t.Key,
                    Deductible = t.Sum(o => o.Deductible),
                    CoPay = t.Sum(o => o.CoPay),
                    CoIns = t.Sum(o => o.CoIns),
                    PatientResponsabilityAmount = t.Sum(o => o.PatientResponsabilityAmount)
                })
                .ToArray();
        }

        /// <summary>
        /// Same per-charge sums as GetChargeInfoPatientResponsability, but only rows from the given
        /// payment ids are counted. Those payments must also have the Deposit transaction type.
        /// </summary>
        public IEnumerable<ChargePatientResponsabilityDTO> GetImportedChargeInfoPatientResponsability(
            IEnumerable<int> chargeIds, IEnumerable<int> paymentIds)
        {
            IQueryable<BillingPaymentCharges> q = _context.GetRepository<BillingPaymentCharges>()
                .GetAll(false)
                .Include(t => t.BillingInvoiceData)
                .Where(t => paymentIds.Contains(t.BillingPaymentId) && chargeIds.Contains(t.BillingInvoiceData.ChargeId));

            // Rows with no positive amount are dropped before grouping, so charges whose matching
            // rows are all zero do not appear in the result at all.
            return q.Where(t => t.Deductible > 0 || t.CoPay > 0 || t.CoIns > 0 || t.PatientResponsabilityAmount > 0)
                .Where(t => t.BillingPayment.TransactionType == BillingTransactionType.Deposit)
                .GroupBy(t => t.BillingInvoiceData.ChargeId)
                .Select(t => new ChargePatientResponsabilityDTO()
                {
                    Id = t.Key,
                    Deductible = t.Sum(o => o.Deductible),
                    CoPay = t.Sum(o => o.CoPay),
                    CoIns = t.Sum(o => o.CoIns),
                    PatientResponsabilityAmount = t.Sum(o => o.PatientResponsabilityAmount)
                })
                .ToArray();
        }
    }
}
