/*
 * Maintains a billing diagnosis and its two link tables: the lifestages it applies to, and its
 * permitted diagnoses with their positions. Both link updates load the current rows for one
 * diagnosis and diff them against the requested set. They queue the resulting deletes, inserts and
 * position edits on the shared unit of work and send them in one BulkCommit. Comments and
 * description are read through a narrow projection and written back with Update and Commit. Each
 * instance creates its own unit of work and releases it in Dispose.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class DiagnosisServices : IDiagnosisServices, IDisposable
    {
        private readonly Domain.Data.IUnitOfWork _context;

        public DiagnosisServices(String connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Check if the list of LifeStages id passed as argument lifeStageIds, correspond to the ones in Database
        /// in table [dbo].[M2MBillingDiagnosisLifeStage]
        /// if it's neccessary, add the new ids to the database
        /// if it's neccessary, delete the ids that are not in the list in the database
        /// </summary>
        /// <param name="diagnosisId"></param>
        /// <param name="lifeStageIds"></param>
        public void UpdateDiagnosisLifeStages(int diagnosisId, IEnumerable<int> lifeStageIds)
        {
            // The existing link rows are loaded into memory so that the diff and the later deletes
            // work on the same entity instances.
            var collection =
            _context.GetRepository<M2MBillingDiagnosisLifeStage>().GetAll()
            .Where(x => x.DiagnosisId == diagnosisId).ToList();

            var currentLifeStageIds = collection.Select(x => x.LifeStageId).ToList();

            var toAdd = lifeStageIds.Where(x => !currentLifeStageIds.Contains(x)).ToList();
            // For example, stored {1, 2, 3} and requested {2, 4} give toAdd {4} and toDelete {1,
            // 3}, and an empty request deletes every link of the diagnosis. Except removes
            // duplicates from toDelete, while toAdd keeps each requested occurrence.
            var toDelete = currentLifeStageIds.Except(lifeStageIds).ToList();

            foreach (var id in toDelete)
            {
                // SingleOrDefault throws if this diagnosis has two rows with the same lifestage
                // id.
                var del = collection.SingleOrDefault(x => x.LifeStageId == id);
                if (del != null)
                {
                    _context.Delete(del);
                }
            }

            foreach (var i in toAdd)
            {
                var entity = new M2MBillingDiagnosisLifeStage { LifeStageId = i, DiagnosisId = diagnosisId, Active = true };
                _context.Insert(entity);
            }
            // The queued deletes and inserts are sent together by this one commit call.
            _context.BulkCommit(checkConcurrency: true);
        }

        /// <summary>
        /// Update the list of Permited Diagnosis related to specific reason
        /// </summary>
        /// <param name="diagnosisId"></param>
        /// <param name="permittedDiagnosisDto"></param>
        public void UpdateDiagnosisPermittedDiagnosis(int diagnosisId, IEnumerable<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> permittedDiagnosisDto)
        {
            var collection = _context.GetRepository<M2MBillingPermittedDiagnosisBillingDiagnosis>().GetAll().Where(x => x.BillingDiagnosisId == diagnosisId).ToList();

            var permitedDiagIds = collection.Select(x => x.BillingPermittedDiagnosisId).ToList();

            // The caller's sequence is materialized once, so the three set computations below do
            // not enumerate it repeatedly.
            var diagnosisDtos = permittedDiagnosisDto.ToList();

            var toAdd = diagnosisDtos.Where(x => !permitedDiagIds.Contains(x.BillingPermittedDiagnosisId)).ToList();
            var toEdit = diagnosisDtos.Where(x => permitedDiagIds.Contains(x.BillingPermittedDiagnosisId)).ToList();
            // For example, stored {10, 20} and DTOs for {20, 30} give toAdd 30, toEdit 20 and
            // toDelete 10.
            var toDelete = permitedDiagIds.Except(diagnosisDtos.Select(x => x.BillingPermittedDiagnosisId)).ToList();

            foreach (var dxId in toDelete)
            {
                // SingleOrDefault throws if two stored rows share this permitted diagnosis id.
                var del = collection.SingleOrDefault(x => x.BillingPermittedDiagnosisId == dxId);
                if (del != null)
                {
                    _context.Delete(del);
                }
            }

            foreach (var permittedDxBillingDiagnosisDto in toAdd)
            {
                // New links take Position and Active from the DTO and are tied to the diagnosisId
                // argument.
                var entity = new M2MBillingPermittedDiagnosisBillingDiagnosis
                {
                    BillingPermittedDiagnosisId = permittedDxBillingDiagnosisDto.BillingPermittedDiagnosisId,
                    BillingDiagnosisId = diagnosisId,
                    Position = permittedDxBillingDiagnosisDto.Position,
                    Active = permittedDxBillingDiagnosisDto.Active
                };
                _context.Insert(entity);
            }

            // For links that already exist, only Position is copied from the DTO.
            foreach (var permittedDxBillingDiagnosisDto in toEdit)
            {
                var updateEntity = collection.SingleOrDefault(x => x.BillingPermittedDiagnosisId == permittedDxBillingDiagnosisDto.BillingPermittedDiagnosisId);
                if (updateEntity != null)
                {
                    updateEntity.Position = permittedDxBillingDiagnosisDto.Position;
                }
            }
            _context.BulkCommit(checkConcurrency: true);

        }

        /// <summary>
        /// Gets Diagnosis comments By Id
        /// </summary>
        /// <param name="diagnosisId"></param>
        /// <returns></returns>
        public DiagnosisDTO GetDiagnosisCommentsById(Int32 diagnosisId)
        {
            // Single throws when no diagnosis has this id. Only Comments and Description are
            // filled, and the other DTO members keep their defaults.
            return _context.GetRepository<BillingDiagnosis>().GetAll().Where(t => t.Id == diagnosisId)
                .Select(t => new DiagnosisDTO
                {
                    Comments = t.Comments,
                    Description = t.Description
                })
                .Single();
        }

        /// <summary>
        /// Updates Diagnosis Comments
        /// </summary>
        /// <param name="diagnosisId"></param>
        public void UpdateDiagnosisComments(int diagnosisId, string comments, string descripcion)
        {
            // The entity is loaded, changed, marked with Update and then saved on its own by a
            // concurrency-checked Commit.
            var item = _context.GetRepository<BillingDiagnosis>().GetById(diagnosisId);
            item.Comments = comments;
            item.Description = descripcion;
            _context.Update(item);
            _context.Commit(checkConcurrency: true);
        }

        /// <summary>
        /// Disposes the context
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
