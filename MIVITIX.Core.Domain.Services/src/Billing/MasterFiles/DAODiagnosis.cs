/*
 * Reads and edits billing diagnoses and the link rows that tie them to orders, patients,
 * requisitions, standing orders, life stages and permitted diagnoses. Reads build LINQ queries
 * over repositories taken from the shared _context and shape them with the static projection
 * factories near the end. Bulk reads split long id lists with Split(1000), run one query per group
 * and join the results with SelectMany. Writes take one of two forms. Some edit tracked entities
 * and then commit. Others first compare stored links with the requested ones, write an audit
 * entry, and then replace the link rows with SQL sent through _context.ExecuteQuery.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using Z.EntityFramework.Extensions;
using ActionType = MIVITIX.Core.Shared.Enums.ActionType;
using ChangeType = MIVITIX.Core.Shared.Enums.ChangeType;
using LogType = MIVITIX.Core.Shared.Enums.LogType;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    /// <summary>
    /// Data access for BillingDiagnosis built on the generic DAO base. The unqualified GetAll,
    /// GetActives, GetById, Insert and Update calls come from that base and act on diagnoses; link
    /// tables are reached through _context.GetRepository.
    /// </summary>
    public class DAODiagnosis : DAO<BillingDiagnosis>, IDAODiagnosis
    {
        public DAODiagnosis(EfUnitOfWork context)
            : base(context)
        {

        }

        public DAODiagnosis(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {

        }

        /// <summary>
        /// Each id group from Split(1000) becomes its own query filtered by Contains, and the
        /// resulting DTO sequences are joined. SelectMany is deferred, so no query runs until the
        /// caller enumerates the result, and enumerating it again reruns every group's query.
        /// </summary>
        public IEnumerable<M2MBillingDiagnosisOrderDTO> GetM2MDiagnosisOrderDtoByOrders(IList<int> orderIds)
        {
            return orderIds.Split(1000).SelectMany(ids =>
                ProjectionM2MDiagnosisOrder()(_context.GetRepository<M2MBillingDiagnosisOrder>().GetAll(false).Where(x => ids.Contains(x.OrderId)))
            );
        }

        /// <summary>
        /// Works the same way as the order variant, but over patient links, shaping each link row
        /// with ProjectionM2MDiagnosisPatient.
        /// </summary>
        public IEnumerable<M2MBillingDiagnosisPatientDTO> GetM2MDiagnosisPatientDtoByPatients(IList<int> patientIds)
        {
            return patientIds.Split(1000).SelectMany(ids =>
                ProjectionM2MDiagnosisPatient()(_context.GetRepository<M2MBillingDiagnosisPatient>().GetAll(false).Where(x => ids.Contains(x.PatientId)))
            );
        }

        /// <summary>
        /// Returns the base query with no Active filter, so inactive diagnoses are included;
        /// callers can keep composing it before it runs.
        /// </summary>
        public IQueryable<BillingDiagnosis> GetAllDiagnosisEntities()
        {
            return GetAll(false);
        }

        /// <summary>
        /// Limited to GetActives and shaped by Projection, so each DTO also carries the ids of the
        /// patients linked to that diagnosis.
        /// </summary>
        public IQueryable<DiagnosisDTO> GetActivesDiagnosis()
        {
            return Projection()(GetActives());
        }

        /// <summary>
        /// A lighter alternative to GetActivesDiagnosis: only Id, Code, Name and Active are
        /// selected and Patients is left unset. The result is still an unexecuted query behind the
        /// IEnumerable type.
        /// </summary>
        public IEnumerable<DiagnosisDTO> GetDiagnosis()
        {
            return GetActives()
                .Select(l => new DiagnosisDTO
                {
                    Id = l.Id,
                    Code = l.Code,
                    Name = l.Name,
                    Active = l.Active
                });
        }

        /// <summary>
        /// Same shape as GetActivesDiagnosis but over every diagnosis, inactive ones included.
        /// </summary>
        public IQueryable<DiagnosisDTO> GetAllDiagnosis()
        {
            return Projection()(GetAll(false));
        }

        /// <summary>
        /// Selects the diagnoses that have at least one link to an order in the current group.
        /// OrderIds lists all of that diagnosis's orders, not only the requested ones. A diagnosis
        /// linked to orders that fall into two different groups comes back once per group.
        /// </summary>
        public IEnumerable<DiagnosisDTO> GetDiagnosisDtoByOrders(IList<int> orderIds)
        {
            return orderIds.Split(1000).SelectMany(shunk =>
                ProjectionOrder()(
                    _context.GetRepository<BillingDiagnosis>().GetAll(false).Where(x => x.Orders.Any(o => shunk.Contains(o.OrderId)))
                ));
        }

        /// <summary>
        /// Works like GetDiagnosisDtoByOrders, but through requisition links. RequisitionsIds again
        /// lists every requisition on the diagnosis.
        /// </summary>
        public IEnumerable<DiagnosisDTO> GetDiagnosisDtoByRequisitions(IList<int> reqIds)
        {
            return reqIds.Split(1000).SelectMany(shunk =>
                ProjectionRequisition()(
                    _context.GetRepository<BillingDiagnosis>().GetAll(false).Where(x => x.Requisitions.Any(o => shunk.Contains(o.RequisitionId)))
                ));
        }

        /// <summary>
        /// Loads the whole entity by key and converts it in memory through the DiagnosisDTO
        /// constructor, instead of going through a query projection.
        /// </summary>
        public DiagnosisDTO GetByIdDiagnosis(int id)
        {
            return new DiagnosisDTO(GetById(id));
        }

        /// <summary>
        /// Matches on code and ICD version together and does not filter on Active. With no OrderBy,
        /// if more than one row matches, which one FirstOrDefault returns is not fixed; with no
        /// match the result is null.
        /// </summary>
        public DiagnosisDTO GetBy(string diagnosisCode, BillingIcdVersion diagnosisType)
        {
            return Projection()(GetAll(true)
                .Where(x => x.Code == diagnosisCode && x.IcdVersion == diagnosisType)
            ).FirstOrDefault();
        }

        /// <summary>
        /// Returns only the ids whose diagnosis is active. GetDiagnosisByOrder and
        /// GetDiagnosisByStandingOrder return every linked id regardless of Active.
        /// </summary>
        public IEnumerable<int> GetDiagnosisByPatient(int patientId)
        {
            return
                _context.GetRepository<M2MBillingDiagnosisPatient>()
                        .GetAll(true)
                        .Where(x => x.PatientId == patientId && x.Diagnosis.Active)
                        .Select(x => x.DiagnosisId);
        }

        /// <summary>
        /// Steps from patient links to their diagnosis entities. A diagnosis shared by several
        /// requested patients appears once per link, and inactive diagnoses are kept.
        /// </summary>
        public IEnumerable<BillingDiagnosis> GetDiagnosisByPatients(IEnumerable<int> patientIds)
        {
            return patientIds.Split(1000)
                      .SelectMany(chunkIds => _context.GetRepository<M2MBillingDiagnosisPatient>()
                                 .GetAll(false)
                                 .Where(x => chunkIds.Contains(x.PatientId))
                                 .Select(x => x.Diagnosis));
        }

        /// <summary>
        /// Every linked diagnosis id is returned, including inactive ones;
        /// GetDiagnosisEntityByOrder filters on Diagnosis.Active.
        /// </summary>
        public IEnumerable<int> GetDiagnosisByOrder(int orderId)
        {
            return _context.GetRepository<M2MBillingDiagnosisOrder>()
                        .GetAll(true)
                        .Where(x => x.OrderId == orderId)
                        .Select(x => x.DiagnosisId);
        }

        /// <summary>
        /// Returns a composable query of the active diagnosis entities linked to one order.
        /// </summary>
        public IQueryable<BillingDiagnosis> GetDiagnosisEntityByOrder(int orderId)
        {
            return _context.GetRepository<M2MBillingDiagnosisOrder>()
                        .GetAll(false)
                        .Where(x => x.OrderId == orderId && x.Diagnosis.Active)
                        .Select(x => x.Diagnosis);
        }

        /// <summary>
        /// Same as GetDiagnosisEntityByRequisition but yields only the ids, still limited to active
        /// diagnoses.
        /// </summary>
        public IEnumerable<int> GetDiagnosisByRequisition(int requisitionId)
        {
            return _context.GetRepository<M2MBillingDiagnosisRequisition>()
                        .GetAll(true)
                        .Where(x => x.RequisitionId == requisitionId && x.Diagnosis.Active)
                        .Select(x => x.DiagnosisId);
        }

        /// <summary>
        /// Active diagnoses linked to one requisition, as an entity query the caller can extend.
        /// </summary>
        public IQueryable<BillingDiagnosis> GetDiagnosisEntityByRequisition(int requisitionId)
        {
            return _context.GetRepository<M2MBillingDiagnosisRequisition>()
                        .GetAll(false)
                        .Where(x => x.RequisitionId == requisitionId && x.Diagnosis.Active)
                        .Select(x => x.Diagnosis);
        }

        /// <summary>
        /// Unlike GetDiagnosisEntityByOrder there is no Active filter here. The results go through
        /// Projection, so each DTO also carries its linked patient ids.
        /// </summary>
        public IEnumerable<DiagnosisDTO> GetDiagnosisByOrderId(int orderId)
        {
            return
                Projection()(
                    _context.GetRepository<M2MBillingDiagnosisOrder>().GetAll(false)
                            .Where(x => x.OrderId == orderId)
                            .Select(x => x.Diagnosis)
                );
        }

        /// <summary>
        /// Returns all diagnosis ids linked to the standing order, with no Active check.
        /// </summary>
        public IEnumerable<int> GetDiagnosisByStandingOrder(int standingOrderId)
        {
            return _context.GetRepository<M2MBillingDiagnosisStandingOrder>()
                        .GetAll(true)
                        .Where(x => x.StandingOrderId == standingOrderId)
                        .Select(x => x.DiagnosisId);
        }

        /// <summary>
        /// Builds a new diagnosis from the DTO's scalar fields and attaches its life-stage and
        /// permitted-diagnosis links before a single Insert. The links point at the new entity
        /// object rather than at a key, because the key does not exist yet.
        /// </summary>
        public int InsertDiagnosis(DiagnosisDTO diagnosisProjection)
        {
            var diagnosis = new BillingDiagnosis
            {
                Code = diagnosisProjection.Code,
                Gender = diagnosisProjection.Gender,
                Name = diagnosisProjection.Name,
                ShortName = diagnosisProjection.ShortName,
                IcdVersion = diagnosisProjection.IcdVersion,
                AlternateNames = diagnosisProjection.AlternateNames,
                Description = diagnosisProjection.Description,
                Comments = diagnosisProjection.Comments,
                InitYear = diagnosisProjection.InitYear,
                InitMonth = diagnosisProjection.InitMonth,
                InitDay = diagnosisProjection.InitDay,
                FinalYear = diagnosisProjection.FinalYear,
                FinalMonth = diagnosisProjection.FinalMonth,
                FinalDay = diagnosisProjection.FinalDay,
                Active = diagnosisProjection.Active,
            };

            // LifeStages is enumerated with no null check, so the DTO must supply a collection,
            // even an empty one. Each id becomes an active link row.
            foreach (int item in diagnosisProjection.LifeStages)
                diagnosis.LifeStages.Add(new M2MBillingDiagnosisLifeStage() { Diagnosis = diagnosis, LifeStageId = item, Active = true });

            // PermittedDiagnosis is optional on insert: when it is null the entity keeps whatever
            // collection it already had.
            if (diagnosisProjection.PermittedDiagnosis != null)
            {
                var permittedDiagnosis = new List<M2MBillingPermittedDiagnosisBillingDiagnosis>();
                foreach (var billingPermittedDiagnosisDto in diagnosisProjection.PermittedDiagnosis)
                    permittedDiagnosis.Add(new M2MBillingPermittedDiagnosisBillingDiagnosis()
                    {
                        BillingDiagnosis = diagnosis,
                        BillingPermittedDiagnosisId = billingPermittedDiagnosisDto.BillingPermittedDiagnosisId,
                        Position = billingPermittedDiagnosisDto.Position,
                        Active = true
                    });
                diagnosis.PermittedDiagnosis = permittedDiagnosis;
            }

            // The id is read after Insert, so it is whatever key Insert leaves on the entity.
            Insert(diagnosis);
            return diagnosis.Id;
        }

        /// <summary>
        /// Copies the DTO onto the stored entity, syncs the link collections and saves.
        /// UpdatePermittedDiagnosis commits on its own, so permitted-diagnosis changes are saved
        /// before Update(entity) runs. The life-stage changes are only saved through that final
        /// Update.
        /// </summary>
        public DiagnosisDTO UpdateDiagnosis(DiagnosisDTO model)
        {
            var entity = GetById(model.Id);
            // An unknown id ends here with an exception, before any field is touched.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            entity.Id = model.Id;
            entity.Code = model.Code;
            entity.Gender = model.Gender;
            entity.Name = model.Name;
            entity.ShortName = model.ShortName;
            entity.IcdVersion = model.IcdVersion;
            entity.AlternateNames = model.AlternateNames;
            entity.Description = model.Description;
            entity.Comments = model.Comments;
            entity.InitYear = model.InitYear;
            entity.InitMonth = model.InitMonth;
            entity.InitDay = model.InitDay;
            entity.FinalYear = model.FinalYear;
            entity.FinalMonth = model.FinalMonth;
            entity.FinalDay = model.FinalDay;
            entity.Active = model.Active;

            // Here model.PermittedDiagnosis must be non-null, because UpdatePermittedDiagnosis
            // calls Select on it; InsertDiagnosis, by contrast, accepts null.
            UpdatePermittedDiagnosis(entity, model);
            UpdateLifeStages(entity, model);

            Update(entity);
            return new DiagnosisDTO(entity);
        }

        /// <summary>
        /// Syncs permitted-diagnosis links by id with three set operations. Example: stored {1,2,3}
        /// and requested {2,3,4} give toAdd {4}, toDelete {1} and toUpdate {2,3}. Rows 2 and 3 only
        /// get their Position overwritten from the DTO. Each Single lookup throws if an id appears
        /// twice in the collection it searches.
        /// </summary>
        private void UpdatePermittedDiagnosis(BillingDiagnosis entity, DiagnosisDTO diagnosisProjection)
        {
            //Existing Relations
            var oldPermittedDiagnosis = entity.PermittedDiagnosis.Select(x => x.BillingPermittedDiagnosisId).ToList();
            // Except and Intersect work on distinct values, so the three lists never repeat an id.
            var newPermittedDiagnosis = diagnosisProjection.PermittedDiagnosis.Select(x => x.BillingPermittedDiagnosisId).ToList();

            List<int> toAdd = newPermittedDiagnosis.Except(oldPermittedDiagnosis).ToList();
            List<int> toDelete = oldPermittedDiagnosis.Except(newPermittedDiagnosis).ToList();
            List<int> toUpdate = newPermittedDiagnosis.Intersect(oldPermittedDiagnosis).ToList();

            //Deleted
            foreach (var id in toDelete)
            {
                var current = entity.PermittedDiagnosis.Single(x => x.BillingPermittedDiagnosisId == id);
                _context.Delete(current);
            }

            //Added
            foreach (var id in toAdd)
            {
                // The new link uses the diagnosis key directly, because the entity already exists.
                // Position comes from the DTO entry with the same id.
                var current = new M2MBillingPermittedDiagnosisBillingDiagnosis()
                {
                    BillingDiagnosisId = entity.Id,
                    BillingPermittedDiagnosisId = id,
                    Position = diagnosisProjection.PermittedDiagnosis.Single(x => x.BillingPermittedDiagnosisId == id).Position
                };
                _context.Insert(current);
            }

            //Updated
            foreach (var id in toUpdate)
            {
                var current = entity.PermittedDiagnosis.Single(x => x.BillingPermittedDiagnosisId == id);
                var update = diagnosisProjection.PermittedDiagnosis.Single(x => x.BillingPermittedDiagnosisId == id);
                current.Position = update.Position;
                _context.Update(current);
            }

            // Saves the deletes, inserts and position changes together, before the caller's own
            // Update of the diagnosis.
            _context.Commit();
        }

        /// <summary>
        /// Syncs life-stage links by id. toAdd is worked out from the stored rows before any are
        /// deleted. Example: stored {1,2} and requested {2,3} delete stage 1 and add stage 3. New
        /// rows go into the entity's collection and are saved later by UpdateDiagnosis's Update
        /// call.
        /// </summary>
        private void UpdateLifeStages(BillingDiagnosis entity, DiagnosisDTO dto)
        {
            var toAdd = dto.LifeStages.Except(entity.LifeStages.Select(x => x.LifeStageId)).ToList();

            // ToList takes a fixed copy of the rows to drop, so the loop does not run over a
            // collection that Delete may change.
            foreach (var item in entity.LifeStages.Where(x => !dto.LifeStages.Contains(x.LifeStageId)).ToList())
                _context.Delete(item);

            foreach (var item in toAdd)
                entity.LifeStages.Add(new M2MBillingDiagnosisLifeStage() { Diagnosis = entity, LifeStageId = item, Active = true });
        }


        /// <summary>
        /// Replaces a patient's diagnosis links with idsDiagnosis and records the difference in an
        /// audit entry. Example: stored {5,7} and requested {7,9} log Removed 5 and Added 9. All of
        /// the patient's rows are then deleted and rows 7 and 9 are inserted. The stored links must
        /// be read before the DELETE, since that statement wipes what the comparison needs.
        /// </summary>
        public void UpdatePatients(int patientId, IList<int> idsDiagnosis)
        {
            // Loads code and name for each requested id so that additions can be described in the
            // audit entry. Ids with no matching diagnosis drop out here and are never logged as
            // added.
            var shunkDiagnosis = idsDiagnosis
                       .Split(1000)
                       .SelectMany(chunkIds => _context.GetRepository<BillingDiagnosis>().GetById(chunkIds)).Select(x => new { x.Id, x.Code, x.Name }).ToList();

            var patientDiagnosis = _context.GetRepository<M2MBillingDiagnosisPatient>().GetAll().Where(x => x.PatientId == patientId);
            var storedDiagnosis = patientDiagnosis.Select(x => new { Id = x.DiagnosisId, x.Diagnosis.Code, x.Diagnosis.Name }).ToList();
            // Removals are checked against the raw request list, while additions are checked
            // against the ids that were found, so each side uses data that has a code and name to
            // log.
            var diagnosisDeleted = storedDiagnosis.Where(x => !idsDiagnosis.Contains(x.Id)).ToList();
            var diagnosisAdded = shunkDiagnosis.Where(x => !storedDiagnosis.Select(d => d.Id).Contains(x.Id)).ToList();

            var patientAudit = new PatientAuditEntry
            {
                UserName = _context.GetUserName(),
                PatientId = patientId,
                Type = ActionType.Update,
                LogType = LogType.Patient,
                Changes = new List<ChangeEntry>(),
                DateTime = _context.GetUTCServerTime()
            };

            patientAudit.Active = true;

            foreach (var item in diagnosisDeleted)
                patientAudit.Changes.Add(new ChangeEntry() { ChangeType = ChangeType.Removed, PropertyName = "Diagnosis", Value = $"{item.Code} - {item.Name}" });

            foreach (var item in diagnosisAdded)
                patientAudit.Changes.Add(new ChangeEntry() { ChangeType = ChangeType.Added, PropertyName = "Diagnosis", Value = $"{item.Code} - {item.Name}" });

            // The audit entry is saved only when something changed, but the link rows below are
            // rewritten either way.
            if (patientAudit.Changes.Any())
            {
                _context.Insert<PatientAuditEntry>(patientAudit);
                _context.Commit();
            }

            //Update
            _context.ExecuteQuery($"DELETE from M2MBillingDiagnosisPatients where M2MBillingDiagnosisPatients.PatientId = {patientId}");

            // Only positive ids are inserted. Every row is written as active and stamped with the
            // database's GETDATE().
            foreach (var id in idsDiagnosis.Where(x => x > 0))
                _context.ExecuteQuery($"INSERT INTO M2MBillingDiagnosisPatients (DiagnosisId, PatientId, CreatedDate, LastModifiedDate, Active) VALUES({id},{patientId}, GETDATE(), GETDATE(), 1)");
        }

        /// <summary>
        /// Same replace-and-audit sequence as UpdatePatients, but for one order's links, written as
        /// an OrderAuditEntry.
        /// </summary>
        public void UpdateOrders(int orderId, IList<int> idsDiagnosis)
        {
            var shunkDiagnosis = idsDiagnosis
                       .Split(1000)
                       .SelectMany(chunkIds => _context.GetRepository<BillingDiagnosis>().GetById(chunkIds)).Select(x => new { x.Id, x.Code, x.Name }).ToList();

            // Read before the DELETE below, so storedDiagnosis still holds the order's links as
            // they were when the call started.
            var orderDiagnosis = _context.GetRepository<M2MBillingDiagnosisOrder>().GetAll().Where(x => x.OrderId == orderId);
            var storedDiagnosis = orderDiagnosis.Select(x => new { Id = x.DiagnosisId, x.Diagnosis.Code, x.Diagnosis.Name }).ToList();
            var diagnosisDeleted = storedDiagnosis.Where(x => !idsDiagnosis.Contains(x.Id)).ToList();
            var diagnosisAdded = shunkDiagnosis.Where(x => !storedDiagnosis.Select(d => d.Id).Contains(x.Id)).ToList();            

            var orderAudit = new OrderAuditEntry
            {
                UserName = _context.GetUserName(),
                OrderId = orderId,
                Type = ActionType.Update,
                LogType = LogType.Order,
                Changes = new List<ChangeEntry>(),
                DateTime = _context.GetUTCServerTime()
            };

            orderAudit.Active = true;

            foreach (var item in diagnosisDeleted)
                orderAudit.Changes.Add(new ChangeEntry() { ChangeType = ChangeType.Removed, PropertyName = "Diagnosis", Value = $"{item.Code} - {item.Name}" });

            foreach (var item in diagnosisAdded)
                orderAudit.Changes.Add(new ChangeEntry() { ChangeType = ChangeType.Added, PropertyName = "Diagnosis", Value = $"{item.Code} - {item.Name}" });

            // The audit entry is saved only when something changed; the DELETE and re-insert still
            // run on every call.
            if (orderAudit.Changes.Any())
            {
                _context.Insert<OrderAuditEntry>(orderAudit);
                _context.Commit();
            }

            //Update
            _context.ExecuteQuery($"DELETE from M2MBillingDiagnosisOrders where M2MBillingDiagnosisOrders.OrderId = {orderId}");

            // Positive ids are re-inserted as active rows with database timestamps.
            foreach (var id in idsDiagnosis.Where(x => x > 0))
                _context.ExecuteQuery($"INSERT INTO M2MBillingDiagnosisOrders (DiagnosisId, OrderId, CreatedDate, LastModifiedDate, Active) VALUES({id},{orderId}, GETDATE(), GETDATE(), 1)");
        }

        /// <summary>
        /// Same replace-and-audit sequence for one requisition's links, written as a
        /// RequisitionAuditEntry.
        /// </summary>
        public void UpdateRequisitions(int requisitionId, IList<int> idsDiagnosis)
        {
            var shunkDiagnosis = idsDiagnosis
                       .Split(1000)
                       .SelectMany(chunkIds => _context.GetRepository<BillingDiagnosis>().GetById(chunkIds)).Select(x => new { x.Id, x.Code, x.Name }).ToList();

            // Holds requisition links despite its name. It must be read before the DELETE clears
            // them.
            var orderDiagnosis = _context.GetRepository<M2MBillingDiagnosisRequisition>().GetAll().Where(x => x.RequisitionId == requisitionId);
            var storedDiagnosis = orderDiagnosis.Select(x => new { Id = x.DiagnosisId, x.Diagnosis.Code, x.Diagnosis.Name }).ToList();
            var diagnosisDeleted = storedDiagnosis.Where(x => !idsDiagnosis.Contains(x.Id)).ToList();
            var diagnosisAdded = shunkDiagnosis.Where(x => !storedDiagnosis.Select(d => d.Id).Contains(x.Id)).ToList();

            var requisitionAudit = new RequisitionAuditEntry
            {
                UserName = _context.GetUserName(),
                RequisitionId = requisitionId,
                Type = ActionType.Update,
                LogType = LogType.Order,
                Changes = new List<ChangeEntry>(),
                DateTime = _context.GetUTCServerTime()
            };

            requisitionAudit.Active = true;

            foreach (var item in diagnosisDeleted)
                requisitionAudit.Changes.Add(new ChangeEntry() { ChangeType = ChangeType.Removed, PropertyName = "Diagnosis", Value = $"{item.Code} - {item.Name}" });

            foreach (var item in diagnosisAdded)
                requisitionAudit.Changes.Add(new ChangeEntry() { ChangeType = ChangeType.Added, PropertyName = "Diagnosis", Value = $"{item.Code} - {item.Name}" });

            // The audit is saved only when something changed; the links are then rewritten either
            // way.
            if (requisitionAudit.Changes.Any())
            {
                _context.Insert<RequisitionAuditEntry>(requisitionAudit);
                _context.Commit();
            }

            //Update
            _context.ExecuteQuery($"DELETE from M2MBillingDiagnosisRequisitions where M2MBillingDiagnosisRequisitions.RequisitionId = {requisitionId}");

            foreach (var id in idsDiagnosis.Where(x => x > 0))
                _context.ExecuteQuery($"INSERT INTO M2MBillingDiagnosisRequisitions (DiagnosisId, RequisitionId, CreatedDate, LastModifiedDate, Active) VALUES({id},{requisitionId}, GETDATE(), GETDATE(), 1)");
        }

        /// <summary>
        /// Syncs one standing order's links to diagnosisIds through the repository, with no audit
        /// entry. Example: stored {1,2} and requested {2,3} delete 1 and insert 3. Because Except
        /// returns distinct values, an id repeated in the input is added once. BulkCommit saves the
        /// deletes and inserts together.
        /// </summary>
        public void UpdateStandingOrder(int standingOrderId, IEnumerable<int> diagnosisIds)
        {
            var repo = _context.GetRepository<M2MBillingDiagnosisStandingOrder>();
            IEnumerable<M2MBillingDiagnosisStandingOrder> ds = repo.GetAll(false).Where(x =>
                x.StandingOrderId == standingOrderId).ToList();

            // Worked out from the list loaded before any deletion, so a deleted row is never
            // treated as missing.
            var diagnosisToAdd = diagnosisIds.Except(ds.Select(x => x.DiagnosisId)).ToList();
            //Remove the deleted
            foreach (var item in ds.Where(x => !diagnosisIds.Contains(x.DiagnosisId)).ToList())
                repo.Delete(item);

            foreach (var item in diagnosisToAdd)
            {
                var current = new M2MBillingDiagnosisStandingOrder
                {
                    DiagnosisId = item,
                    StandingOrderId = standingOrderId,
                    Active = true
                };
                repo.Insert(current);
            }
            _context.BulkCommit();
        }

        /// <summary>
        /// Only adds links, never removes them: for each standing order it loads that order's
        /// existing links and inserts the missing diagnosis ids. That means one query per standing
        /// order, and one BulkCommit at the end saves everything.
        /// </summary>
        public void AddDiagnosisStandingOrder(IEnumerable<int> standingOrderIds, IEnumerable<int> diagnosisIds)
        {
            var repo = _context.GetRepository<M2MBillingDiagnosisStandingOrder>();

            foreach (var standingOrderId in standingOrderIds)
            {
                var ds = repo.GetAll(false).Where(x =>
                    x.StandingOrderId == standingOrderId).ToList();

                foreach (var diagnosisId in diagnosisIds)
                {
                    // ds is loaded once per standing order, so the check sees the stored links,
                    // not rows inserted earlier in this loop.
                    if (!ds.Any(x => x.DiagnosisId == diagnosisId))
                    {
                        var newQuestion = new M2MBillingDiagnosisStandingOrder
                        {
                            StandingOrderId = standingOrderId,
                            DiagnosisId = diagnosisId,
                            Active = true
                        };

                        repo.Insert(newQuestion);
                    }
                }
            }
            _context.BulkCommit();
        }

        /// <summary>
        /// Links each requested diagnosis to every requested order that lacks it. Audit entries are
        /// saved first, through BulkCommit, and then all the link rows go in as one batch of INSERT
        /// statements. Example: diagnosis A already on order 10, B on none, orders {10,11}. The
        /// result is A to 11, B to 10 and 11, an audit of B on order 10, and an audit of A and B on
        /// order 11. Diagnosis ids with no stored row add nothing.
        /// </summary>
        public void AddDiagnosisToOrder(IList<int> orderIds, IList<int> diagnosisIds)
        {
            var sql = new StringBuilder();
            var inserted = new List<int>();

            // For each diagnosis this also loads the ids of the orders it is already linked to,
            // which decides which requested orders still need it.
            var m2mDiagnosisOrder = diagnosisIds.Split(1000).SelectMany(chunkIds =>
                GetAll(false).Where(x => chunkIds.Contains(x.Id)).Select(x => new { x.Id, x.Code, x.Name, OrderIds = x.Orders.Select(o => o.OrderId) })
            ).ToList();

            // Groups the added diagnoses by order id so each order gets one audit entry listing
            // all its additions.
            Dictionary<int, List<object>> auditAdd = new Dictionary<int, List<object>>();

            foreach (var item in m2mDiagnosisOrder)
            {
                IEnumerable<int> oids = item.OrderIds;
                foreach (var id in orderIds.Except(oids))
                {
                    if (!auditAdd.ContainsKey(id))
                        auditAdd[id] = new List<object>();

                    auditAdd[id].Add(item);
                    inserted.Add(id);

                    // Statements pile up in the builder and only run after the audits are saved.
                    sql.AppendLine($"INSERT INTO M2MBillingDiagnosisOrders (DiagnosisId, OrderId, CreatedDate, LastModifiedDate, Active) VALUES({item.Id},{id}, GETDATE(), GETDATE(), 1)");
                }
            }

            foreach (var item in auditAdd.Keys)
            {
                if (auditAdd[item].Any())
                {
                    var dateTime = _context.GetUTCServerTime();
                    var orderAudit = new OrderAuditEntry
                    {
                        UserName = _context.GetUserName(),
                        OrderId = item,
                        Type = ActionType.Update,
                        LogType = LogType.Order,
                        Changes = new List<ChangeEntry>(),
                        DateTime = dateTime,
                        Active = true
                    };

                    // The list holds anonymous-type values as object, so dynamic is used to read
                    // Code and Name from them at run time.
                    foreach (dynamic diagnosis in auditAdd[item])
                    {
                        orderAudit.Changes.Add(new ChangeEntry() { ChangeType = ChangeType.Added, PropertyName = "Diagnosis", Value = $"{diagnosis.Code} - {diagnosis.Name}" });
                    }

                    if (orderAudit.Changes.Any())
                    {
                        _context.Insert<OrderAuditEntry>(orderAudit);
                    }
                }                
            }

            _context.BulkCommit();

            // An empty builder means there is nothing to link, so no SQL is sent.
            string queryToInsert = sql.ToString();
            if (!string.IsNullOrWhiteSpace(queryToInsert))
                _context.ExecuteQuery(queryToInsert);
        }

        /// <summary>
        /// Adds any missing diagnosis ids to each requested requisition, without an audit entry.
        /// Existing pairs are loaded in id groups and grouped by requisition. A requisition with no
        /// links gets every requested diagnosis. Inserts are saved together by BulkCommit.
        /// </summary>
        public void AddDiagnosisToRequisitions(IList<int> requisitionIds, IList<int> diagnosisIds)
        {
            var m2MDiagnosisRequisition = requisitionIds.Split(1000).SelectMany(ids =>
               _context.GetRepository<M2MBillingDiagnosisRequisition>().GetAll(true).Where(x => ids.Contains(x.RequisitionId))
                       .Select(x => new { x.RequisitionId, x.DiagnosisId })
            ).GroupBy(x => x.RequisitionId).ToList();

            foreach (var requisitionId in requisitionIds)
            {
                // GroupBy yields at most one group per key, so SingleOrDefault either finds that
                // group or gives null, and null becomes an empty list.
                var curr = m2MDiagnosisRequisition.SingleOrDefault(x => x.Key == requisitionId)?.Select(x => x.DiagnosisId).ToList() ?? new List<int>();

                foreach (var id in diagnosisIds.Except(curr))
                    _context.Insert<M2MBillingDiagnosisRequisition>(new M2MBillingDiagnosisRequisition { DiagnosisId = id, RequisitionId = requisitionId, Active = true });
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Adds any missing diagnosis ids to each patient through one bulk insert, with no audit
        /// entry. Patient ids are made distinct first so a patient repeated in the input is handled
        /// once.
        /// </summary>
        public void AddDiagnosisToPatient(IEnumerable<int> patientIds, IEnumerable<int> diagnosisIds)
        {
            var ids = patientIds.Distinct().ToArray();
            var m2mDiagnosisPatient = ids.Split(1000).SelectMany(chunkIds => _context.GetRepository<M2MBillingDiagnosisPatient>()
                        .GetAll(true)
                        .Where(x => chunkIds.Contains(x.PatientId))
                        .Select(x => new { x.PatientId, x.DiagnosisId })
            ).GroupBy(x => x.PatientId).ToList();

            var m2MDiagnosisPatientToInsert = new List<M2MBillingDiagnosisPatient>();

            // The diagnosis ids are materialized once, so the Except in the loop does not
            // enumerate the caller's sequence again for every patient.
            var genericDiagnosisIds = diagnosisIds as int[] ?? diagnosisIds.ToArray();
            foreach (var patientId in ids)
            {
                var curr = m2mDiagnosisPatient.SingleOrDefault(x => x.Key == patientId)?.Select(x => x.DiagnosisId).ToList();
                if (curr == null)
                {
                    curr = new List<int>();
                }

                foreach (var diagnosisId in genericDiagnosisIds.Except(curr))
                    m2MDiagnosisPatientToInsert.Add(new M2MBillingDiagnosisPatient { DiagnosisId = diagnosisId, PatientId = patientId, Active = true });
            }

            // Skips the bulk call when no patient needed a new link. This method writes through
            // BulkInsertMultiple, not Commit.
            if (m2MDiagnosisPatientToInsert.Any())
                _context.BulkInsertMultiple<M2MBillingDiagnosisPatient>(m2MDiagnosisPatientToInsert);
        }

        #region projections
        /// <summary>
        /// Each projection factory returns a function that adds a Select to a given query, so the
        /// shaping is translated into SQL instead of running on loaded entities. Here the nested
        /// DiagnosisDTO gets only Id, Active, Code, Name, IcdVersion and AlternateNames.
        /// </summary>
        public static Func<IQueryable<M2MBillingDiagnosisOrder>, IQueryable<M2MBillingDiagnosisOrderDTO>> ProjectionM2MDiagnosisOrder()
        {
            return t => t.Select(l => new M2MBillingDiagnosisOrderDTO
            {
                Id = l.Id,
                OrderId = l.OrderId,
                Diagnosis = new DiagnosisDTO()
                {
                    Id = l.DiagnosisId,
                    Active = l.Diagnosis.Active,
                    Code = l.Diagnosis.Code,
                    Name = l.Diagnosis.Name,
                    IcdVersion = l.Diagnosis.IcdVersion,
                    AlternateNames = l.Diagnosis.AlternateNames
                }
            });
        }

        /// <summary>
        /// Same nested shape as ProjectionM2MDiagnosisOrder, but carrying PatientId from patient
        /// link rows.
        /// </summary>
        public static Func<IQueryable<M2MBillingDiagnosisPatient>, IQueryable<M2MBillingDiagnosisPatientDTO>> ProjectionM2MDiagnosisPatient()
        {
            return t => t.Select(l => new M2MBillingDiagnosisPatientDTO
            {
                Id = l.Id,
                PatientId = l.PatientId,
                Diagnosis = new DiagnosisDTO()
                {
                    Id = l.DiagnosisId,
                    Active = l.Diagnosis.Active,
                    Code = l.Diagnosis.Code,
                    Name = l.Diagnosis.Name,
                    IcdVersion = l.Diagnosis.IcdVersion,
                    AlternateNames = l.Diagnosis.AlternateNames
                }
            });
        }

        /// <summary>
        /// The general diagnosis shape: Id, Code, Name, Active, plus the ids of every linked
        /// patient.
        /// </summary>
        public static Func<IQueryable<BillingDiagnosis>, IQueryable<DiagnosisDTO>> Projection()
        {
            return t => t.Select(l => new DiagnosisDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                Patients = l.Patients.Select(x => x.PatientId),
                Active = l.Active,
            });
        }

        /// <summary>
        /// Fills only Id, Code and the linked order ids. Name and Active stay at their defaults in
        /// these DTOs.
        /// </summary>
        public static Func<IQueryable<BillingDiagnosis>, IQueryable<DiagnosisDTO>> ProjectionOrder()
        {
            return t => t.Select(l => new DiagnosisDTO
            {
                Id = l.Id,
                Code = l.Code,
                OrderIds = l.Orders.Select(o => o.OrderId)
            });
        }

        /// <summary>
        /// Fills only Id, Code and the linked requisition ids.
        /// </summary>
        public static Func<IQueryable<BillingDiagnosis>, IQueryable<DiagnosisDTO>> ProjectionRequisition()
        {
            return t => t.Select(l => new DiagnosisDTO
            {
                Id = l.Id,
                Code = l.Code,
                RequisitionsIds = l.Requisitions.Select(o => o.RequisitionId)
            });
        }

        /// <summary>
        /// Copies each order's patient diagnoses onto the order, skipping ones already linked. It
        /// reads three sets in id groups: each order's patient, the order's current links, and the
        /// links of those patients. Example: order 10 belongs to patient 3, patient 3 has {1,2,4},
        /// and order 10 has {2}, so links 1 and 4 are inserted. Orders that are not found produce
        /// nothing.
        /// </summary>
        public void CopyDxFromPatientToOrder(IEnumerable<int> orderIds)
        {
            // Materialized once because the ids are used for two grouped queries and for the
            // recalculation step.
            var orderidsarray = orderIds as int[] ?? orderIds.ToArray();

            var ord = orderidsarray.Split(1000).SelectMany(ids => _context.GetRepository<Order>().GetAll(true)
                        .Where(x => ids.Contains(x.Id))
                        .Select(x =>
                            new
                            {
                                x.Id,
                                x.PatientId,
                            })
            ).ToList();

            var dxExcluded = orderidsarray.Split(1000).SelectMany(ids => _context.GetRepository<M2MBillingDiagnosisOrder>().GetAll(true)
                .Where(x => ids.Contains(x.OrderId))
                .Select(x =>
                    new
                    {
                        x.OrderId,
                        x.DiagnosisId
                    })
            ).ToList();

            // Patient ids are made distinct so patients shared by several orders are queried once.
            var dxp = ord.Select(t => t.PatientId)
                .Distinct()
                .Split(1000).SelectMany(ids => _context.GetRepository<M2MBillingDiagnosisPatient>()
                    .GetAll(true)
                    .Where(x => ids.Contains(x.PatientId))
                    .Select(x => new
                    {
                        x.PatientId,
                        x.DiagnosisId,
                    })
                ).ToList();

            List<M2MBillingDiagnosisOrder> m2MBillingDiagnosisOrders = new List<M2MBillingDiagnosisOrder>();

            foreach (var order in ord)
            {
                // Filters the order's existing links in memory from the list already loaded, with
                // no extra query per order.
                var diagnosisToExclude = dxExcluded.Where(t => t.OrderId == order.Id).Select(t => t.DiagnosisId);

                var m2MBillingDiagnosisOrders1 = dxp.Where(t => t.PatientId == order.PatientId &&
                        !diagnosisToExclude.Contains(t.DiagnosisId))
                    .Select(x => new M2MBillingDiagnosisOrder
                    {
                        OrderId = order.Id,
                        DiagnosisId = x.DiagnosisId,
                        Active = true
                    });
                m2MBillingDiagnosisOrders.AddRange(m2MBillingDiagnosisOrders1);
            }

            // When anything is inserted, every requested order is flagged for recalculation,
            // including orders that received no new link.
            if (m2MBillingDiagnosisOrders.Any())
            {
                _context.BulkInsertMultiple(m2MBillingDiagnosisOrders);
                MarkOrderForRecalculate(orderidsarray);
            }
        }

        /// <summary>
        /// Runs one set-based update per id group. The predicate picks the orders, and the
        /// member-init expression assigns only OrderStatusJob, which is set to ToBeRecalculated.
        /// </summary>
        private void MarkOrderForRecalculate(IEnumerable<int> orders)
        {
            foreach (var chunkIds in orders.Split(1000))
            {
                _context.Update<Order>(x => chunkIds.Contains(x.Id), order => new Order()
                {
                    OrderStatusJob = OrderRequisitionStatus.ToBeRecalculated
                });
            }
        }

        #endregion projections
    }
}
